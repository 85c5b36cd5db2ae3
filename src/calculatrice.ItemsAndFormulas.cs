/*
 * Generates random game content and the numbers behind it: equipment, potion and spell-scroll
 * items built as UI objects, gold drops, shop prices, weapon and monster stats, level costs and
 * attribute bonuses. Most formulas write their intermediate values and result into the shared Min,
 * Max and Valeur fields, so each call overwrites what the previous one left there. getPrice and
 * getMonsterXP call getLootGold and getNextLevel and take their return values before writing their
 * own. generateItem rolls level, quality, family and type, derives stats, prices and a localized
 * name, then clones a template under UITemp and copies everything onto its itemStuff component.
 * CleanDraggable is a coroutine that turns off dragging in six named windows, then shows the main
 * window and initializes the player.
 */
using UnityEngine;
using System.Collections;

public partial class calculatrice : MonoBehaviour {
	
	/// <summary>
	/// As a coroutine this must be started with StartCoroutine, and the half-second wait falls
	/// between staticPanel(false) and the window search. GameObject.Find returns only active
	/// objects, so all six windows must exist and be active by then. GetComponentsInChildren with
	/// no argument reaches only active UIDragObject components.
	/// </summary>
	IEnumerator CleanDraggable() {
		staticPanel(false);
		yield return new WaitForSeconds(0.5f);
		GameObject window = GameObject.Find("UIConfirmBox");
		UIDragObject[] allChildren = window.GetComponentsInChildren<UIDragObject>();
		// Each window gets the same treatment: every UIDragObject under it is switched off, and
		// the window and allChildren variables are reused for the next name.
		foreach (UIDragObject child in allChildren) {child.enabled = false;}
		
		window = GameObject.Find("UIInventory");
		allChildren = window.GetComponentsInChildren<UIDragObject>();
		foreach (UIDragObject child in allChildren) {child.enabled = false;}
		
		window = GameObject.Find("UIMerchant");
		allChildren = window.GetComponentsInChildren<UIDragObject>();
		foreach (UIDragObject child in allChildren) {child.enabled = false;}
		
		window = GameObject.Find("UISkills");
		allChildren = window.GetComponentsInChildren<UIDragObject>();
		foreach (UIDragObject child in allChildren) {child.enabled = false;}
		
		window = GameObject.Find("UIStash");
		allChildren = window.GetComponentsInChildren<UIDragObject>();
		foreach (UIDragObject child in allChildren) {child.enabled = false;}
		
		window = GameObject.Find("UIStats");
		allChildren = window.GetComponentsInChildren<UIDragObject>();
		foreach (UIDragObject child in allChildren) {child.enabled = false;}
		
		// initialisation des fenetres suivis du joueur
		showWindow("main");
		// This runs only after all six windows are processed, so a window that cannot be found
		// throws before the player is initialized.
		InitPlayer();

	}
	
    // culcul de l'argent des monstres, pas besoin d'utiliser a ce stade
	public int getLootGold(int level, int quality, int type) {
		
		// All three tiers share one shape. Min and Max grow with level times the integer half of
		// level, are scaled by 1 + type / 10, and the roll is divided by 3. Because level / 2 is
		// integer division, level 1 gives Min 0 and Max 3, so the result is 0 or 1. Example: level
		// 10, quality 0, type 0 gives Min 60 and Max 83, and Random.Range(60, 84) / 3 floors to 20
		// through 28.
		if (quality == 0) {
			Min = (level * 1.2f) * (level / 2) * (1 + (type / 10f));
			Max = ((level * 1.6f) * (level / 2) * (1 + (type / 10f))) + 3.0f;
			Valeur = (int) Mathf.Floor(Random.Range(Min, Max +1f)/3.0f);
		}
		if (quality == 1) {
			Min = (level * 1.5f) * (level / 2) * (1 + (type / 10f));
			Max = ((level * 1.8f) * (level / 2) * (1 + (type / 10f))) + 3.0f;
			Valeur = (int) Mathf.Floor(Random.Range(Min, Max +1f)/3.0f);
		}
		if (quality == 2) {
			Min = (level * 1.7f) * (level / 2) * (1 + (type / 10f));
			Max = ((level * 2f) * (level / 2) * (1 + (type / 10f))) + 3.0f;
			Valeur = (int) Mathf.Floor(Random.Range(Min, Max +1f)/3.0f);
		}
		// For a quality outside 0 to 2 no branch runs, and the shared Valeur field is returned as
		// the last formula left it.
		return Valeur;
	}
	
