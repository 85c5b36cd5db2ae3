/*
 * Spawns groups of monsters inside a rectangle defined by two child markers of this object. Start
 * looks up the hero, calculatrice and target area objects and turns the markers' local X and Z
 * into a minimum corner and an extent, so it must run before spawnMonsters. Each spawnMonsters
 * call picks one prefab array by a weighted roll, instantiates toSpawn copies at random positions
 * in that rectangle as children, and fills their level, references, HP, XP and damage from the
 * calculatrice.
 */
using UnityEngine;

public class arenaSpawner: MonoBehaviour {

	private calculatrice myCalc;
	private characterControl Hero;
	private Transform player;
	private targetArea autoTargeting;
	private Transform thisTransform;
	
	// 2 boundaries for spawning area
	private GameObject boundary1;
	private GameObject boundary2;
	
	// monster spawning distances
	private float distanceX;
	private float distanceZ;
	private float startX;
	private float startZ;
	public GameObject[] family1;
	public GameObject[] family2;
	public GameObject[] family3;
	public GameObject[] family4;
	public GameObject[] family5;
	public GameObject[] elite1;
	public GameObject[] elite2;
	public GameObject[] elite3;
	public GameObject[] elite4;
	private GameObject[] arrayToSpawn;
	private float alea;
	private bool spawnedElite;
	public int toSpawn;
	private GameObject Monster;
	private monster monsterStats;
	private int qualityMonster;
	
	public	int monsterLevel = 1;
	// taking into account monster quality for glowing effect
	private	bool	isQual;
	
	// Use this for initialization
	void Start () {
		Hero 				= GameObject.Find("Hero").GetComponent<characterControl>();
		myCalc 				= GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		autoTargeting = GameObject.Find("TargetArea").GetComponent<targetArea>();
		player				= GameObject.Find("Hero").transform;
		thisTransform = transform;
		
		// taking into account monster quality option
		if (PlayerPrefs.GetInt("SOUNDMODE") > 0) {
			isQual = true;
		}
		
		// boundaries searching
		foreach(Transform child in thisTransform) {
			switch(child.gameObject.name) {
				case "spawn_boundary_1":
					boundary1 = child.gameObject;
					break;
					
				case "spawn_boundary_2":
					boundary2 = child.gameObject;
					break;
				}
			}
		
			// valeur aléatoire pour les coordonnées du monstre généré:
			// - faire la distance entre les 2 coordonnées
			// - prendre le plus petit
			// - additionner là la valeur aléatoire
	
			if (boundary1.transform.localPosition.x > boundary2.transform.localPosition.x) {
				distanceX = boundary1.transform.localPosition.x-boundary2.transform.localPosition.x;
				startX = boundary2.transform.localPosition.x;
			}
			else {
				distanceX = boundary2.transform.localPosition.x-boundary1.transform.localPosition.x;
				startX = boundary1.transform.localPosition.x;
			}
			if (boundary1.transform.localPosition.z > boundary2.transform.localPosition.z) {
				distanceZ = boundary1.transform.localPosition.z-boundary2.transform.localPosition.z;
				startZ = boundary2.transform.localPosition.z;
			}
			else {
				distanceZ = boundary2.transform.localPosition.z-boundary1.transform.localPosition.z;
				startZ = boundary1.transform.localPosition.z;
			}
			
		
		
	}
	
	public void spawnMonsters(int levelToSpawn, int wave) {

		// The roll runs from 0 up to 95+PlayerLevel, and each threshold drops by wave, so higher
		// waves push results toward later arrays; with PlayerLevel 5 and wave 2, 0-17 gives
		// family1, 18-36 family2, 37-55 family3, 56-74 family4, 75-93 family5, 94 elite1, 95
		// elite2, 96 elite3 and 97 and up elite4.
		alea = Mathf.Floor(Random.value*(95+myCalc.PlayerLevel));
		if (alea < (20-wave)) {
			arrayToSpawn = family1;
		}
		else if (alea < (39-wave)) {
			arrayToSpawn = family2;
		}
		else if (alea < (58-wave)) {
			arrayToSpawn = family3;
		}
		else if (alea < (77-wave)) {
			arrayToSpawn = family4;
		}
		else if (alea < (96-wave)) {
			arrayToSpawn = family5;
		}
		
		else if (alea < (97-wave)) {
			arrayToSpawn = elite1;
		}
		else if (alea < (98-wave)) {
			arrayToSpawn = elite2;
		}
		else if (alea < (99-wave)) {
			arrayToSpawn = elite3;
		}
		else {
			arrayToSpawn = elite4;
		}

		

		
		

		
		monsterLevel = levelToSpawn;

		for (int i=0; i<toSpawn; i++) {
			// The integer overload of Random.Range excludes the upper bound, so j is a valid index
			// for a non-empty array.
			int j = Random.Range(0, arrayToSpawn.Length);
			Monster = Instantiate(arrayToSpawn[j]) as GameObject;
			Monster.transform.parent 	= transform;
			
			// locate it to a random area between the boundaries
			Monster.transform.localPosition = new Vector3(Random.Range(0f,distanceX)+startX, 0f, Random.Range(0f,distanceZ)+startZ);
				
			Monster.name 			= "monster";
			
			// stats adjustments
			monsterStats 		= Monster.GetComponent<monster>();
				
			// generate random monster caracteristics
			qualityMonster = 0;
			
			// relative level generating
			int computedMonsterLevel 	= monsterLevel;
			
			// monster can be elite
			if (spawnedElite == false && monsterStats.isElite == true ) {
				qualityMonster = 1;
				spawnedElite = true;
				monsterStats.isElite	= true;
				computedMonsterLevel++;
			} else if (spawnedElite == true && monsterStats.isElite == true ) {
					monsterStats.isElite	= false;
					foreach(Transform child in Monster.transform) {
						if (child.gameObject.name == "groundGlow") {
							Destroy(child.gameObject);
							break;
						}
					}
			}
			// qualité ==> lueur orange qui suit le monstre par le sol
        	monsterStats.isQual	= this.isQual;
			monsterStats.Level 	= computedMonsterLevel;
			monsterStats.player = player;
			monsterStats.myCalc 	= myCalc;
			monsterStats.Hero = Hero;
			monsterStats.agrooRange 	= 80;
			monsterStats.autoTargeting = autoTargeting;
			
			monsterStats.HP 		= myCalc.getMonsterHP(computedMonsterLevel, qualityMonster);
			// au départ (quête) les monstres du lvl 1 sont trop méchants ==> on les affaiblit
			if (myCalc.PlayerLevel < 4) { monsterStats.HP = (int)Mathf.Ceil(monsterStats.HP/(6-myCalc.PlayerLevel)); }
				
			monsterStats.XP 		= myCalc.getMonsterXP(computedMonsterLevel, qualityMonster);
			// Damage bounds are scaled to 80% and rounded up, so a base of 12 gives 9.6, stored as
			// 10.
			monsterStats.damageLow = (int)Mathf.Ceil(myCalc.getMonsterMinDamage(computedMonsterLevel, qualityMonster)*0.8f);
			monsterStats.damageHi 	= (int)Mathf.Ceil(myCalc.getMonsterMaxDamage(computedMonsterLevel, qualityMonster)*0.8f);
			
			
		}
		
	}
}
