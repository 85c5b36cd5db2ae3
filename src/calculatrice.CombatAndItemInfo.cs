/*
 * Works out the player's combat numbers: damage taken after armour or resistance, speed, and
 * weapon damage range with boosts. It also fills the merchant with freshly generated items,
 * toggles the drop and sell buttons, and builds coloured tooltip text for items and spells.
 * Everything reads and writes the player and UI state that the partial class shares, such as
 * PlayerLevel, PlayerSpells, PlayerGold, the potion counters and the detail labels. The text
 * methods return or set strings using bracketed hex colour codes and localisation keys from
 * Localization.instance, and they only read player state. GenerateMerchantsStuff creates scene
 * objects through generateItem and sets up each one.
 */
using UnityEngine;

public partial class calculatrice : MonoBehaviour {
		/**
		 * CALCULS
		 */
		public int getPlayerDamage(int minDamage, int maxDamage, bool isMagic) {
			// Works out the damage the player takes from one hit. It rolls raw damage, subtracts a
			// randomised defence that is capped at a fraction of the roll, then scales the result
			// by PlayerMode and clamps it to at least 1. The result is also stored in the Valeur
			// field.
			float damage;
			float armor;
			
			if (isMagic) { // Attaque magique
				// The integer overload of Random.Range excludes its upper bound, so the +1 makes
				// maxDamage itself a possible roll.
				damage = Random.Range(minDamage, maxDamage+1); // calcul gros coup
				// Magic defence is resistance plus a vitality bonus. Armour boosts do not apply on
				// this branch.
				armor = PlayerResist + getVitResistBonus(PlayerVIT); // resist
				// The float overload includes both bounds. With a defence of 9 the roll falls
				// between 3 and 10.
				armor = Random.Range(armor/3f, armor+1f); // résistance aléatoire
				
				// The cap keeps at least two thirds of the raw damage. A 15 roll caps defence at
				// 5, so a defence roll of 7 still lets 10 through.
				if (armor > damage/3f) {
					armor = damage/3f;
				}
				damage -= armor; // Calcul des dégats
			}
			else { // Attaque physique
				damage = Random.Range(minDamage, maxDamage+1); // calcul gros coup
				
				// An active armour boost adds a flat armorBoostAmount before the random spread is
				// applied.
				if (BoostArmor) {
					armor = PlayerArmor + armorBoostAmount;
				}
				else {
					armor = PlayerArmor;
				}
				armor = Random.Range(armor/3f, armor+1f); // armure aléatoire
				
				// Without a boost, armour can absorb at most a third of the roll. With a boost the
				// cap rises to half. When there is no boost and armour is already at or under a
				// third, the else branch cannot trigger, because armour is then below half as
				// well.
				if (!BoostArmor && armor > damage/3f) {
					armor = damage/3f;
				}
				else if (armor > damage/2f) {
					armor = damage/2f;
				}
				damage -= armor; // Calcul des dégats
			}
			
			// Each point of PlayerMode adds a third to the damage, rounded up. For example, 10
			// damage with PlayerMode 1 gives ceil(13.33) = 14, and PlayerMode 0 leaves it at 10.
			Valeur = (int)Mathf.Ceil(damage*(1f+(PlayerMode/3f)));
			// Results of 1, 0 or below become 1, so a hit never deals zero or negative damage.
			if (Valeur < 2) {
				Valeur = 1;
			}
			return Valeur;
		}
		
		/// <summary>
		/// Speed comes from dexterity, is raised by a percentage boost, and is halved while
		/// stunned, in that order.
		/// </summary>
		public int getPlayerSpeed() {
			
			// The value is four thirds of DEX, rounded down. DEX 10 gives floor(13.33) = 13.
			int speed = (int)Mathf.Floor(PlayerDEX/3f*4f);
			if (BoostSpeed) {
				// speedBoostAmount is a percentage. A boost of 50 turns 13 into ceil(19.5) = 20.
				speed = (int)Mathf.Ceil(speed*(1+(speedBoostAmount/100f)));
			}
			if (isStun) {
				// Integer division rounds down, so 20 becomes 10 and 13 becomes 6.
				speed = speed/2;
			}
			return speed;
		}
		
