/*
 * Prices and applies a gem-paid upgrade of one item's level and stats. tryToEnchant picks the gem
 * count, lowering it when a smaller count lands the item exactly on level 40. It then sets the
 * enchant, plus and minus buttons and the price label, and shows a preview through afficheInfos. A
 * release on this button runs changeStuff, which applies the same level formula, raises stats and
 * damage, charges the gems and clears itemToEnchant and nombreEnchant. All three methods repeat
 * one formula: levels gained = ceil(max(1, ceil(gems × (1 − LEVEL/40) × (1 − quality/4))) / 1.5).
 * The preview matches the result only while the three copies stay identical.
 */
using UnityEngine;

public class acceptEnchant : MonoBehaviour {

	/// <summary>
	/// Set on press-down and checked on release, so a release with no earlier press on this button
	/// does nothing.
	/// </summary>
	private bool ispressed;
	/// <summary>
	/// Item chosen by tryToEnchant and read by OnPress and changeStuff; changeStuff sets it back to
	/// null after applying the upgrade.
	/// </summary>
	public GameObject itemToEnchant;
	/// <summary>
	/// Gem count, which is also the price; buttonChangeGems steps it by one, and changeStuff
	/// subtracts it from PlayerGems before resetting it to 0.
	/// </summary>
	public int nombreEnchant;
	private characterControl Hero;
	private calculatrice myCalc;
	
	void Start () {
		Hero = GameObject.Find("Hero").GetComponent<characterControl>();
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
	}
	
	/// <summary>
	/// Recomputes the price for nombre gems and refreshes the buttons, the price label and the
	/// preview; buttonChangeGems calls it again with the count changed by one.
	/// </summary>
	public void tryToEnchant(GameObject item, int nombre) {
		nombreEnchant = nombre;
		itemToEnchant = item;
		itemStuff stuffToModify = itemToEnchant.GetComponent<itemStuff>();
		//Calcul du niveau maximal
		int i;
		int levelChange;
		int levelsGained = 0;
		// Tries each count from 1 up to the request and stops at the first one whose gain lands
		// exactly on level 40, lowering the price to that count.
		for (i=1; i < (nombre+1); i++) {
			// A higher level and a higher quality shrink the gain per gem: quality 0, 1 and 2
			// scale it by 1, 0.75 and 0.5, and at LEVEL 20 the level factor is 0.5.
			levelChange = (int)Mathf.Ceil(i*(1f-stuffToModify.LEVEL/40f)*(1f-stuffToModify.quality/4f));
			// The floor of 1 makes even a tiny product count as one level change.
			if (levelChange < 1) levelChange = 1;
			// Example: LEVEL 20, quality 0, 7 gems gives 7 × 0.5 = 3.5, ceiling 4, then ceil(4 /
			// 1.5) = 3 levels, so 20 becomes 23.
			levelsGained = (int)Mathf.Ceil(levelChange/1.5f);
			// Logs each trial count to the Unity console.
			print(i+" levelchange : "+levelsGained+" level : "+stuffToModify.LEVEL);
			if (stuffToModify.LEVEL+levelsGained == 40) {
				nombreEnchant = i;
				break;
			}
		}
		
		GameObject.Find("ButtonEnchant").GetComponent<UIButton>().isEnabled = false;
		GameObject.Find("GEM_PRICE").GetComponent<UILabel>().text = (nombreEnchant+string.Empty);
		
		// A price of 0 leaves the enchant button disabled, and so does a price above PlayerGems.
		// The price is 0 when nombre is 0 and the loop never runs.
		if (myCalc.PlayerGems < nombreEnchant || nombreEnchant == 0) {
			gameObject.GetComponent<UIButton>().isEnabled = false;
		}else{
			gameObject.GetComponent<UIButton>().isEnabled = true;
		}
		
		// Minus is offered only when the price is above 1 and above a floor of ceil(LEVEL / 3); at
		// LEVEL 20 the floor is 7, so minus turns on from 8 gems.
		if (nombreEnchant > 1 && nombreEnchant > (int)Mathf.Ceil(stuffToModify.LEVEL/3f)) GameObject.Find("GEM_MINUS").GetComponent<UIButton>().isEnabled = true;
		else GameObject.Find("GEM_MINUS").GetComponent<UIButton>().isEnabled = false;

		// Plus stays on while the price is below the gems owned, so the count can reach PlayerGems
		// but not pass it.
		if (nombreEnchant < myCalc.PlayerGems) GameObject.Find("GEM_PLUS").GetComponent<UIButton>().isEnabled = true;
		else GameObject.Find("GEM_PLUS").GetComponent<UIButton>().isEnabled = false;
		
		if (nombreEnchant == 0) {
			GameObject.Find("UPGRADE_RESULT").GetComponent<UILabel>().text = "--";
		}else{
			afficheInfos(stuffToModify, nombreEnchant);
		}
	}
	
