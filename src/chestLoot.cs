/*
 * Spawns random loot from a chest or pile when Loot is called, and only on the first call. Start
 * finds the Hero, sets isQual from SOUNDMODE and prepares chest animations. For each drop, Loot
 * instantiates a random prefab, then sets the level and quality of bags or the gold amount of gold
 * piles. It places the drop next to this object and initialises it with myCalc and Hero.
 * Afterwards FixedUpdate sinks the object until its delayed Destroy.
 */
using UnityEngine;

public class chestLoot : MonoBehaviour {


	private bool looted;
	private GameObject thisLoot;

	private int nombreLoot;
	private float deathTime = 3f;
	private int actualLootChoice;
	private lootDrop thisLootInfo;

	private bool isQual;

	private int minLevel;
	private int maxLevel;

	//multiplicateur qualité loot supplémentaire
	public int qualityMax;
	public GameObject[] Loots;
	public calculatrice myCalc;
	public characterControl Hero;

	public int nombreMin = 1;
	public int nombreMax = 1;

	public bool isChest = true;
	public bool isArenaChest;


	// Use this for initialization
	public void Start () {
		
		Hero = GameObject.Find("Hero").GetComponent<characterControl>();
		if( PlayerPrefs.GetInt("SOUNDMODE") > 0 ){
			isQual = true;
		}

		// Without isQual, bags never roll quality 2.
		if( !isQual && qualityMax == 2 ){
			qualityMax = 1;
		}

		//animations
		if(isChest){
			animation["idle"].layer = 0;
			animation["idle"].wrapMode = WrapMode.Once;
			animation["open"].layer = 0;
			animation["open"].wrapMode = WrapMode.Once;
			animation.Play("idle");
		}

	}


	private void FixedUpdate(){
		if(looted){
			if(deathTime > 0){
				deathTime -= Time.deltaTime;
			}else{
				transform.position = new Vector3(transform.position.x, transform.position.y - 0.005f,transform.position.z);
			}
		}
	}

	

	public void Loot() {
		if(!looted){
			this.gameObject.name = "LOOTED";
			if(isChest){
				animation.Play("open");
				Hero.PlaySound(53);
			}else{
				Hero.PlaySound(54);
			}
			looted = true;
			// The int overload excludes the upper bound, so the +1 makes nombreMax reachable: 1
			// and 3 give 1 to 3 drops.
			nombreLoot = (int)Mathf.Ceil(Random.Range(nombreMin,nombreMax+1));

			for(int i=0; i < nombreLoot; i++){

				if(Loots.Length < 2){
					actualLootChoice = 0;
				}else{
					// Gives an index from 0 to Loots.Length-1.
					actualLootChoice = (int)Mathf.Ceil(Random.Range(0,Loots.Length));
				}
				GameObject newLoot = Instantiate(Loots[actualLootChoice]) as GameObject;

				thisLootInfo = newLoot.GetComponent<lootDrop>();

				//determiner qualité du loot
					//qualite du loot
				//taille max du sac d'or
				if(Loots[actualLootChoice].name == "lootBag"){
					// Example: CurrentLevel 10 and PlayerMode 0 give ceil(13.3)=14, which is then
					// capped at 40 and at PlayerLevel+1.
					maxLevel = (int)Mathf.Ceil(myCalc.CurrentLevel*1.33f ) + myCalc.PlayerMode*20;
					if(maxLevel>40){
						maxLevel= 40;
					}
					if(maxLevel > myCalc.PlayerLevel+1){
						maxLevel = myCalc.PlayerLevel+1;
					}

					// Integer division: a maxLevel of 14 gives 14-1=13.
					int lootMinLevel = (int)Mathf.Floor(maxLevel-maxLevel/10);

					if(lootMinLevel < 1){
						lootMinLevel = 1;
					}

					if(isArenaChest){
						lootMinLevel = myCalc.PlayerLevel;
					}

					//niveau aléatoire du loot
					thisLootInfo.forceLevel = (int)Mathf.Floor(Random.Range(lootMinLevel,maxLevel));

					if(isArenaChest){
						//qualité spéciale du loot en arène
						float itemQual = Random.Range(0,101);
						// Values run from 0 to 100, so 25 of the 101 values give rare.
						if(itemQual > 75){
							thisLootInfo.forceQuality = 2; //rare
						}else{
							thisLootInfo.forceQuality = 1; //beau
						}
					} else if(qualityMax == 0){
						//qualité aléatoire du loot
						float randomQuality = Random.Range(0,101);
						// With nombreMax 3, only 98 to 100 pass, and each extra point of nombreMax
						// lowers the threshold by one.
						if(randomQuality > 97-(((nombreMax-3)))){ //nombre de "pièce d'or sur le coffre"
							thisLootInfo.forceQuality = 1;
						}else{
							thisLootInfo.forceQuality = 0;
						}
					} else if(qualityMax == 1){
						//qualité aléatoire du loot
						float randomQuality = Random.Range(0,101);
						if(randomQuality > 94-(((nombreMax-3)))){ //nombre de "pièce d'or sur le coffre"
							thisLootInfo.forceQuality = 1;
						}else{
							thisLootInfo.forceQuality = 0;
						}
					} else if(qualityMax == 2){
						//qualité aléatoire du loot
						float randomQuality = Random.Range(0,101);
						// With nombreMax 3, rolls of 99 and 100 give quality 2, and rolls of 93 to
						// 98 give quality 1.
						if(randomQuality > 98-(((nombreMax-3))) ){ //nombre de "pièce d'or sur le coffre"
							thisLootInfo.forceQuality = 2;
						}else if(randomQuality > 92-(((nombreMax-3)))){ //nombre de "pièce d'or sur le coffre"
							thisLootInfo.forceQuality = 1;
						}else{
							thisLootInfo.forceQuality = 0;
						}
					}
				} else if(Loots[actualLootChoice].name == "lootGold"){
					//qualité aléatoire du loot
					float randomQuality = Random.Range(0,101);
					int qualityGold;
					// Only 100 gives 2, and 96 to 99 give 1.
					if(randomQuality > 99){
						qualityGold = 2;
					}else if(randomQuality > 95){
						qualityGold = 1;
					}else{
						qualityGold = 0;
					}
					if(!isQual && qualityGold == 2){
						qualityGold = 1;
					}
					// The gold amount is stored in forceLevel, and the last argument is 0, 1 or 2.
					thisLootInfo.forceLevel = myCalc.getLootGold( myCalc.CurrentLevel* (myCalc.PlayerMode*2+2) , qualityGold,Random.Range(0,3));
				}

				// When the quaternion's y component is below 1, drops land 0.2 to 0.7 along +x;
				// otherwise they land 0.2 to 0.7 along -z.
				if(transform.localRotation.y < 1){
					newLoot.transform.position = new Vector3(transform.position.x+Random.value/2 + 0.2f,transform.position.y,transform.position.z+Random.value-0.5f);
				}else{
					newLoot.transform.position = new Vector3(transform.position.x+Random.value-0.5f,transform.position.y,transform.position.z-Random.value/2 -0.2f);
				}


				// Drops the clone suffix so the name matches the prefab name checked above.
				newLoot.name = Loots[actualLootChoice].name;
				thisLootInfo.myCalc = myCalc;
				thisLootInfo.Hero = Hero;
				thisLootInfo.Init();
			}
			// With deathTime 3, FixedUpdate sinks the object for about the last 5 of these 8
			// seconds.
			Destroy(this.gameObject,8f);		
		}
	}
}