		/// <summary>
		/// Minimum weapon damage is the base plus the strength bonus. When damage is boosted, the
		/// sum is scaled by damagesBoostAmount percent and rounded up.
		/// </summary>
		public int getMinDMG() {
			if (!BoostDamages) {
				return PlayerMinDMG + getStrWeaponBonus(PlayerSTR);
			}
			else {
				// Example: base 8 plus a bonus of 2, with a 25 percent boost, gives ceil(12.5) =
				// 13.
				return (int)Mathf.Ceil(((PlayerMinDMG + getStrWeaponBonus(PlayerSTR))*(1+(damagesBoostAmount/100f))));
			}
		}
		
		/// <summary>
		/// Uses the same formula as getMinDMG, applied to PlayerMaxDMG, so both ends of the range
		/// scale together.
		/// </summary>
		public int getMaxDMG() {
			if (!BoostDamages) {
				return PlayerMaxDMG + getStrWeaponBonus(PlayerSTR);
			}
			else {
				return (int)Mathf.Ceil(((PlayerMaxDMG + getStrWeaponBonus(PlayerSTR))*(1+(damagesBoostAmount/100f))));
			}
		}
		
		private void GenerateMerchantsStuff() {
			// Merchant items are generated within three levels of the player. The lower bound is
			// clamped to 1 so low-level players never get a level below 1.
			int minLevelStuff = PlayerLevel-3;
			if (minLevelStuff < 1) {
				minLevelStuff = 1;
			}
			// The upper bound is not clamped.
			int maxLevelStuff = PlayerLevel+3;
			
			// WEAPONS & ARMORS
			int nbStuff = 19;
			// The loop runs for i = 1 to 18, so 18 items take merchant slots 1 to 18.
			// merchantPosition is set before Init() so Init runs with the slot already assigned.
			for (int i = 1; i < nbStuff; i++) {
				GameObject merchantStuff = generateItem(minLevelStuff,maxLevelStuff,-1,60,1,0,-1,-1,-1);
				merchantStuff.GetComponent<itemStuff>().merchantPosition = i;
				merchantStuff.GetComponent<itemStuff>().Init();
				// Dragging is switched off only for this first group. Rings and potions keep their
				// UIDragObject enabled.
				merchantStuff.GetComponent<UIDragObject>().enabled = false;
			}
			
			// RINGS
			nbStuff = 19;
			// A second set of 18 items is built with different generateItem arguments, and it
			// reuses slot numbers 1 to 18.
			for (int i = 1; i < nbStuff; i++) {
				GameObject merchantStuff = generateItem(minLevelStuff,maxLevelStuff,0,0,3,0,-1,-1,-1);
				merchantStuff.GetComponent<itemStuff>().merchantPosition = i;
				merchantStuff.GetComponent<itemStuff>().Init();
			}
			
			// POTIONS
			for (int i = 0; i < 7; i++) {
				// The sixth argument runs from 20 to 26 across the seven potions, and their slots
				// are 1 to 7 because of the i+1 offset.
				GameObject merchantStuff = generateItem(minLevelStuff,maxLevelStuff,0,0,2,20+i,-1,-1,-1);
				merchantStuff.GetComponent<itemStuff>().merchantPosition = i+1;
				merchantStuff.GetComponent<itemStuff>().Init();
			}
		}
		
		/// <summary>
		/// Disables the drop button, and activateDrop below enables it again.
		/// </summary>
		public void unactivateDrop() {
			BoutonDrop.isEnabled = false;
		}
		public void activateDrop() {
			BoutonDrop.isEnabled = true;
		}
		public void unactivateSell() {
			// The sell button is only touched when an object named "ButtonMerchant" exists in the
			// scene. Otherwise the call does nothing.
			if (GameObject.Find("ButtonMerchant")) {
				ButtonSellButton.isEnabled = false;
				// "--" stands in the sell label while selling is disabled, and activateSell
				// replaces it with the caller's text.
				ButtonSell.text = "--";
			}
		}
		public void activateSell(string textSell) {
			if (GameObject.Find("ButtonMerchant")) {
				ButtonSellButton.isEnabled = true;
				ButtonSell.text = textSell;
			}
		}
		