	/// <summary>
	/// Acts on release: a positive stuffPosition on the item only plays sound 6 and changes
	/// nothing; otherwise sound 56 plays and the upgrade is applied.
	/// </summary>
	void OnPress(bool isDown)
	{
		if (isDown) {
			ispressed = true;
		}else{
			if (ispressed) {
				if (itemToEnchant.GetComponent<itemStuff>().stuffPosition > 0) {
					Hero.PlaySound(6);
				}else{
					Hero.PlaySound(56);
					changeStuff();
				}
			}
		}
	}
	
	public void changeStuff() {
		itemStuff stuffToModify = itemToEnchant.GetComponent<itemStuff>();
		// Uses nombreEnchant as last set by tryToEnchant, so the applied gain equals the previewed
		// one.
		int levelChange = (int)Mathf.Ceil(nombreEnchant*(1f-stuffToModify.LEVEL/40f)*(1f-stuffToModify.quality/4f));
		if (levelChange < 1) levelChange = 1;
		// Per-level stat step by quality: 1.4 for quality 1, 1.6 for quality 2, and 1.2 for 0 or
		// any other value.
		float mystatvalue = 1.2f;
		if (stuffToModify.quality == 1) mystatvalue = 1.4f;
		if (stuffToModify.quality == 2) mystatvalue = 1.6f;

		int levelsGained = (int)Mathf.Ceil(levelChange/1.5f);
		stuffToModify.LEVEL = stuffToModify.LEVEL+levelsGained;
		// Caps at 40 and shrinks levelsGained to the levels actually gained, so the stats below grow
		// by the capped amount. Example: 38 + 4 becomes 40 with levelsGained = 2.
		if (stuffToModify.LEVEL > 40) {
			levelsGained = 40-(stuffToModify.LEVEL-levelsGained);
			stuffToModify.LEVEL = 40;
		}
		// Only items with a positive DMGMin get new damage, and calculatrice recomputes it from
		// the new level instead of raising it by a step.
		if (stuffToModify.DMGMin > 0) {
			stuffToModify.DMGMin = myCalc.getWeaponMinDamage(stuffToModify.LEVEL,stuffToModify.quality,stuffToModify.family);
			stuffToModify.DMGMax = myCalc.getWeaponMaxDamage(stuffToModify.LEVEL,stuffToModify.quality,stuffToModify.family);
		}

		// Only stats the item already has grow. With levelsGained 4 and quality 1: STR +ceil(5.6) = 6,
		// ARMOR +ceil(6.72) = 7, HP +ceil(22.4) = 23.
		if (stuffToModify.STR > 0) stuffToModify.STR += (int)Mathf.Ceil(levelsGained*mystatvalue);
		if (stuffToModify.DEX > 0) stuffToModify.DEX += (int)Mathf.Ceil(levelsGained*mystatvalue);
		if (stuffToModify.INT > 0) stuffToModify.INT += (int)Mathf.Ceil(levelsGained*mystatvalue);
		if (stuffToModify.VIT > 0) stuffToModify.VIT += (int)Mathf.Ceil(levelsGained*mystatvalue);
		if (stuffToModify.ARMOR > 0) stuffToModify.ARMOR += (int)Mathf.Ceil(levelsGained*mystatvalue*1.2f);
		if (stuffToModify.RESIST > 0) stuffToModify.RESIST += (int)Mathf.Ceil(levelsGained*mystatvalue*1.2f);
		if (stuffToModify.HP > 0) stuffToModify.HP += (int)Mathf.Ceil(levelsGained*mystatvalue*4f);
		if (stuffToModify.MP > 0) stuffToModify.MP += (int)Mathf.Ceil(levelsGained*mystatvalue*4f);


		GameObject.Find("FALSE_UPGRADE").GetComponent<UISprite>().enabled = false;
		
		GameObject.Find("ButtonEnchant").GetComponent<UIButton>().isEnabled = false;
		
		GameObject.Find("UPGRADE_RESULT").GetComponent<UILabel>().text = string.Empty;
		GameObject.Find("GEM_PRICE").GetComponent<UILabel>().text = "--";
		GameObject.Find("GEM_MINUS").GetComponent<UIButton>().isEnabled = false;
		GameObject.Find("GEM_PLUS").GetComponent<UIButton>().isEnabled = false;
		//Enleve le prix des gemmes
		myCalc.PlayerGems = myCalc.PlayerGems-nombreEnchant;
		
		// Cleared so that a new tryToEnchant is needed before the next upgrade.
		itemToEnchant = null;
		nombreEnchant = 0;
		
		myCalc.refreshPanels();
		myCalc.afficheInfos(stuffToModify,0);
	}
	
