/*
 * Creates, loads and saves one character slot in PlayerPrefs, then places the hero in the scene.
 * The slot number comes from the LOADCHAR key, and each value lives under a key of the form
 * SAVE{slot}_{n}: keys 0–33, 36, 43 and 44 hold stats, progress and quick-cast spells, and keys
 * 51–98 hold the 48 spell levels. InitPlayer either builds a fresh character and writes its keys
 * itself, or calls loadPlayer; it then picks a spawn point and trims scene objects for the current
 * level. loadPlayer reads the layout that InitPlayer, voidSavePlayer and the savePlayer coroutine
 * write, so key numbers must agree across all four. After each full write, a hash of the summed
 * keys 0–49 is stored under VER{slot}.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Text;

public partial class calculatrice : MonoBehaviour
{
	/// <summary>
	/// Sets up the player for the loaded scene: new-or-load, merchant stock, explored-level record,
	/// spawn point, then the hero spawn and UI panel.
	/// </summary>
	void InitPlayer ()
	{
		int Charselect = PlayerPrefs.GetInt("LOADCHAR");
		// A missing key reads as 0, so a slot that was never saved takes the creation branch
		// below.
		int savedLevel = PlayerPrefs.GetInt("SAVE"+Charselect+"_0");
		// Slot 0 takes this branch whatever its saved level, so its keys are rewritten with
		// starting values each time.
		if( Charselect == 0 || savedLevel == 0 ) {
			// NEW CHAKRAKTERRRRR
			PlayerName = PlayerPrefs.GetString("SAVE"+Charselect+"_CHARNAME");
			GameObject.Find("0_TITLE").GetComponent<UILabel>().text = PlayerName;

			savedLevel = 1; // 1st time
			PlayerLevel = savedLevel;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_0", savedLevel);

			PlayerSpellsLearnt = 1; // 2STATE SPELLS
			PlayerPrefs.SetInt("SAVE"+Charselect+"_1", PlayerSpellsLearnt);

			PlayerArmor = 2; // 3rd STATE DEF
			PlayerPrefs.SetInt("SAVE"+Charselect+"_2", PlayerArmor);

			PlayerResist = 0; // 4TH STATE RESIST
			PlayerPrefs.SetInt("SAVE"+Charselect+"_3", PlayerResist);

			PlayerHP = 10; CurrentPlayerHP = 10;
			PlayerMP = 5; CurrentPlayerMP = 5;

			// The class value adds 5 to one attribute (DEX, VIT, STR or INT for 0 to 3); class 1
			// also starts with 25 HP and class 3 with 20 MP. Any other value leaves the attributes
			// as the fields already held them.
			if( playerGender == 0 ) {
				PlayerSTR = 5;
				PlayerDEX = 10;
				PlayerINT = 5;
				PlayerVIT = 5;
			}
			else if( playerGender == 1 ) {
				PlayerSTR = 5;
				PlayerDEX = 5;
				PlayerINT = 5;
				PlayerVIT = 10;
				PlayerHP = 25; CurrentPlayerHP = 25;
			}
			else if( playerGender == 2 ) {
				PlayerSTR = 10;
				PlayerDEX = 5;
				PlayerINT = 5;
				PlayerVIT = 5;
			}
			else if( playerGender == 3 ) {
				PlayerSTR = 5;
				PlayerDEX = 5;
				PlayerINT = 10;
				PlayerMP = 20; CurrentPlayerMP = 20;
				PlayerVIT = 5;
			}

			// These values are saved before the starting weapon exists; HP, MP and the attributes
			// are written again after its bonuses are added.
			PlayerPrefs.SetInt("SAVE"+Charselect+"_6", PlayerHP);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_7", CurrentPlayerHP);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_8", PlayerMP);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_9", CurrentPlayerMP);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_10", PlayerSTR);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_11", PlayerDEX);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_12", PlayerINT);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_13", PlayerVIT);

			PlayerBonusSTR = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_14", PlayerBonusSTR);
			PlayerBonusDEX = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_15", PlayerBonusDEX);
			PlayerBonusINT = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_16", PlayerBonusINT);
			PlayerBonusVIT = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_17", PlayerBonusVIT);

			PlayerAvailablePoints = 4;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_18", PlayerAvailablePoints);

			PlayerGold = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_19", PlayerGold);

			PlayerXP = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_20", PlayerXP);

			PotionHP = 2;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_21", PotionHP);

			PotionMP = 2;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_22", PotionMP);

			PlayerMaxLevelExplored = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_23", PlayerMaxLevelExplored);

			PlayerMode = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_24", PlayerMode);

			CurrentLevel = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_25", CurrentLevel);

			timePlayed = 0;
			PlayerPrefs.SetFloat("SAVE"+Charselect+"_26", timePlayed);

			monsterKills = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_27", monsterKills);

			totalGold = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_28", totalGold);

			maxGold = 0;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_29", maxGold);

			Story = 0; // 31TH STATE STORY
			PlayerPrefs.SetInt("SAVE"+Charselect+"_30", Story);

			// Quick-cast slots 1–3 start empty, and loadPlayer builds a button only for values
			// above 0.
			PlayerPrefs.SetInt("SAVE"+Charselect+"_31", 0); // 32TH STATE SPELL
			PlayerPrefs.SetInt("SAVE"+Charselect+"_32", 0); // 33TH STATE SPELL
			PlayerPrefs.SetInt("SAVE"+Charselect+"_33", 0); // 34TH STATE SPELL

			// Key 36 starts at 0, which sends a new character to SPAWNFROM_0 in level 0 in the
			// spawn logic below.
			PlayerPrefs.SetInt("SAVE"+Charselect+"_36", 0); // 37TH STATE SPELL
			PlayerPrefs.SetInt("SAVE"+Charselect+"_43", 0); // Gems


			// Spell levels go to keys 51–98 and to any label named level_spell_{index}. Only index
			// 11 starts at level 1, matching the attack spell set after the loop.
			for(int sp=0; sp<48; sp++) {
				if(sp == 11) PlayerSpells[sp] = 1; // coup de lance
				else PlayerSpells[sp] = 0;

				PlayerPrefs.SetInt("SAVE"+Charselect+"_"+(51+sp), PlayerSpells[sp]);

				myGo = GameObject.Find("level_spell_"+sp);
				if(myGo) {
					UILabel label_spell = myGo.GetComponent<UILabel>();
					label_spell.text = string.Empty+PlayerSpells[sp];
				}
			}
			// new char give 1 spell "Coup de lance"
			Hero.attackSpell = 11;

			// Epee stuff
			GameObject go = generateItem( 1,1,100,100,1,7,1,0,0);
			// The generated weapon is equipped in slot 8, and Stuff[8] keeps the object so
			// saveActualStuff can persist it.
			itemStuff item = go.GetComponent<itemStuff>();
			item.stuffPosition = 8;
			item.Init();
			Stuff[8] = go;

			// Item stats are added to both the total and the bonus fields, so the bonus fields can
			// later be subtracted to recover the base value. The updated totals and damage are saved
			// just below, before the checksum.
			PlayerSTR 		+= item.STR;
			// Item attributes are added to both the total and the matching bonus field.
			PlayerBonusSTR 	+= item.STR;
			PlayerDEX 		+= item.DEX;
			PlayerBonusDEX 	+= item.DEX;
			PlayerINT 		+= item.INT;
			PlayerBonusINT 	+= item.INT;
			PlayerVIT 		+= item.VIT;
			PlayerBonusVIT 	+= item.VIT;
			PlayerArmor 	+= item.ARMOR;
			PlayerResist 	+= item.RESIST;
			// Each item VIT point adds 3 HP and each INT point 3 MP. For example, class 1 with an
			// item of HP 5 and VIT 2 gives 25 + 5 + 2*3 = 36 HP.
			PlayerHP 		+= (item.HP +( item.VIT * 3 ));
			PlayerMP 		+= (item.MP +( item.INT * 3 ));
			// Damage is taken straight from the weapon, not added, since a new character has no
			// base damage.
			PlayerMinDMG 	 = item.DMGMin;
			PlayerMaxDMG 	 = item.DMGMax;
			PlayerPrefs.SetInt("SAVE"+Charselect+"_2", PlayerArmor);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_3", PlayerResist);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_4", PlayerMinDMG);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_5", PlayerMaxDMG);
			// Only maximum HP and MP are resaved; keys 7 and 9 keep the pre-item current values,
			// and loadPlayer resets current HP and MP to the maximum anyway.
			PlayerPrefs.SetInt("SAVE"+Charselect+"_6", PlayerHP);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_8", PlayerMP);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_10", PlayerSTR);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_11", PlayerDEX);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_12", PlayerINT);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_13", PlayerVIT);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_14", PlayerBonusSTR);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_15", PlayerBonusDEX);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_16", PlayerBonusINT);
			PlayerPrefs.SetInt("SAVE"+Charselect+"_17", PlayerBonusVIT);

			// refresh panels
			refreshPanels();

			// Potion stuff
			go = generateItem( 1,1,100,100,2,24,1,0,0);
			// The second item goes to inventory position 1 instead of an equipment slot and is not
			// stored in Stuff.
			go.GetComponent<itemStuff>().invPosition = 1;
			go.GetComponent<itemStuff>().Init();

			// Writes the generated items to storage before the hash and the disk flush.
			saveActualStuff();
			print("Nouveau joueur cree");

			// Sums every integer key from 0 to 49 except 26, which holds the float play time.
			// Unset keys in that range add 0, while key 44 and key 36 count once written.
			int data = 0;
			for( int a = 0; a < 50; a++ ) {
				if( a != 26 ) data += PlayerPrefs.GetInt("SAVE"+Charselect+"_"+a);
			}

			// The six constants add a fixed 16: for example, a key sum of 120 becomes 136.
			data = (data+3+1+4+1+1+6);

			// Hashes the decimal text of the total, e.g. "136", and stores it under VER{slot}; any
			// later write to keys 0–49 other than 26 needs the hash recomputed to keep matching.
			string checksumdata = Md5Sum( Convert.ToString(data) );
			PlayerPrefs.SetString("VER"+Charselect, checksumdata);

			// Flushes the new slot to disk at once, so it survives even if the game exits before
			// the next save.
			PlayerPrefs.Save();
		}
		else {
			// CHARGEMENT DU JOUEUR SELECTIONNE
			loadPlayer();
		}

		// calcule prix
		if( CurrentLevel == 0 ) {
			// Merchant stock is only generated in level 0, the only level whose UIMerchant
			// contents are kept below.
			GenerateMerchantsStuff();
		}

		// Verification max level explo
		if( CurrentLevel > PlayerPrefs.GetInt("SAVE"+Charselect+"_23")) {
		 	PlayerMaxLevelExplored = CurrentLevel;
		 	PlayerPrefs.SetInt("SAVE"+Charselect+"_23", PlayerMaxLevelExplored);
		 	voidSavePlayer();
		}

		refreshPanels();

		// SPAWN
		Transform heroPos = GameObject.Find("Hero").transform;
		if(arena) {
			heroPos = GameObject.Find("SPAWNFROM_0").transform;
		}
		else if( CurrentLevel == 0 ) {
			// Level 0 without a SPAWNFROM_0 marker is treated as the wrong scene, so the chapter 0
			// scene is loaded.
			if( GameObject.Find("SPAWNFROM_0") == null ) {
				showLoader(0);
				PlayerPrefs.Save();
				Application.LoadLevel("CHAPTER_0_TYPE_0");
			}
			else if( PlayerPrefs.GetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_36") == 0 || PlayerPrefs.GetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_36") == 13 ) {
				heroPos = GameObject.Find("SPAWNFROM_0").transform;
				Destroy(GameObject.Find("AREA_BACK"));
			}
			else if( PlayerPrefs.GetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_36") == 1 ) {
				heroPos = GameObject.Find("SPAWNFROM_1").transform;
				Destroy(GameObject.Find("AREA_BACK"));
			}
			else {
				heroPos = GameObject.Find("SPAWNFROM_Potion").transform;
			}
		}
		else {
			// A key 36 value above the current level spawns at SPAWN_FROMDOWN; an equal or lower
			// value spawns at SPAWN_FROMUP.
			if( PlayerPrefs.GetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_36") > CurrentLevel) {
				if( GameObject.Find("SPAWN_FROMDOWN") ) {
					heroPos = GameObject.Find("SPAWN_FROMDOWN").transform;
				}
				else {
					// ON TELEPORTE VERS LE HOUSE SINON TIENDRA LOCALE
					showLoader(0);
					// With no matching marker, the hero is frozen (state -3, navigation off), its
					// weapon object removed, and the save sent back to level 0 before loading the
					// chapter 0 scene.
					Hero.currentState = -3;
					Hero.navigationAgent.enabled = false;
					if( GameObject.Find("PLAYER_WEAPON") ) Destroy(GameObject.Find("PLAYER_WEAPON"));

					PlayerPrefs.SetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_36", 0);
					// CurrentLevel is reset before voidSavePlayer so the saved key 25 and the
					// recomputed hash both reflect level 0.
					CurrentLevel = 0; PlayerPrefs.SetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_25", 0);
					voidSavePlayer();

					PlayerPrefs.Save();
					Application.LoadLevel("CHAPTER_0_TYPE_0");
				}
			}
			else {
				if( GameObject.Find("SPAWN_FROMUP") ) {
					heroPos = GameObject.Find("SPAWN_FROMUP").transform;
				}
				else {
					// ON TELEPORTE VERS LE HOUSE SINON TIENDRA LOCALE
					showLoader(0);
					Hero.currentState = -3;
					Hero.navigationAgent.enabled = false;
					if( GameObject.Find("PLAYER_WEAPON") ) Destroy(GameObject.Find("PLAYER_WEAPON"));

					PlayerPrefs.SetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_36", 0);
					CurrentLevel = 0; PlayerPrefs.SetInt("SAVE"+PlayerPrefs.GetInt("LOADCHAR")+"_25", 0);
					voidSavePlayer();

					PlayerPrefs.Save();
					Application.LoadLevel("CHAPTER_0_TYPE_0");
				}
			}
		}

		// AREA4TO1 is kept only in levels 5 and 9.
		if( CurrentLevel != 5 && CurrentLevel != 9 ) {
			if(GameObject.Find("AREA4TO1")) Destroy(GameObject.Find("AREA4TO1"));
		}

		if( CurrentLevel != 0 ) {
			// Outside level 0 the merchant is emptied, and the stash keeps only children named
			// "stuff(Clone)".
			foreach(Transform child in GameObject.Find("UIMerchant").transform) {
				Destroy(child.gameObject);
			}

			foreach(Transform child in GameObject.Find("UIStash").transform) {
				if( child.gameObject.name != "stuff(Clone)" )
					Destroy(child.gameObject);
			}
		}

		// Spawns the hero at the chosen transform, which is the Hero's own when no marker was
		// found.
		GameObject.Find("Hero").GetComponent<characterControl>().spawn(heroPos);
		staticPanel(true);
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Reads every slot key back into the fields, builds quick-cast buttons for filled slots, fills
	/// the spell-level labels, then restores the items through loadActualStuff.
	/// </summary>
	public void loadPlayer() {
		int Charselect = PlayerPrefs.GetInt("LOADCHAR");
		PlayerName = PlayerPrefs.GetString("SAVE"+Charselect+"_CHARNAME");
		GameObject.Find("STATS_TITLE").GetComponent<UILabel>().text = PlayerName;
		PlayerLevel = PlayerPrefs.GetInt("SAVE"+Charselect+"_0"); // 1
		PlayerSpellsLearnt = PlayerPrefs.GetInt("SAVE"+Charselect+"_1"); // 2
		PlayerArmor = PlayerPrefs.GetInt("SAVE"+Charselect+"_2"); // 3
		PlayerResist = PlayerPrefs.GetInt("SAVE"+Charselect+"_3"); // 4
		PlayerMinDMG = PlayerPrefs.GetInt("SAVE"+Charselect+"_4"); // 5
		PlayerMaxDMG = PlayerPrefs.GetInt("SAVE"+Charselect+"_5"); // 6
		PlayerHP = PlayerPrefs.GetInt("SAVE"+Charselect+"_6"); // 7
		CurrentPlayerHP = PlayerPrefs.GetInt("SAVE"+Charselect+"_7"); // 8
		// The saved current HP is replaced by the maximum, so a loaded character always starts at
		// full HP; MP below works the same way.
		CurrentPlayerHP = PlayerHP;
		PlayerMP = PlayerPrefs.GetInt("SAVE"+Charselect+"_8"); // 9
		CurrentPlayerMP = PlayerPrefs.GetInt("SAVE"+Charselect+"_9"); // 10
		CurrentPlayerMP = PlayerMP;
		PlayerSTR = PlayerPrefs.GetInt("SAVE"+Charselect+"_10"); // 11
		PlayerDEX = PlayerPrefs.GetInt("SAVE"+Charselect+"_11"); // 12
		PlayerINT = PlayerPrefs.GetInt("SAVE"+Charselect+"_12"); // 13
		PlayerVIT = PlayerPrefs.GetInt("SAVE"+Charselect+"_13"); // 14
		PlayerBonusSTR = PlayerPrefs.GetInt("SAVE"+Charselect+"_14"); // 15
		PlayerBonusDEX = PlayerPrefs.GetInt("SAVE"+Charselect+"_15"); // 16
		PlayerBonusINT = PlayerPrefs.GetInt("SAVE"+Charselect+"_16"); // 17
		PlayerBonusVIT = PlayerPrefs.GetInt("SAVE"+Charselect+"_17"); // 18
		// Unlike the other reads, a missing key keeps the field's present value instead of 0.
		PlayerAvailablePoints = PlayerPrefs.GetInt("SAVE"+Charselect+"_18", PlayerAvailablePoints); // 19
		PlayerGold = PlayerPrefs.GetInt("SAVE"+Charselect+"_19"); // 20
		PlayerXP = PlayerPrefs.GetInt("SAVE"+Charselect+"_20"); // 21
		PotionHP = PlayerPrefs.GetInt("SAVE"+Charselect+"_21"); // 22
		PotionMP = PlayerPrefs.GetInt("SAVE"+Charselect+"_22"); // 23
		PlayerMaxLevelExplored = PlayerPrefs.GetInt("SAVE"+Charselect+"_23"); // 24
		PlayerMode = PlayerPrefs.GetInt("SAVE"+Charselect+"_24"); // 25
		CurrentLevel = PlayerPrefs.GetInt("SAVE"+Charselect+"_25"); // 26
		timePlayed = PlayerPrefs.GetFloat("SAVE"+Charselect+"_26");
		monsterKills = PlayerPrefs.GetInt("SAVE"+Charselect+"_27");
		totalGold = PlayerPrefs.GetInt("SAVE"+Charselect+"_28");
		maxGold = PlayerPrefs.GetInt("SAVE"+Charselect+"_29");
		Story = PlayerPrefs.GetInt("SAVE"+Charselect+"_30"); // 31

		// SPELL CAST
		Hero.SPELL1 = PlayerPrefs.GetInt("SAVE"+Charselect+"_31");
		Hero.SPELL2 = PlayerPrefs.GetInt("SAVE"+Charselect+"_32");
		Hero.SPELL3 = PlayerPrefs.GetInt("SAVE"+Charselect+"_33");
		PlayerGems = PlayerPrefs.GetInt("SAVE"+Charselect+"_43");

		// A quick-cast value above 0 indexes SpellsButtons. The button is placed on the BOXBG
		// slot, parented beside it at 0.7 scale, and the slot's collider is switched off while the
		// button occupies it.
		if(Hero.SPELL1 > 0 ) {
			Transform spellCastPos = GameObject.Find("BOXBG1").transform;
			spellCastPos.gameObject.GetComponent<Collider>().enabled = false;
			GameObject spellCastInstantiate = (GameObject) Instantiate(SpellsButtons[Hero.SPELL1], spellCastPos.position, Quaternion.Euler(0,0,0));
			spellCastInstantiate.transform.parent = spellCastPos.parent;
			spellCastInstantiate.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			spellCastInstantiate.transform.localRotation = spellCastPos.localRotation;
			spellCastInstantiate.name = "SPELLCAST1";
		}

		if(Hero.SPELL2 > 0 ) {
			Transform spellCastPos = GameObject.Find("BOXBG2").transform;
			spellCastPos.gameObject.GetComponent<Collider>().enabled = false;
			GameObject spellCastInstantiate = (GameObject) Instantiate(SpellsButtons[Hero.SPELL2], spellCastPos.position, Quaternion.Euler(0,0,0));
			spellCastInstantiate.transform.parent = spellCastPos.parent;
			spellCastInstantiate.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			spellCastInstantiate.transform.localRotation = spellCastPos.localRotation;
			spellCastInstantiate.name = "SPELLCAST2";
		}

		if(Hero.SPELL3 > 0 ) {
			Transform spellCastPos = GameObject.Find("BOXBG3").transform;
			spellCastPos.gameObject.GetComponent<Collider>().enabled = false;
			GameObject spellCastInstantiate = (GameObject) Instantiate(SpellsButtons[Hero.SPELL3], spellCastPos.position, Quaternion.Euler(0,0,0));
			spellCastInstantiate.transform.parent = spellCastPos.parent;
			spellCastInstantiate.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			spellCastInstantiate.transform.localRotation = spellCastPos.localRotation;
			spellCastInstantiate.name = "SPELLCAST3";
		}

		// Keys 51–98 fill PlayerSpells[0..47]; a label named level_spell_{index} is updated only
		// if it exists in the scene.
		for(int sp=0; sp<48; sp++) {
			PlayerSpells[sp] = PlayerPrefs.GetInt("SAVE"+Charselect+"_"+(51+sp));

			myGo = GameObject.Find("level_spell_"+sp);
			if(myGo) {
				UILabel label_spell = myGo.GetComponent<UILabel>();
				label_spell.text = string.Empty+PlayerSpells[sp];
			}
		}

		// settle stuff
		loadActualStuff();
	}

	/// <summary>
	/// Writes every field to its slot key without flushing to disk; InitPlayer calls
	/// PlayerPrefs.Save itself afterwards.
	/// </summary>
	public void voidSavePlayer() {
		int Charselect = PlayerPrefs.GetInt("LOADCHAR");
		PlayerPrefs.SetInt("SAVE"+Charselect+"_0",  PlayerLevel);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_1",  PlayerSpellsLearnt);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_2",  PlayerArmor);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_3",  PlayerResist);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_4",  PlayerMinDMG);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_5",  PlayerMaxDMG);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_6",  PlayerHP);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_7",  CurrentPlayerHP);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_8",  PlayerMP);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_9",  CurrentPlayerMP);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_10", PlayerSTR);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_11", PlayerDEX);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_12", PlayerINT);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_13", PlayerVIT);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_14", PlayerBonusSTR);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_15", PlayerBonusDEX);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_16", PlayerBonusINT);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_17", PlayerBonusVIT);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_18", PlayerAvailablePoints);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_19", PlayerGold);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_20", PlayerXP);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_21", PotionHP);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_22", PotionMP);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_23", PlayerMaxLevelExplored);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_24", PlayerMode);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_25", CurrentLevel);
		// Adds the hero's play time since the last save and zeroes it, so each second is counted
		// once across repeated saves.
		timePlayed += Hero.playTime; Hero.playTime = 0;
		PlayerPrefs.SetFloat("SAVE"+Charselect+"_26", timePlayed);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_27", monsterKills);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_28", totalGold);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_29", maxGold);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_30", Story);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_31", Hero.SPELL1);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_32", Hero.SPELL2);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_33", Hero.SPELL3);
		PlayerPrefs.SetInt("SAVE"+Charselect+"_43", PlayerGems);
		// Key 44 records whether MUSICVOLUM is exactly 1 at save time, and, being below 50, it
		// also enters the hash.
		if( PlayerPrefs.GetInt("MUSICVOLUM") == 1 ) PlayerPrefs.SetInt("SAVE"+Charselect+"_44", 1);
		else PlayerPrefs.SetInt("SAVE"+Charselect+"_44", 0);

		for(int sp=0; sp<48; sp++) {
			PlayerPrefs.SetInt("SAVE"+Charselect+"_"+(51+sp), PlayerSpells[sp]);
		}

		// Same sum-plus-16 hash as InitPlayer, so both paths produce equal VER values for equal
		// keys.
		int data = 0;
		for( int a = 0; a < 50; a++ ) {
			if( a != 26 ) data += PlayerPrefs.GetInt("SAVE"+Charselect+"_"+a);
		}
		data = (data+3+1+4+1+1+6);

		string checksumdata = Md5Sum( Convert.ToString(data) ) ;
		PlayerPrefs.SetString("VER"+Charselect, checksumdata );

		// Item data is saved after the hash, so the items play no part in it.
		saveActualStuff();
	}

	/// <summary>
	/// Writes the same keys and hash as voidSavePlayer, then either starts the web upload or
	/// re-enables the confirm button.
	/// </summary>
	public IEnumerator savePlayer(bool websave) {
		int playerLoad = PlayerPrefs.GetInt("LOADCHAR");
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_0",  PlayerLevel);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_1",  PlayerSpellsLearnt);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_2",  PlayerArmor);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_3",  PlayerResist);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_4",  PlayerMinDMG);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_5",  PlayerMaxDMG);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_6",  PlayerHP);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_7",  CurrentPlayerHP);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_8",  PlayerMP);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_9",  CurrentPlayerMP);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_10", PlayerSTR);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_11", PlayerDEX);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_12", PlayerINT);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_13", PlayerVIT);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_14", PlayerBonusSTR);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_15", PlayerBonusDEX);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_16", PlayerBonusINT);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_17", PlayerBonusVIT);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_18", PlayerAvailablePoints);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_19", PlayerGold);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_20", PlayerXP);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_21", PotionHP);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_22", PotionMP);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_23", PlayerMaxLevelExplored);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_24", PlayerMode);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_25", CurrentLevel);
		timePlayed += Hero.playTime; Hero.playTime = 0;
		PlayerPrefs.SetFloat("SAVE"+playerLoad+"_26", timePlayed);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_27", monsterKills);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_28", totalGold);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_29", maxGold);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_30", Story);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_31", Hero.SPELL1);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_32", Hero.SPELL2);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_33", Hero.SPELL3);
		PlayerPrefs.SetInt("SAVE"+playerLoad+"_43", PlayerGems);

		if( PlayerPrefs.GetInt("MUSICVOLUM") == 1 ) PlayerPrefs.SetInt("SAVE"+playerLoad+"_44", 1);
		else PlayerPrefs.SetInt("SAVE"+playerLoad+"_44", 0);

		for(int s=0; s<48; s++) {
			PlayerPrefs.SetInt("SAVE"+playerLoad+"_"+(51+s), PlayerSpells[s]);
		}

		int data = 0;
		for( int a = 0; a < 50; a++ ) {
			if(a != 26)
				data += PlayerPrefs.GetInt("SAVE"+playerLoad+"_"+a);
		}
		data = (data+3+1+4+1+1+6);

		string checksumdata = Md5Sum( Convert.ToString(data) ) ;
		PlayerPrefs.SetString("VER"+playerLoad, checksumdata );
		saveActualStuff();

		// envoi au serveur la sauvegarde mode boutique
		if( websave && PlayerPrefs.GetInt("MUSICVOLUM") == 1 ) {
			// Uploading needs both the websave argument and MUSICVOLUM equal to 1; otherwise
			// ConfirmButtonClose is enabled instead.
			StartCoroutine(webSave());
		}
		else {
			GameObject.Find("ConfirmButtonClose").GetComponent<UIButton>().isEnabled = true;
		}

		// All the work above runs on the first step of the coroutine; this single yield then ends
		// it.
		yield return true;

	}
}