		/// <summary>
		/// Builds the tooltip for an item as a chain of coloured lines: name, level, damage, stats,
		/// price, and the spell or potion extras chosen by family. It then writes the text to the
		/// inventory label, the merchant label or both, depending on position.
		/// </summary>
		public void afficheInfos(itemStuff stuff, int position) {
			string info = string.Empty;
			
			// +Quality
			if (stuff.quality == 0) {
				info = "[DEDEDE]";
			}
			else if (stuff.quality == 1) {
				info = "[4169E1]";
			}
			else if (stuff.quality == 2) {
				info = "[FFD700]";
			}
			info += stuff.stuffName+"\r\n";
			
			// +Weapon
			if (stuff.family < 20 || (stuff.family > 30 && stuff.family < 200)) {
				if (stuff.family > 100) {
					info += "[FFD700]"+Localization.instance.Get("GAME_REQUIRED_LEVEL")+" ";
				}
				else {
					info += "[FFD700]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" ";
				}
				// The level is blue when the player already meets it and red when it is higher
				// than PlayerLevel.
				if (stuff.LEVEL <= PlayerLevel) {
					info += "[4169E1]";
				}
				else {
					info += "[FF0000]";
				}
				info += stuff.LEVEL+"\r\n";
			}
			
			// +Dammage
			if (stuff.DMGMin > 0) {
				info += "[FFFFFF]"+Localization.instance.Get("GAME_DMG")+" [FFD700]"+stuff.DMGMin+"-"+stuff.DMGMax+"\r\n";
			}
			// +Strength
			if (stuff.STR > 10) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_STR")+" [FFD700]"+stuff.STR+"\r\n";
			}
			else if (stuff.STR > 0) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_STR")+" [4169E1]"+stuff.STR+"\r\n";
			}
			// +Dexterity
			if (stuff.DEX > 10) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_DEX")+" [FFD700]"+stuff.DEX+"\r\n";
			}
			else if (stuff.DEX > 0) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_DEX")+" [4169E1]"+stuff.DEX+"\r\n";
			}
			// +Intelligence
			if (stuff.INT > 10) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_INT")+" [FFD700]"+stuff.INT+"\r\n";
			}
			else if (stuff.INT > 0) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_INT")+" [4169E1]"+stuff.INT+"\r\n";
			}
			// +Vitality
			if (stuff.VIT > 10) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_VIT")+" [FFD700]"+stuff.VIT+"\r\n";
			}
			else if (stuff.VIT > 0) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_VIT")+" [4169E1]"+stuff.VIT+"\r\n";
			}
			// +Armor
			if (stuff.ARMOR > 10) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_ARMOR")+" [FFD700]"+stuff.ARMOR+"\r\n";
			}
			else if (stuff.ARMOR > 0) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_ARMOR")+" [4169E1]"+stuff.ARMOR+"\r\n";
			}
			// +Resistance
			if (stuff.RESIST > 10) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_RESIST")+" [FFD700]"+stuff.RESIST+"\r\n";
			}
			else if (stuff.RESIST > 0) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_RESIST")+" [4169E1]"+stuff.RESIST+"\r\n";
			}
			// +HP
			if (stuff.HP > 10) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_HP")+" [FFD700]"+stuff.HP+"\r\n";
			}
			else if (stuff.HP > 0) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_HP")+" [4169E1]"+stuff.HP+"\r\n";
			}
			// +MP
			if (stuff.MP > 10) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_MP")+" [FFD700]"+stuff.MP+"\r\n";
			}
			else if (stuff.MP > 0) {
				info += "[FFFFFF]"+Localization.instance.Get("STATS_MP")+" [4169E1]"+stuff.MP+"\r\n";
			}
			
			// +Price
			if (stuff.merchantPosition > 0) {
				info += "[4169E1]"+Localization.instance.Get("GAME_BUYPRICE")+" ";
				if (stuff.PRICE <= PlayerGold) {
					info += "[A0A0A0]"+stuff.PRICE;
				}
				else {
					info += "[FF0000]"+stuff.PRICE;
				}
			}
			else if (stuff.invPosition > 0 && stuff.sellPrice > 0) {
				info += "[4169E1]"+Localization.instance.Get("GAME_SELLPRICE")+" [A0A0A0]"+stuff.sellPrice;
			}
			
			// LEARN SPELL
			if (stuff.family > 110 && stuff.family < 500) {
				
				// The first family of each group (111, 121, 131, 141) needs no other spell, so it
				// gets no "required" header.
				if (stuff.family != 111 && stuff.family != 121 && stuff.family != 131 && stuff.family != 141) {
					info += "\r\n[EFEFEF]"+Localization.instance.Get("GAME_SPELL_REQUIRED")+" ";
				}
				// Spell family+level needed
				if (stuff.family == 112 && PlayerSpells[11] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_11");
				}
				else if (stuff.family == 112 && PlayerSpells[11] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_11");
				}
				else if (stuff.family == 113 && PlayerSpells[12] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_12");
				}
				else if (stuff.family == 113 && PlayerSpells[12] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_12");
				}
				else if (stuff.family == 114 && PlayerSpells[12] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_12");
				}
				else if (stuff.family == 114 && PlayerSpells[12] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_12");
				}
				else if (stuff.family == 115 && PlayerSpells[14] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_14");
				}
				else if (stuff.family == 115 && PlayerSpells[14] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_14");
				}
				else if (stuff.family == 116 && PlayerSpells[15] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_15");
				}
				else if (stuff.family == 116 && PlayerSpells[15] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_15");
				}
				else if (stuff.family == 117 && PlayerSpells[15] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_15");
				}
				else if (stuff.family == 117 && PlayerSpells[15] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_15");
				}
				
				if (stuff.family == 122 && PlayerSpells[21] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_21");
				}
				else if (stuff.family == 122 && PlayerSpells[21] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_21");
				}
				else if (stuff.family == 123 && PlayerSpells[22] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_22");
				}
				else if (stuff.family == 123 && PlayerSpells[22] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_22");
				}
				else if (stuff.family == 124 && PlayerSpells[22] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_22");
				}
				else if (stuff.family == 124 && PlayerSpells[22] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_22");
				}
				else if (stuff.family == 125 && PlayerSpells[24] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_24");
				}
				else if (stuff.family == 125 && PlayerSpells[24] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_24");
				}
				else if (stuff.family == 126 && PlayerSpells[25] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_25");
				}
				else if (stuff.family == 126 && PlayerSpells[25] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_25");
				}
				else if (stuff.family == 127 && PlayerSpells[25] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_25");
				}
				else if (stuff.family == 127 && PlayerSpells[25] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_25");
				}
				
				if (stuff.family == 132 && PlayerSpells[31] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_31");
				}
				else if (stuff.family == 132 && PlayerSpells[31] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_31");
				}
				else if (stuff.family == 133 && PlayerSpells[32] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_32");
				}
				else if (stuff.family == 133 && PlayerSpells[32] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_32");
				}
				else if (stuff.family == 134 && PlayerSpells[32] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_32");
				}
				else if (stuff.family == 134 && PlayerSpells[32] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_32");
				}
				else if (stuff.family == 135 && PlayerSpells[34] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_34");
				}
				else if (stuff.family == 135 && PlayerSpells[34] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_34");
				}
				else if (stuff.family == 136 && PlayerSpells[35] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_35");
				}
				else if (stuff.family == 136 && PlayerSpells[35] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_35");
				}
				else if (stuff.family == 137 && PlayerSpells[35] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_35");
				}
				else if (stuff.family == 137 && PlayerSpells[35] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_35");
				}
				
				if (stuff.family == 142 && PlayerSpells[41] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_41");
				}
				else if (stuff.family == 142 && PlayerSpells[41] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_41");
				}
				else if (stuff.family == 143 && PlayerSpells[42] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_42");
				}
				else if (stuff.family == 143 && PlayerSpells[42] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_42");
				}
				else if (stuff.family == 144 && PlayerSpells[42] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_42");
				}
				else if (stuff.family == 144 && PlayerSpells[42] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_42");
				}
				else if (stuff.family == 145 && PlayerSpells[44] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_44");
				}
				else if (stuff.family == 145 && PlayerSpells[44] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_44");
				}
				else if (stuff.family == 146 && PlayerSpells[45] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_45");
				}
				else if (stuff.family == 146 && PlayerSpells[45] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_45");
				}
				else if (stuff.family == 147 && PlayerSpells[45] < 1) {
					info += "[FF0000]"+Localization.instance.Get("SPELL_45");
				}
				else if (stuff.family == 147 && PlayerSpells[45] > 0) {
					info += "[4169E1]"+Localization.instance.Get("SPELL_45");
				}
				
				// Niveau actuel
				if (PlayerSpells[stuff.family-100] == 0) {
					info += "\r\n\r\n[EFEFEF]"+Localization.instance.Get("GAME_CURRENT_LEVEL")+" [4169E1]"+PlayerSpells[stuff.family-100];
				}
				else if (PlayerSpells[stuff.family-100] < 20) {
					info += "\r\n\r\n[EFEFEF]"+Localization.instance.Get("GAME_CURRENT_LEVEL")+" [FFD700]"+PlayerSpells[stuff.family-100];
				}
				else {
					info += "\r\n\r\n[EFEFEF]"+Localization.instance.Get("GAME_CURRENT_LEVEL")+" [FF0000]"+PlayerSpells[stuff.family-100];
				}
				
				// Spell points
				int pointRest = (PlayerLevel*2)-PlayerSpellsLearnt;
				if (pointRest == 0) {
					info += "\r\n[EFEFEF]"+Localization.instance.Get("GAME_LEARNABLESPELLS")+" [FF0000]"+pointRest;
				}
				else {
					info += "\r\n[EFEFEF]"+Localization.instance.Get("GAME_LEARNABLESPELLS")+" [FFD700]"+pointRest;
				}
				
				// CLICK on item
				if (PlayerSpells[stuff.family-100] < 20) {
					info += "\r\n\r\n[FF1010]"+Localization.instance.Get("GAME_WHATTODO");
				}
				else {
					info += "\r\n\r\n[FF1010]"+Localization.instance.Get("GAME_MAX");
				}
				
			}
			
			// Spells name in their own section
			if (stuff.family > 499) {
				// Families above 499 drop everything built so far, including the name colour, and
				// show only the plain name.
				info = stuff.stuffName;
			}
			
			// PotionLife+Mana limit (20)
			if (stuff.family == 20 || stuff.family == 25) {
				info += "\r\n\r\n"+Localization.instance.Get("GAME_OWNED")+" [FFD700]"+PotionHP;
				if (PotionHP == 20) {
					info += " [FF0000]"+Localization.instance.Get("GAME_MAX");
				}
			}
			if (stuff.family == 21 || stuff.family == 26) {
				info += "\r\n\r\n"+Localization.instance.Get("GAME_OWNED")+" [FFD700]"+PotionMP;
				if (PotionMP == 20) {
					info += " [FF0000]"+Localization.instance.Get("GAME_MAX");
				}
			}
			
			// AFFICHAGE
			if (position == 0 || position == 2) {
				inventaireDetail.text = info;
			}
			if (position == 1 || position == 2) {
				merchantDetail.text = info;
			}
		}
		/// <summary>
		/// Clears both detail panels at once, whichever one afficheInfos last wrote.
		/// </summary>
		public void emptyInfos() {
			inventaireDetail.text = string.Empty;
			merchantDetail.text = string.Empty;
		}
		
		/// <summary>
		/// Builds the description of magic spell 1 to 7, using keys SPELL_21 to SPELL_27 and the
		/// matching sort2x_mp and sort2x_damages helpers. The second damages argument is 1 for the
		/// line labelled minimum and 2 for the line labelled maximum. Any other spell number
		/// returns only the opening colour tag.
		/// </summary>
		public string getSpellsInfo_magic(int spell, int level) {
			string info = "[FFD700]";
			
			if (spell == 1) {
				info += Localization.instance.Get("SPELL_21")+"\r\n";
				info += "[EFEFEF]"+Localization.instance.Get("SPELL_21_DESC")+"\r\n";
				
				// Current-level figures are added only once the spell has been learnt, so level 0
				// shows just the next-level block.
				if (level > 0) {
					info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+level+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort21_mp(level)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort21_damages(level,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort21_damages(level,2)+"\r\n";
					
					info += "\r\n";
				}
				
				// The next-level block stops at 20, so a level-20 spell shows only its current
				// figures, and level 19 shows both 19 and 20.
				if (level < 20) {
					info += "[4169E1]"+Localization.instance.Get("GAME_NEXT_LEVEL")+" "+(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort21_mp(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort21_damages(level+1,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort21_damages(level+1,2)+"\r\n";
				}
			}
			else if (spell == 2) {
				info += Localization.instance.Get("SPELL_22")+"\r\n";
				info += "[EFEFEF]"+Localization.instance.Get("SPELL_22_DESC")+"\r\n";
				
				if (level > 0) {
					info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+level+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort22_mp(level)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort22_damages(level,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort22_damages(level,2)+"\r\n";
					
					info += "\r\n";
				}
				
				if (level < 20) {
					info += "[4169E1]"+Localization.instance.Get("GAME_NEXT_LEVEL")+" "+(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort22_mp(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort22_damages(level+1,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort22_damages(level+1,2)+"\r\n";
				}
			}
			else if (spell == 3) {
				info += Localization.instance.Get("SPELL_23")+"\r\n";
				info += "[EFEFEF]"+Localization.instance.Get("SPELL_23_DESC")+"\r\n";
				
				if (level > 0) {
					info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+level+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort23_mp(level)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort23_damages(level,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort23_damages(level,2)+"\r\n";
					
					info += "\r\n";
				}
				
				if (level < 20) {
					info += "[4169E1]"+Localization.instance.Get("GAME_NEXT_LEVEL")+" "+(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort23_mp(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort23_damages(level+1,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort23_damages(level+1,2)+"\r\n";
				}
			}
			else if (spell == 4) {
				info += Localization.instance.Get("SPELL_24")+"\r\n";
				info += "[EFEFEF]"+Localization.instance.Get("SPELL_24_DESC")+"\r\n";
				
				if (level > 0) {
					info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+level+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort24_mp(level)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort24_damages(level,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort24_damages(level,2)+"\r\n";
					
					info += "\r\n";
				}
				
				if (level < 20) {
					info += "[4169E1]"+Localization.instance.Get("GAME_NEXT_LEVEL")+" "+(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort24_mp(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort24_damages(level+1,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort24_damages(level+1,2)+"\r\n";
				}
			}
			else if (spell == 5) {
				info += Localization.instance.Get("SPELL_25")+"\r\n";
				info += "[EFEFEF]"+Localization.instance.Get("SPELL_25_DESC")+"\r\n";
				
				if (level > 0) {
					info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+level+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort25_mp(level)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort25_damages(level,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort25_damages(level,2)+"\r\n";
					
					info += "\r\n";
				}
				
				if (level < 20) {
					info += "[4169E1]"+Localization.instance.Get("GAME_NEXT_LEVEL")+" "+(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort25_mp(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort25_damages(level+1,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort25_damages(level+1,2)+"\r\n";
				}
			}
			else if (spell == 6) {
				info += Localization.instance.Get("SPELL_26")+"\r\n";
				info += "[EFEFEF]"+Localization.instance.Get("SPELL_26_DESC")+"\r\n";
				
				if (level > 0) {
					info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+level+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort26_mp(level)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort26_damages(level,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort26_damages(level,2)+"\r\n";
					
					info += "\r\n";
				}
				
				if (level < 20) {
					info += "[4169E1]"+Localization.instance.Get("GAME_NEXT_LEVEL")+" "+(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort26_mp(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort26_damages(level+1,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort26_damages(level+1,2)+"\r\n";
				}
			}
			else if (spell == 7) {
				info += Localization.instance.Get("SPELL_27")+"\r\n";
				info += "[EFEFEF]"+Localization.instance.Get("SPELL_27_DESC")+"\r\n";
				
				if (level > 0) {
					info += "[4169E1]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" "+level+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort27_mp(level)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort27_damages(level,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort27_damages(level,2)+"\r\n";
					
					info += "\r\n";
				}
				
				if (level < 20) {
					info += "[4169E1]"+Localization.instance.Get("GAME_NEXT_LEVEL")+" "+(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MANA_NEEDED")+" [FFD700]"+sort27_mp(level+1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MIN")+" [FFD700]"+sort27_damages(level+1,1)+"\r\n";
					info += "[EFEFEF]"+Localization.instance.Get("GAME_MAXSPELL")+" [FFD700]"+sort27_damages(level+1,2)+"\r\n";
				}
			}
			
			// The text is returned rather than assigned to a label, so the caller decides where it
			// is shown.
			return info;
		}
}