	/// <summary>
	/// Builds the preview for spending nombre gems on stuff without changing the item. The text
	/// uses NGUI [RRGGBB] colour tags and \r\n line breaks.
	/// </summary>
	public void afficheInfos(itemStuff stuff, int nombre) {
		// With nombre 0 the floor below still yields one level, and for that reason tryToEnchant
		// shows "--" for a zero price instead of calling here.
		int levelChange = (int)Mathf.Ceil(nombre*(1f-stuff.LEVEL/40f)*(1f-stuff.quality/4f));
		if (levelChange < 1) levelChange = 1;

		int levelsGained = (int)Mathf.Ceil(levelChange/1.5f);
		
		float mystatvalue = 1.2f;
		if (stuff.quality == 1) mystatvalue = 1.4f;
		if (stuff.quality == 2) mystatvalue = 1.6f;
		
		string toShow = string.Empty;
		// Name colour depends on quality; any quality other than 0, 1 or 2 adds no colour tag.
		if (stuff.quality == 0) toShow = "[DEDEDE]";
		else if (stuff.quality == 1) toShow = "[4169E1]";
		else if (stuff.quality == 2) toShow = "[FFD700]";
		toShow += stuff.stuffName+"\r\n";
		// The level line appears only for family below 20 or from 31 to 199; family above 100 gets
		// the required-level label, the others the actual-level label.
		if ((stuff.family < 20) || (stuff.family > 30 && stuff.family <200)) {
			if (stuff.family > 100) toShow += "[FFD700]"+Localization.instance.Get("GAME_REQUIRED_LEVEL")+" ";
			else toShow += "[FFD700]"+Localization.instance.Get("GAME_ACTUAL_LEVEL")+" ";
			// The new level shows in [4169E1] when it does not exceed PlayerLevel, and in red
			// otherwise.
			if (stuff.LEVEL+levelsGained <= myCalc.PlayerLevel) toShow += "[4169E1]";
			else toShow += "[FF0000]";
			// The two ints add before joining the string, so LEVEL 20 with 3 levels gained prints
			// 23.
			toShow += stuff.LEVEL+levelsGained+"\r\n";
		}
		
		// The damage preview asks calculatrice for the min and max at LEVEL + levelsGained.
		if (stuff.DMGMin > 0) toShow += "[FFFFFF]"+Localization.instance.Get("GAME_DMG")+" [FFD700]"+myCalc.getWeaponMinDamage(stuff.LEVEL+levelsGained,stuff.quality,stuff.family)+"-"+myCalc.getWeaponMaxDamage(stuff.LEVEL+levelsGained,stuff.quality,stuff.family)+"\r\n";
		// Stats above 10 print in [FFD700] and stats from 1 to 10 in [4169E1]; zero or below are
		// left out. Each shows the current value plus the step changeStuff adds.
		if (stuff.STR > 10) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_STR")+" [FFD700]"+(stuff.STR+(int)Mathf.Ceil(levelsGained*mystatvalue))+"\r\n";
		else if (stuff.STR > 0) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_STR")+" [4169E1]"+(stuff.STR+(int)Mathf.Ceil(levelsGained*mystatvalue))+"\r\n";
		if (stuff.DEX > 10) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_DEX")+" [FFD700]"+(stuff.DEX+(int)Mathf.Ceil(levelsGained*mystatvalue))+"\r\n";
		else if (stuff.DEX > 0) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_DEX")+" [4169E1]"+(stuff.DEX+(int)Mathf.Ceil(levelsGained*mystatvalue))+"\r\n";
		if (stuff.INT > 10) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_INT")+" [FFD700]"+(stuff.INT+(int)Mathf.Ceil(levelsGained*mystatvalue))+"\r\n";
		else if (stuff.INT > 0) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_INT")+" [4169E1]"+(stuff.INT+(int)Mathf.Ceil(levelsGained*mystatvalue))+"\r\n";
		if (stuff.VIT > 10) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_VIT")+" [FFD700]"+(stuff.VIT+(int)Mathf.Ceil(levelsGained*mystatvalue))+"\r\n";
		else if (stuff.VIT > 0) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_VIT")+" [4169E1]"+(stuff.VIT+(int)Mathf.Ceil(levelsGained*mystatvalue))+"\r\n";
		if (stuff.ARMOR > 10) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_ARMOR")+" [FFD700]"+(stuff.ARMOR+(int)Mathf.Ceil(levelsGained*mystatvalue*1.2f))+"\r\n";
		else if (stuff.ARMOR > 0) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_ARMOR")+" [4169E1]"+(stuff.ARMOR+(int)Mathf.Ceil(levelsGained*mystatvalue*1.2f))+"\r\n";
		if (stuff.RESIST > 10) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_RESIST")+" [FFD700]"+(stuff.RESIST+(int)Mathf.Ceil(levelsGained*mystatvalue*1.2f))+"\r\n";
		else if (stuff.RESIST > 0) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_RESIST")+" [4169E1]"+(stuff.RESIST+(int)Mathf.Ceil(levelsGained*mystatvalue*1.2f))+"\r\n";
		if (stuff.HP > 10) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_HP")+" [FFD700]"+(stuff.HP+(int)Mathf.Ceil(levelsGained*mystatvalue*4))+"\r\n";
		else if (stuff.HP > 0) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_HP")+" [4169E1]"+(stuff.HP+(int)Mathf.Ceil(levelsGained*mystatvalue*4))+"\r\n";
		if (stuff.MP > 10) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_MP")+" [FFD700]"+(stuff.MP+(int)Mathf.Ceil(levelsGained*mystatvalue*4))+"\r\n";
		else if (stuff.MP > 0) toShow += "[FFFFFF]"+Localization.instance.Get("STATS_MP")+" [4169E1]"+(stuff.MP+(int)Mathf.Ceil(levelsGained*mystatvalue*4))+"\r\n";
		

		// The localized NEW_ITEM text goes before the built lines.
		GameObject.Find("UPGRADE_RESULT").GetComponent<UILabel>().text = Localization.instance.Get("NEW_ITEM")+toShow;
	}
	
}