	// prix d'achat/vente pour les marchant, pas besoin d'utiliser a ce stade
	public int getPrice(int itemLevel, bool buy, int quality, int type){
		// cout d'un objet

		
		if (quality == 0) {
			// getLootGold runs inside this expression, so the Min and Max it writes are
			// overwritten straight away. Example: quality 0, level 10, type 0 and a loot roll of
			// 20 give 20 × 0.8 × 15.6 + 10, about 259.6. This is floored at the level, and Max
			// adds a tenth, about 285.6.
			Min = getLootGold(itemLevel, quality, type) * 0.8f * (1.3f * (itemLevel + 2)) * (1 + (type / 10f)) + itemLevel;
			if (Min < itemLevel) {Min = itemLevel;}
			Max = Min + (Min / 10);
		}
		if (quality == 1) {
			Min = getLootGold(itemLevel, quality, type) * 0.8f * (4.5f * (itemLevel + 2)) * (1 + (type / 10f)) * 1.2f;
			// Higher tiers drop the level addend but raise the floor to 5 or 15 times the level.
			// They also widen the spread to a fifth or a half of Min.
			if (Min < (itemLevel * 5)) {Min = itemLevel * 5;}
			Max = Min + (Min / 5);
		}
		if (quality == 2) {
			Min = getLootGold(itemLevel, quality, type) * 0.8f * (7f * (itemLevel + 2)) * (1 + (type / 10f)) * 1.5f;
			if (Min < (itemLevel * 15)) {Min = itemLevel * 15;}
			Max = Min + (Min / 2);
		}
		

		// cout de vente d'un objet
		if (!buy) {
			// Sell prices divide both bounds by a divisor that grows with quality: 15 for quality
			// 1, 25 for quality 2 and 10 otherwise. In the example above the sell bounds become
			// about 25.96 and 28.56.
			if (quality == 1) {
				Min = Min / 15;
				Max = Max / 15;
			} else if (quality == 2) {
				Min = Min / 25;
				Max = Max / 25;
			} else {
				Min = Min / 10;
				Max = Max / 10;
			}

		}
		
		// The float Random.Range includes both ends, and the +1 lets Ceil reach one above Max. The
		// buy example gives 260 to 287 and the sell example 26 to 30. Because the +1 is added
		// after the sell division, it is large relative to sell prices.
		Valeur = (int) Mathf.Ceil(Random.Range(Min, Max +1f));


		return Valeur;
	}
	
	
	/// <summary>
	/// Builds an item and returns its new GameObject. choiceFamily 1 makes equipment, 2 a potion
	/// and 3 a spell scroll. Any other value skips every roll and still returns an item holding the
	/// zero defaults below. The force parameters override their rolls only when above 0, so a
	/// forced quality, type or family of 0 cannot be requested.
	/// </summary>
	public GameObject generateItem(int itemLevelMin, int itemLevelMax, int superiorChances, int exceptionnelChances, int choiceFamily, int forceFamily, int forceLevel, int forceType, int forceQuality) {

		
		string itemName = string.Empty;
		string itemPrefix = string.Empty;
		string itemSuffix = string.Empty;
		int bonus = 0;
		int itemLevel = 0;
		int itemQuality = 0;
		int itemFamily = 0;
		int itemType = 0;
		int stuffEquipable = 0;
		int itemMinDmg = 0;
		int itemMaxDmg = 0;
		int itemStr = 0;
		int itemDex = 0;
		int itemInt = 0;
		int itemVit = 0;
		int itemResist = 0;
		int itemHP = 0;
		int itemMP = 0;
		int itemArmor = 0;
		int itemPrice = 0;
		int sellPrice = 0;
		
		
		
		
		if (choiceFamily == 1) {
			// The integer Random.Range excludes its maximum, hence the +1 that makes itemLevelMax
			// reachable; Mathf.Round on an int changes nothing. The clamp to 1 through 40 runs
			// before forceLevel, so a forced level is not clamped.
			itemLevel = (int) Mathf.Round(Random.Range(itemLevelMin,itemLevelMax +1));
			if (itemLevel < 1) {itemLevel = 1;}
			if (itemLevel > 40) {itemLevel = 40;}
			if (forceLevel > 0) {itemLevel = forceLevel;}
			
			// The roll is an integer from 0 to 100, and the two chance arguments act as thresholds
			// checked highest first. Example: with superiorChances 70 and exceptionnelChances 90,
			// rolls 91 to 100 give quality 2, 71 to 90 quality 1 and 0 to 70 quality 0.
			float randomQuality = Random.Range(0,101);
			if (randomQuality > exceptionnelChances) {
				itemQuality = 2;
			} else
			if (randomQuality > superiorChances) {
				itemQuality = 1;
			} else {
				itemQuality = 0;
			}
			if (forceQuality > 0){
				itemQuality = forceQuality;
			}
			// The first roll is 0 to 7. Values 0 to 5 are armor families at 1 in 8 each, and 6 or
			// 7 re-roll among weapon families 6 to 12, so all weapon families together share 2 in
			// 8.
			itemFamily = (int) Mathf.Round(Random.Range(0,8));
			if (itemFamily >5) {itemFamily = (int) Mathf.Round(Random.Range(6,13));}
			if (forceFamily > 0) {itemFamily = forceFamily;}
			
			// Type is 0 to 4. It scales damage and attributes by 1 + type / 10, so type 4
			// multiplies them by 1.4, and it also selects the name key.
			itemType = (int) Mathf.Round(Random.Range(0,5));
			if (forceType > 0) {itemType = forceType;}
			
			
			
			
			// convertion du type en equipable (equipable 1:head, 2:neck, 3:chest, 4:shield, 5:ring, 7:feet, 8:weapon)
			if (itemFamily == 0) {stuffEquipable = 1;} // cap
			else if (itemFamily == 1) {stuffEquipable = 2;} // neck
			else if (itemFamily == 2) {stuffEquipable = 3;} // chest
			else if (itemFamily == 3) {stuffEquipable = 4;} // bouclier
			else if (itemFamily == 4) {stuffEquipable = 5;} // ring
			else if (itemFamily == 5) {stuffEquipable = 7;} // boots
			else {
				stuffEquipable = 8;
				// Only weapon families get damage. The type multiplier is applied to the already
				// rounded base damage, then floored again.
				itemMinDmg =  (int) Mathf.Floor(getWeaponMinDamage(itemLevel,itemQuality,itemFamily) * (1 + (itemType / 10f)));
				itemMaxDmg =  (int) Mathf.Floor(getWeaponMaxDamage(itemLevel,itemQuality,itemFamily) * (1 + (itemType / 10f)));
			}
			
			// calcul de l'equilibre des caracs d'un objet
			int[] attributes = new int[8];
			int ID;
			float randomAtLeast;
			float randomAtMax;
			// The attribute bounds rise with quality. At level 10 they are about 11 to 12 for
			// quality 0, 12 to 13 for quality 1 and 14 to 16 for quality 2.
			if (itemQuality == 0) { // quality normale
				randomAtLeast = itemLevel * 1.1f;
				randomAtMax = itemLevel * 1.2f;
			}
			else if (itemQuality == 1) {
				randomAtLeast = itemLevel * 1.2f;
				randomAtMax = itemLevel * 1.3f;
			}
			else { // quality exception
				randomAtLeast = itemLevel * 1.4f;
				randomAtMax = itemLevel * 1.6f;
			}
			// Qualities 0, 1 and 2 roll 1, 3 and 5 attributes. Indexes 0 to 3 are the classical
			// stats, 4 is resist with bounds raised by a fifth, and 5 upward get a much wider
			// range. A repeated index overwrites its earlier value rather than adding to it.
			for (int i = 0; i < (itemQuality*2) +1; i++) {
				ID = (int) Mathf.Round(Random.Range(0,8));
				
				if (ID<4) {attributes[ID] = (int) Mathf.Round(Random.Range(randomAtLeast,randomAtMax) * (1 + (itemType / 10f)));} // classical stats
				else if (ID<5) {attributes[ID] = (int) Mathf.Round(Random.Range((randomAtLeast*1.2f),(randomAtMax*1.2f)) * (1 + (itemType / 10f)));} // resist
				else  {attributes[ID] = (int) Mathf.Round(Random.Range((randomAtLeast*2f),(randomAtMax*4f)) * (1 + (itemType / 10f)));} // HP, MP
				
				// bonus keeps the highest value seen so far, and a tie keeps the first. Only
				// indexes 0 to 3 set a suffix. When resist, HP or MP becomes the highest, the
				// suffix of an earlier, lower stat stays, or there is none.
				if (bonus < attributes[ID]) { // recherche de l'attribut le plus haut
					bonus = attributes[ID];
					if (ID == 0 && itemQuality == 0) {itemSuffix = " " + Localization.instance.Get("SUFFIX_STR_1");}
					if (ID == 0 && itemQuality == 1) {itemSuffix = " " + Localization.instance.Get("SUFFIX_STR_2");}
					if (ID == 0 && itemQuality == 2) {itemSuffix = " " + Localization.instance.Get("SUFFIX_STR_3");}
					if (ID == 1 && itemQuality == 0) {itemSuffix = " " + Localization.instance.Get("SUFFIX_DEX_1");}
					if (ID == 1 && itemQuality == 1) {itemSuffix = " " + Localization.instance.Get("SUFFIX_DEX_2");}
					if (ID == 1 && itemQuality == 2) {itemSuffix = " " + Localization.instance.Get("SUFFIX_DEX_3");}
					if (ID == 2 && itemQuality == 0) {itemSuffix = " " + Localization.instance.Get("SUFFIX_INT_1");}
					if (ID == 2 && itemQuality == 1) {itemSuffix = " " + Localization.instance.Get("SUFFIX_INT_2");}
					if (ID == 2 && itemQuality == 2) {itemSuffix = " " + Localization.instance.Get("SUFFIX_INT_3");}
					if (ID == 3 && itemQuality == 0) {itemSuffix = " " + Localization.instance.Get("SUFFIX_VIT_1");}
					if (ID == 3 && itemQuality == 1) {itemSuffix = " " + Localization.instance.Get("SUFFIX_VIT_2");}
					if (ID == 3 && itemQuality == 2) {itemSuffix = " " + Localization.instance.Get("SUFFIX_VIT_3");}
				}
			}
			itemStr = attributes[0];
			itemDex = attributes[1];
			itemInt = attributes[2];
			itemVit = attributes[3];
			itemResist = attributes[4];
			itemHP = attributes[5];
			itemMP = attributes[6];
			// Only armor families get armor, rolled between 3 times the lower and 5 times the
			// upper bound; at level 10 and quality 0 that is 33 to 60.
			if (itemFamily < 6) {itemArmor =(int) Mathf.Round(Random.Range(randomAtLeast*3f,randomAtMax*5));}
			
			// definition du prix
			itemPrice = getPrice(itemLevel, true, itemQuality, itemType);
			sellPrice = getPrice(itemLevel, false, itemQuality, itemType);

			
			// attribution du nom (prefix + name + suffix)
			// nom de l'objet + type
			if (stuffEquipable == 1 && itemType == 0) {itemName = " " + Localization.instance.Get("STUFF_CAP_T0") + " ";}
			if (stuffEquipable == 1 && itemType == 1) {itemName = " " + Localization.instance.Get("STUFF_CAP_T1") + " ";}
			if (stuffEquipable == 1 && itemType == 2) {itemName = " " + Localization.instance.Get("STUFF_CAP_T2") + " ";}
			if (stuffEquipable == 1 && itemType == 3) {itemName = " " + Localization.instance.Get("STUFF_CAP_T3") + " ";}
			if (stuffEquipable == 1 && itemType == 4) {itemName = " " + Localization.instance.Get("STUFF_CAP_T4") + " ";}
			
			if (stuffEquipable == 2 && itemType == 0) {itemName = " " + Localization.instance.Get("STUFF_NECK_T0") + " ";}
			if (stuffEquipable == 2 && itemType == 1) {itemName = " " + Localization.instance.Get("STUFF_NECK_T1") + " ";}
			if (stuffEquipable == 2 && itemType == 2) {itemName = " " + Localization.instance.Get("STUFF_NECK_T2") + " ";}
			if (stuffEquipable == 2 && itemType == 3) {itemName = " " + Localization.instance.Get("STUFF_NECK_T3") + " ";}
			if (stuffEquipable == 2 && itemType == 4) {itemName = " " + Localization.instance.Get("STUFF_NECK_T4") + " ";}
			
			if (stuffEquipable == 3 && itemType == 0) {itemName = " " + Localization.instance.Get("STUFF_CHEST_T0") + " ";}
			if (stuffEquipable == 3 && itemType == 1) {itemName = " " + Localization.instance.Get("STUFF_CHEST_T1") + " ";}
			if (stuffEquipable == 3 && itemType == 2) {itemName = " " + Localization.instance.Get("STUFF_CHEST_T2") + " ";}
			if (stuffEquipable == 3 && itemType == 3) {itemName = " " + Localization.instance.Get("STUFF_CHEST_T3") + " ";}
			if (stuffEquipable == 3 && itemType == 4) {itemName = " " + Localization.instance.Get("STUFF_CHEST_T4") + " ";}
			
			if (stuffEquipable == 4 && itemType == 0) {itemName = " " + Localization.instance.Get("STUFF_SHIELD_T0") + " ";}
			if (stuffEquipable == 4 && itemType == 1) {itemName = " " + Localization.instance.Get("STUFF_SHIELD_T1") + " ";}
			if (stuffEquipable == 4 && itemType == 2) {itemName = " " + Localization.instance.Get("STUFF_SHIELD_T2") + " ";}
			if (stuffEquipable == 4 && itemType == 3) {itemName = " " + Localization.instance.Get("STUFF_SHIELD_T3") + " ";}
			if (stuffEquipable == 4 && itemType == 4) {itemName = " " + Localization.instance.Get("STUFF_SHIELD_T4") + " ";}
			
			if (stuffEquipable == 5 && itemType == 0) {itemName = " " + Localization.instance.Get("STUFF_RING_T0") + " ";}
			if (stuffEquipable == 5 && itemType == 1) {itemName = " " + Localization.instance.Get("STUFF_RING_T1") + " ";}
			if (stuffEquipable == 5 && itemType == 2) {itemName = " " + Localization.instance.Get("STUFF_RING_T2") + " ";}
			if (stuffEquipable == 5 && itemType == 3) {itemName = " " + Localization.instance.Get("STUFF_RING_T3") + " ";}
			if (stuffEquipable == 5 && itemType == 4) {itemName = " " + Localization.instance.Get("STUFF_RING_T4") + " ";}
			
			if (stuffEquipable == 7 && itemType == 0) {itemName = " " + Localization.instance.Get("STUFF_FEET_T0") + " ";}
			if (stuffEquipable == 7 && itemType == 1) {itemName = " " + Localization.instance.Get("STUFF_FEET_T1") + " ";}
			if (stuffEquipable == 7 && itemType == 2) {itemName = " " + Localization.instance.Get("STUFF_FEET_T2") + " ";}
			if (stuffEquipable == 7 && itemType == 3) {itemName = " " + Localization.instance.Get("STUFF_FEET_T3") + " ";}
			if (stuffEquipable == 7 && itemType == 4) {itemName = " " + Localization.instance.Get("STUFF_FEET_T4") + " ";}
			
			// nom de l'objet + type arme
			if (stuffEquipable == 8) {
			// All weapons share slot 8, so their name is keyed on family instead.
			if (itemFamily == 6 && itemType == 0) {itemName = " " + Localization.instance.Get("WEAPON_AXE_T0") + " ";}
			if (itemFamily == 6 && itemType == 1) {itemName = " " + Localization.instance.Get("WEAPON_AXE_T1") + " ";}
			if (itemFamily == 6 && itemType == 2) {itemName = " " + Localization.instance.Get("WEAPON_AXE_T2") + " ";}
			if (itemFamily == 6 && itemType == 3) {itemName = " " + Localization.instance.Get("WEAPON_AXE_T3") + " ";}
			if (itemFamily == 6 && itemType == 4) {itemName = " " + Localization.instance.Get("WEAPON_AXE_T4") + " ";}
			
			if (itemFamily == 7 && itemType == 0) {itemName = " " + Localization.instance.Get("WEAPON_DAGGER_T0") + " ";}
			if (itemFamily == 7 && itemType == 1) {itemName = " " + Localization.instance.Get("WEAPON_DAGGER_T1") + " ";}
			if (itemFamily == 7 && itemType == 2) {itemName = " " + Localization.instance.Get("WEAPON_DAGGER_T2") + " ";}
			if (itemFamily == 7 && itemType == 3) {itemName = " " + Localization.instance.Get("WEAPON_DAGGER_T3") + " ";}
			if (itemFamily == 7 && itemType == 4) {itemName = " " + Localization.instance.Get("WEAPON_DAGGER_T4") + " ";}
			
			if (itemFamily == 8 && itemType == 0) {itemName = " " + Localization.instance.Get("WEAPON_BLUNT_T0") + " ";}
			if (itemFamily == 8 && itemType == 1) {itemName = " " + Localization.instance.Get("WEAPON_BLUNT_T1") + " ";}
			if (itemFamily == 8 && itemType == 2) {itemName = " " + Localization.instance.Get("WEAPON_BLUNT_T2") + " ";}
			if (itemFamily == 8 && itemType == 3) {itemName = " " + Localization.instance.Get("WEAPON_BLUNT_T3") + " ";}
			if (itemFamily == 8 && itemType == 4) {itemName = " " + Localization.instance.Get("WEAPON_BLUNT_T4") + " ";}
			
			if (itemFamily == 9 && itemType == 0) {itemName = " " + Localization.instance.Get("WEAPON_MAGIC_T0") + " ";}
			if (itemFamily == 9 && itemType == 1) {itemName = " " + Localization.instance.Get("WEAPON_MAGIC_T1") + " ";}
			if (itemFamily == 9 && itemType == 2) {itemName = " " + Localization.instance.Get("WEAPON_MAGIC_T2") + " ";}
			if (itemFamily == 9 && itemType == 3) {itemName = " " + Localization.instance.Get("WEAPON_MAGIC_T3") + " ";}
			if (itemFamily == 9 && itemType == 4) {itemName = " " + Localization.instance.Get("WEAPON_MAGIC_T4") + " ";}
			
			if (itemFamily == 10 && itemType == 0) {itemName = " " + Localization.instance.Get("WEAPON_SHORTSWORD_T0") + " ";}
			if (itemFamily == 10 && itemType == 1) {itemName = " " + Localization.instance.Get("WEAPON_SHORTSWORD_T1") + " ";}
			if (itemFamily == 10 && itemType == 2) {itemName = " " + Localization.instance.Get("WEAPON_SHORTSWORD_T2") + " ";}
			if (itemFamily == 10 && itemType == 3) {itemName = " " + Localization.instance.Get("WEAPON_SHORTSWORD_T3") + " ";}
			if (itemFamily == 10 && itemType == 4) {itemName = " " + Localization.instance.Get("WEAPON_SHORTSWORD_T4") + " ";}
			
			if (itemFamily == 11 && itemType == 0) {itemName = " " + Localization.instance.Get("WEAPON_STAVES_T0") + " ";}
			if (itemFamily == 11 && itemType == 1) {itemName = " " + Localization.instance.Get("WEAPON_STAVES_T1") + " ";}
			if (itemFamily == 11 && itemType == 2) {itemName = " " + Localization.instance.Get("WEAPON_STAVES_T2") + " ";}
			if (itemFamily == 11 && itemType == 3) {itemName = " " + Localization.instance.Get("WEAPON_STAVES_T3") + " ";}
			if (itemFamily == 11 && itemType == 4) {itemName = " " + Localization.instance.Get("WEAPON_STAVES_T4") + " ";}
			
			if (itemFamily == 12 && itemType == 0) {itemName = " " + Localization.instance.Get("WEAPON_SWORD_T0") + " ";}
			if (itemFamily == 12 && itemType == 1) {itemName = " " + Localization.instance.Get("WEAPON_SWORD_T1") + " ";}
			if (itemFamily == 12 && itemType == 2) {itemName = " " + Localization.instance.Get("WEAPON_SWORD_T2") + " ";}
			if (itemFamily == 12 && itemType == 3) {itemName = " " + Localization.instance.Get("WEAPON_SWORD_T3") + " ";}
			if (itemFamily == 12 && itemType == 4) {itemName = " " + Localization.instance.Get("WEAPON_SWORD_T4") + " ";}
			}
			
			
			
			// The damage checks come after the armor checks and would win if both were set. In
			// this branch only armor families get armor and only weapons get damage, so exactly
			// one group applies.
			if (itemArmor > 0 && itemQuality == 0) {itemPrefix = Localization.instance.Get("STUFF_PREFIX_00");}
			if (itemArmor > 0 && itemQuality == 1) {itemPrefix = Localization.instance.Get("STUFF_PREFIX_01");}
			if (itemArmor > 0 && itemQuality == 2) {itemPrefix = Localization.instance.Get("STUFF_PREFIX_02");}
			if (itemMinDmg > 0 && itemQuality == 0) {itemPrefix = Localization.instance.Get("STUFF_PREFIX_10");}
			if (itemMinDmg > 0 && itemQuality == 1) {itemPrefix = Localization.instance.Get("STUFF_PREFIX_11");}
			if (itemMinDmg > 0 && itemQuality == 2) {itemPrefix = Localization.instance.Get("STUFF_PREFIX_12");}
			
		} else if (choiceFamily == 2) { // potion
			
			// The roll yields families 20 to 24, so the five-packs 25 and 26 come only from
			// forceFamily. Potions keep level 0, type 0 and sellPrice 0.
			itemFamily = (int) Mathf.Round(Random.Range(20,25));
			if (forceFamily > 0) {itemFamily = forceFamily;}
			
			if (itemFamily == 20) {
				itemQuality = 0;
				itemPrefix = string.Empty;
				itemSuffix = string.Empty;
				itemName = Localization.instance.Get("ITEM_POTIONHP");
				// Potion prices follow PlayerLevel, not an item level. At PlayerLevel 1, families
				// 20 to 26 cost 10, 15, 400, 40, 5, 50 and 75.
				itemPrice = (int) Mathf.Ceil(Mathf.Pow(PlayerLevel,1.1f) * 10 );
			}
			if (itemFamily == 21) {
				itemQuality = 0;
				itemPrefix = string.Empty;
				itemSuffix = string.Empty;
				itemName = Localization.instance.Get("ITEM_POTIONMP");
				itemPrice = (int) Mathf.Ceil(Mathf.Pow(PlayerLevel,1.1f) * 15 );
			}
			if (itemFamily == 22) {
				itemQuality = 1;
				itemPrefix = string.Empty;
				itemSuffix = string.Empty;
				itemName = Localization.instance.Get("ITEM_POTIONRESPECTDETAIL");
				itemPrice = (int) Mathf.Ceil(Mathf.Pow(PlayerLevel,1.3f) * 400 );
			}
			if (itemFamily == 23) {
				itemQuality = 2;
				itemPrefix = string.Empty;
				itemSuffix = string.Empty;
				itemName = Localization.instance.Get("ITEM_POTION_HOMEWRAPDETAIL");
				itemPrice = (int) Mathf.Ceil(Mathf.Pow(PlayerLevel,1.3f) * 40 );
			}
			if (itemFamily == 24) {
				itemQuality = 2;
				itemPrefix = string.Empty;
				itemSuffix = string.Empty;
				itemName = Localization.instance.Get("ITEM_POTION_HOMEWRAMDETAILMERCHANT");
				itemPrice = (int) Mathf.Ceil(Mathf.Pow(PlayerLevel,1.3f) * 5 );
			}
			if (itemFamily == 25) {
				itemQuality = 0;
				itemPrefix = string.Empty;
				itemSuffix = string.Empty;
				itemName = Localization.instance.Get("ITEM_POTION_HP5DETAIL");
				itemPrice = ((int) Mathf.Ceil(Mathf.Pow(PlayerLevel,1.1f) * 10 ))*5;
			}
			if (itemFamily == 26) {
				itemQuality = 0;
				itemPrefix = string.Empty;
				itemSuffix = string.Empty;
				itemName = Localization.instance.Get("ITEM_POTION_MP5DETAIL");
				itemPrice = ((int) Mathf.Ceil(Mathf.Pow(PlayerLevel,1.1f) * 15 ))*5;
			}
		} else if (choiceFamily == 3) { // scroll rune
			itemQuality = 2;
			itemPrefix = Localization.instance.Get("ITEM_SCROLL") + " ";
			itemSuffix = string.Empty;
			// bonus is reused here to pick one of four scroll groups based at 111, 121, 131 and
			// 141. A forceLevel of -1 becomes 7, giving offsets 0 to 6 within the group. A
			// positive forceFamily plus 100 replaces the rolled family.
			bonus =(int) Mathf.Round(Random.Range(1,5));
			if (forceLevel == -1){forceLevel = 7;}
			if (bonus == 1) {itemFamily = (int) Mathf.Floor(Random.Range(111,(111+forceLevel)));}
			if (bonus == 2) {itemFamily = (int) Mathf.Floor(Random.Range(121,(121+forceLevel)));}
			if (bonus == 3) {itemFamily = (int) Mathf.Floor(Random.Range(131,(131+forceLevel)));}
			if (bonus == 4) {itemFamily = (int) Mathf.Floor(Random.Range(141,(141+forceLevel)));}
			if (forceFamily > 0) {itemFamily = forceFamily + 100;}
			int spell;
			// spell is the zero-based position inside the family's group.
			if (itemFamily < 120) {
				spell = (itemFamily - 111);
			} else if (itemFamily < 130) {
				spell = (itemFamily - 121);
			} else if (itemFamily < 140) {
				spell = (itemFamily - 131);
			} else {
				spell = (itemFamily - 141);
			}
			
			// Level is three per group position plus PlayerSpells at family minus 100. Example:
			// family 123 gives spell 2, so 6 plus PlayerSpells[23]. If that entry is 0, the price
			// is floor(80 × 7 × 1.2) = 672, and the sell price is 67 because itemPrice / 10
			// divides integers.
			itemLevel = (spell*3) + PlayerSpells[(itemFamily-100)];
			itemPrice = (int) Mathf.Floor(80 * (itemLevel + 1) * 1.2f);
			sellPrice = (int) Mathf.Floor(itemPrice / 10);
			
			// The localization key uses the same index, such as SPELL_23 for family 123.
			itemName = Localization.instance.Get("SPELL_" + (itemFamily-100));
			
		}
		staticPanel(false);
		
		// creation d'un clone propre dans UITemp
		GameObject container = Instantiate(dummy) as GameObject;
		// The dummy clone goes under UITemp, which must exist and be active for GameObject.Find.
		// Any UIPanel copied from the template is destroyed, and Unity carries that out at the end
		// of the frame.
		container.transform.parent = GameObject.Find("UITemp").transform;
		UIPanel panelCleaner = container.GetComponent<UIPanel>();
		if (panelCleaner) {Destroy(panelCleaner);}
		
		// The template must carry an itemStuff component. Every computed value is copied onto it,
		// and the name joins prefix, base name and suffix in that order.
		itemStuff STUFF = container.GetComponent<itemStuff>();
		STUFF.LEVEL = itemLevel;
		STUFF.family = itemFamily;
		STUFF.type = itemType;
		STUFF.quality = itemQuality;
		STUFF.stuffEquipable = stuffEquipable;
		STUFF.DMGMin = itemMinDmg;
		STUFF.DMGMax = itemMaxDmg;
		STUFF.STR = itemStr;
		STUFF.DEX = itemDex;
		STUFF.INT = itemInt;
		STUFF.VIT = itemVit;
		STUFF.RESIST = itemResist;
		STUFF.HP = itemHP;
		STUFF.MP = itemMP;
		STUFF.ARMOR = itemArmor;
		STUFF.PRICE = itemPrice;
		STUFF.sellPrice = sellPrice;
		STUFF.stuffName = itemPrefix + itemName + itemSuffix;

		// Icons are named f plus the family, and armor families add _t plus the type, as in f3_t2.
		// Scroll families 101–119, 121–129, 131–139 and 141–149 share one icon per group.
		string itemIcon = "f"+itemFamily;
		if (itemFamily<6) {
			itemIcon = itemIcon +"_t" + itemType;
		}
		if (itemFamily>100 && itemFamily<120) {
			itemIcon = "f111";
		} else if (itemFamily>120 && itemFamily<130) {
			itemIcon = "f121";
		} else if (itemFamily>130 && itemFamily<140) {
			itemIcon = "f131";
		} else if (itemFamily>140 && itemFamily<150) {
			itemIcon = "f141";
		}
		
		// chargement de visuels en fonction
		if (stuffEquipable == 8 ) {
			
			int type;
			
			// Types 0–1, 2–3 and 4 map to variants 0, 1 and 2, and quality 2 moves them to 3 to 5,
			// giving six variants per family. Families 6 to 12 use Representations entries 0 to
			// 41. Example: family 12, type 3, quality 2 gives 36 + 1 + 3 = 40.
			if (itemType<2) {
				type = 0;
			} else if (itemType<4) {
				type = 1;
			} else {
				type = 2;
			}
			
			if (itemQuality == 2) {type = type + 3;}
			
			int numeroTableau = ((itemFamily - 6) * 6) + type;
			
			
			
			STUFF.Visual = Representations[numeroTableau];
		}
		else if (stuffEquipable == 4 ) {
			int type;
			
			if (itemType<2) {
				type = 0;
			} else if (itemType<4) {
				type = 1;
			} else {
				type = 2;
			}
			
			if (itemQuality == 2) {type = type + 3;}
			
			// Shields take the six entries right after the weapons, 42 to 47, so Representations
			// needs at least 48 entries. Other slots get no Visual.
			int numeroTableau = (7 * 6) + type;
			
			STUFF.Visual = Representations[numeroTableau];
		}
		
		// The template needs a child named Background with a UISprite. Its sprite becomes the
		// icon, and it is scaled to 70 by 70.
		UISprite equipementSprite = container.transform.Find("Background").GetComponent<UISprite>();
		equipementSprite.spriteName = itemIcon;
		container.transform.Find("Background").localScale = new Vector3(70,70,0);
		
		return container;
	}
	
	
	/// <summary>
	/// Returns the first empty slot among indexes 1 to 18, or -1 when all are filled. Index 0 is
	/// never checked, so Inventory needs at least 19 entries.
	/// </summary>
	public int GetInventoryRoom() {
		for (int i=1;i<19;i++){
			if (Inventory[i] == null){
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Counts the empty slots over the same range, so it returns 0 exactly when GetInventoryRoom
	/// returns -1.
	/// </summary>
	public int GetInventoryNombreRoom() {
		int value = 0;
		for (int i=1;i<19;i++){
			if (Inventory[i] == null){
				value +=1;
			}
		}
		return value;
	}

	// -------------------------------------------------------
	// pour le cout de passage au niveau suivant, pas besoin d'utiliser a ce stade
	// -------------------------------------------------------
	public int getNextLevel(int level) {
		// Cost is 50 × (level + 1) cubed: 400 at level 1 and 3,200,000 at level 39. Levels above
		// 39 return 999999999.
		if (level > 39) {return 999999999;}
		Valeur = (int) Mathf.Ceil(50*(level+1)*Mathf.Pow((level+1),2));
		return Valeur;
	}

	// -------------------------------------------------------
	// valeur de sortie de caracteristiques, pas besoin d'utiliser a ce stade
	// -------------------------------------------------------
	public int getWeaponMinDamage(int level, int quality, int family) {

		// The family multiplier is highest for 12 and 6 and lowest for 7; families 8 and 10 and
		// any non-weapon family keep 1. Example: level 10, quality 0, family 7 gives floor(77.5) =
		// 77, then ceil(77 × 0.9) = 70. A quality outside 0 to 2 reuses the shared Valeur.
		float characteristic = 1f;
		if (family == 6) {characteristic = 1.2f;}
		else if (family == 7) {characteristic = 0.9f;}
		else if (family == 8) {characteristic = 1f;}
		else if (family == 9) {characteristic = 1.1f;}
		else if (family == 10) {characteristic = 1f;}
		else if (family == 11) {characteristic = 1.1f;}
		else if (family == 12) {characteristic = 1.25f;}
	
		if (quality == 0) {
			Valeur = (int) Mathf.Floor(level * 7.75f);
		}
		if (quality == 1) {
			Valeur = (int) Mathf.Floor(level * 8.375f);
		}
		if (quality == 2) {
			Valeur = (int) Mathf.Floor(level * 9.625f);
		}
		return (int)Mathf.Ceil(Valeur * characteristic);
	}

	// -------------------------------------------------------
	// valeur de sortie de caracteristiques, pas besoin d'utiliser a ce stade
	// -------------------------------------------------------
	public int getWeaponMaxDamage(int level, int quality, int family) {
		
		// These are the same family multipliers as the minimum. The quality factors 9, 10.25 and
		// 15 exceed the minimum's, so for equal inputs the max is never below the min.
		float characteristic = 1f;
		if (family == 6) {characteristic = 1.2f;}
		else if (family == 7) {characteristic = 0.9f;}
		else if (family == 8) {characteristic = 1f;}
		else if (family == 9) {characteristic = 1.1f;}
		else if (family == 10) {characteristic = 1f;}
		else if (family == 11) {characteristic = 1.1f;}
		else if (family == 12) {characteristic = 1.25f;}
		
		if (quality == 0) {
			Valeur = (int) Mathf.Floor(level * 9f);
		}
		if (quality == 1) {
			Valeur = (int) Mathf.Floor(level * 10.25f);
		}
		if (quality == 2) {
			Valeur = (int) Mathf.Floor(level * 15f);
		}
		// For example, level 10, quality 0, family 6 gives ceil(90 × 1.2f) = 109, as 1.2f lies a
		// little above 1.2.
		return (int)Mathf.Ceil(Valeur * characteristic);
	}

	// -------------------------------------------------------
	// valeur de sortie de caracteristiques, pas besoin d'utiliser a ce stade
	// -------------------------------------------------------
	public int getMonsterHP(int level, int quality) {
		
		// Quality multiplies the base of 8.75 per level by 2 to 3, 6 to 9 or 10 to 15. Example:
		// level 5, quality 0 rolls between 87.5 and 132.25, floored to 87 through 132.
		if (quality == 0) {
			Min = level * 8.75f * 2;
			Max = level * 8.75f * 3;
			Valeur = (int) Mathf.Floor(Random.Range(Min, Max +1f));
		}
		if (quality == 1) {
			Min = level * 8.75f * 6;
			Max = level * 8.75f * 9;
			Valeur = (int) Mathf.Floor(Random.Range(Min, Max +1f));
		}
		if (quality == 2) {
			Min = level * 8.75f * 10;
			Max = level * 8.75f * 15;
			Valeur = (int) Mathf.Floor(Random.Range(Min, Max +1f));
		}
		return Valeur;
	}

	// -------------------------------------------------------
	// valeur de sortie de caracteristiques, pas besoin d'utiliser a ce stade
	// -------------------------------------------------------
	public int getMonsterXP(int level, int quality) {
		// At PlayerLevel 40 no XP is given. Otherwise a normal monster of level L gives 1/(5L) of
		// the player's next-level cost. At PlayerLevel 1 (cost 400), a level 2 monster gives 40,
		// 80 at quality 1 and 100 at quality 2. For qualities 0 and 2 the division is between
		// integers.
		if (PlayerLevel == 40) {return 0;}
		
		if (quality == 0) {
			Valeur = (int) Mathf.Floor(getNextLevel(PlayerLevel) / (5 * level));
		}
		if (quality == 1) {
			Valeur = (int) Mathf.Floor(getNextLevel(PlayerLevel) / (2.5f * level));
		}
		if (quality == 2) {
			Valeur = (int) Mathf.Floor(getNextLevel(PlayerLevel) / (2 * level));
		}
		return Valeur;
	}

	// -------------------------------------------------------
	// valeur de sortie de caracteristiques, pas besoin d'utiliser a ce stade
	// -------------------------------------------------------
	public int getMonsterMinDamage(int MonsterLevel, int monsterQuality) {
		int value = 0;
		if (monsterQuality == 0) {
			// For qualities 0 and 1 the first term divides integers, so 5 × level is floored after
			// dividing by 10 or 2, before the square is added. Example: level 10, quality 0 gives
			// 5 + (10 / 2.6)², about 19.8, floored to 19. Results below 1 become 1.
			value = (int) Mathf.Floor(((MonsterLevel + (MonsterLevel * 4)) / 10) + (Mathf.Pow((MonsterLevel / 2.6f), 2)));
		}
		else if (monsterQuality == 1) {
			value = (int) Mathf.Floor(((MonsterLevel + (MonsterLevel * 4)) / 2) + (Mathf.Pow((MonsterLevel / 2.4f), 2)));
		}
		else if (monsterQuality == 2) {
			value = (int) Mathf.Floor(((MonsterLevel + (MonsterLevel * 4)) / 1.5f) + (Mathf.Pow((MonsterLevel / 2.2f), 2)));
		}
		if (value < 1) {value = 1;}
		return value;
	}

	// -------------------------------------------------------
	// valeur de sortie de caracteristiques, pas besoin d'utiliser a ce stade
	// -------------------------------------------------------
	public int getMonsterMaxDamage(int MonsterLevel, int monsterQuality) {
		int value = 0;
		if (monsterQuality == 0) {
			// Same shape as the minimum, with smaller divisors inside the square. Level 10,
			// quality 0 gives 5 plus about 18.9, so 23. The floor here is 3.
			value = (int) Mathf.Floor(((MonsterLevel + (MonsterLevel * 4)) / 10) + (Mathf.Pow((MonsterLevel / 2.3f), 2)));
		}
		else if (monsterQuality == 1) {
			value = (int) Mathf.Floor(((MonsterLevel + (MonsterLevel * 4)) / 2) + (Mathf.Pow((MonsterLevel / 2.1f), 2)));
		}
		else if (monsterQuality == 2) {
			value = (int) Mathf.Floor(((MonsterLevel + (MonsterLevel * 4)) / 1.5f) + (Mathf.Pow((MonsterLevel / 1.8f), 2)));
		}
		if (value < 3) {value = 3;}
		return value;
	}

	// -------------------------------------------------------
	// valeur de sortie de caracteristiques, pas besoin d'utiliser a ce stade
	// -------------------------------------------------------
	public int getDexArmorBonus(int skill) {
		// All four bonus methods follow one rule: skills up to 5 give 0, and each point above 5
		// adds a fixed factor, floored. Example: skill 10 gives (10 − 5) × 1.5 = 7.5, so 7.
		if (skill < 6) {Valeur = 0;}
		else {
			Valeur = (int) Mathf.Floor((skill - 5) * 1.5f);
		}
		return Valeur;
	}

	// -------------------------------------------------------
	// valeur de sortie de caracteristiques, pas besoin d'utiliser a ce stade
	// -------------------------------------------------------
	public int getStrWeaponBonus(int skill) {
		// Factor 1.4: skill 7 gives floor(2.8) = 2.
		if (skill < 6) {Valeur = 0;}
		else {
			Valeur = (int) Mathf.Floor((skill - 5) * 1.4f);
		}
		return Valeur;
	}

	// -------------------------------------------------------
	// valeur de sortie de caracteristiques, pas besoin d'utiliser a ce stade
	// -------------------------------------------------------
	public int getIntSpellBonus(int skill) {
		// Factor 1.2: skill 8 gives floor(3.6) = 3.
		if (skill < 6) {Valeur = 0;}
		else {
			Valeur = (int) Mathf.Floor((skill - 5) * 1.2f);
		}
		return Valeur;
	}

	// -------------------------------------------------------
	// valeur de sortie de caracteristiques, pas besoin d'utiliser a ce stade
	// -------------------------------------------------------
	public int getVitResistBonus(int skill) {
		// Factor 1.3: skill 8 gives floor(3.9) = 3.
		if (skill < 6) {Valeur = 0;}
		else {
			Valeur = (int) Mathf.Floor((skill - 5) * 1.3f);
		}
		return Valeur;
	}
}
