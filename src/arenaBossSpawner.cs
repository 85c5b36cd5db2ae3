/*
 * Spawns the arena's final-wave monsters at random points in a rectangle spanned by two child
 * markers and sets each one's stats. Start finds the hero, the calculator and the targeting object
 * and measures the rectangle, so Start has to run before spawnMonsters; the caller sets toSpawn
 * first. Each spawned monster is named "monster", parented to this object, marked elite, and given
 * calculator stats for one level above the requested level.
 */
using UnityEngine;

public class arenaBossSpawner : MonoBehaviour 
{

	private    calculatrice myCalc;
	private    characterControl Hero;
	private    Transform player;
	private    targetArea autoTargeting;
	
	private  Transform  thisTransform;
	public GameObject[] arrayToSpawn;	
	private float distanceX ;
	private float distanceZ ;
	private float startX;
	private float startZ;
	public  int toSpawn;
	private    GameObject Monster;				  
	private   monster monsterStats;
	private int qualityMonster ;
	public int monsterLevel = 1;
    private GameObject boundary1;
    private GameObject boundary2;

    private bool isQual =false;
    void Start () 
	{
	
		Hero = GameObject.Find("Hero").GetComponent<characterControl>() ;
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>() ;	
		autoTargeting = GameObject.Find("TargetArea").GetComponent<targetArea>();
		player = GameObject.Find("Hero").transform;
		thisTransform = GetComponent<Transform>();
     
        // Spawned monsters get isQual true when the SOUNDMODE preference is positive.
        if(PlayerPrefs.GetInt("SOUNDMODE") > 0)
        {
           isQual = true;
        }

        // Finds the children named spawn_boundary_1 and spawn_boundary_2, and the measurement
        // below needs both of them.
        foreach (Transform child in thisTransform) {
            if (child.gameObject.name == "spawn_boundary_1")
            {
                boundary1 = child.gameObject; 
            }
            else if (child.gameObject.name == "spawn_boundary_2")
            {
                boundary2 = child.gameObject; 
            }
        }

        // On each axis the smaller coordinate becomes the start and the gap becomes the width, so
        // markers at x 4 and -2 give startX -2 and distanceX 6, whichever marker is which.
        if(boundary1.transform.localPosition.x > boundary2.transform.localPosition.x)
        {
            distanceX = boundary1.transform.localPosition.x  - boundary2.transform.localPosition.x ;
            startX = boundary2.transform.localPosition.x;
        }else
        {
            distanceX = boundary2.transform.localPosition.x  - boundary1.transform.localPosition.x ;
            startX = boundary1.transform.localPosition.x;
        }

        if(boundary1.transform.localPosition.z > boundary2.transform.localPosition.z)
        {
            distanceZ = boundary1.transform.localPosition.z  - boundary2.transform.localPosition.z ;
            startZ = boundary2.transform.localPosition.z;
        }else
        {
            distanceZ = boundary2.transform.localPosition.z  - boundary1.transform.localPosition.z ;
            startZ = boundary1.transform.localPosition.z;
        }
    }

	public void   spawnMonsters(int levelToSpawn )
	{
        monsterLevel = levelToSpawn;
		
		int i;
		for(i = 0; i < toSpawn ; i++)
		{	
			int randomized = Random.Range(0, arrayToSpawn.Length);

			Monster = Instantiate(arrayToSpawn[randomized]) as GameObject;
            Monster.transform.parent = this.transform;
			// Picks a random local point inside the rectangle at height 0; with startX -2 and
			// distanceX 6, x lands between -2 and 4.
			Monster.transform.localPosition = new Vector3(Random.Range(0f , distanceX) + startX  , 0f ,  Random.Range(0f , distanceZ ) + startZ );
			
			
			// arena.checkEndWave looks for this name to tell whether the wave is cleared.
			Monster.name = "monster";			
			monsterStats = Monster.GetComponent<monster>();
		
			qualityMonster = 0;	
				
			int myLevel = monsterLevel;
		
				qualityMonster = 1;
				monsterStats.isElite = true;
				myLevel += 1;
				
            monsterStats.isQual = isQual;
			monsterStats.Level = myLevel ;			
			monsterStats.player = player;
			monsterStats.myCalc = myCalc;
			monsterStats.Hero = Hero;
		  	monsterStats.autoTargeting = autoTargeting;
		  	
		  	
		  		  
			monsterStats.HP = myCalc.getMonsterHP(myLevel, qualityMonster);
			// Below player level 4, HP is divided by 6 minus the player level: by 5 at level 1 and
			// by 3 at level 3.
			if(myCalc.PlayerLevel < 4)
			{
				monsterStats.HP = (int)Mathf.Ceil(monsterStats.HP /(6 - myCalc.PlayerLevel));
			}
			
			monsterStats.XP = myCalc.getMonsterXP(myLevel, qualityMonster);
	
		
			// Both damage bounds are 80% of the calculator's values, rounded up.
			monsterStats.damageLow = (int)Mathf.Ceil( myCalc.getMonsterMinDamage(myLevel, qualityMonster) * 0.8f );
			monsterStats.damageHi = (int)Mathf.Ceil(  myCalc.getMonsterMaxDamage(myLevel, qualityMonster) * 0.8f );

			
		}
	}
}
