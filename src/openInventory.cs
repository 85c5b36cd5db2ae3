/*
 * Opens a game window when pressed, chosen by the target object's name. Each press hides the main
 * window and the minimap, shows the matching window, sets the hero's state to this button's state
 * and sets Time.timeScale to 0. Quest flags come from per-character PlayerPrefs keys, and
 * initSpells fills the skills window from calculatrice's level, learnt count and spell levels.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class openInventory : MonoBehaviour
{
	public GameObject target;
	public int state;
		
	private characterControl heroControl;
	private calculatrice myCalc;
	private GameObject myGo;
	private int currentLevel;
	private KGFMapSystem minimap;

    public int position = 569; //default 569

    void Start ()
	{   minimap = GameObject.Find("KGFMapSystem").GetComponent<KGFMapSystem>();
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		heroControl = GameObject.Find("Hero").GetComponent<characterControl>();
       
	}

	/// <summary>
	/// Only press-down acts, so releasing the button does not run the setup a second time.
	/// </summary>
	void OnPress (bool isDown)
	{
	if (isDown){
            myCalc.hideWindow("main");
            minimap.SetMinimapEnabled(false);

            // Moves the quest panel into view and hides each quest marker whose saved flag is 0
            // for the loaded character slot; with LOADCHAR 2 the first key read is SAVE2_37.
            if (target.name == "UIQuest"){
				target.transform.localPosition = new Vector3(750,6.3f,0);
				if (PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") +"_37") == 0){
					GameObject.Find("QUEST1ON").GetComponent<UISprite>().enabled = false;
				}
				if (PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") +"_38") == 0){
					GameObject.Find("QUEST2ON").GetComponent<UISprite>().enabled = false;
				}
				if (PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") +"_39") == 0){
					GameObject.Find("QUEST3ON").GetComponent<UISprite>().enabled = false;
				}
				if (PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") +"_40") == 0){
					GameObject.Find("QUEST4ON").GetComponent<UISprite>().enabled = false;
				}
				myCalc.showWindow("quest");
			}
			
			// Hides the HP and MP bars while the skills window is shown, then fills the window
			// through initSpells.
			if (target.name == "UISkills"){
                GameObject.Find("HP_Base").GetComponent<UISprite>().enabled = false;
				GameObject.Find("HP_Current").GetComponent<UISprite>().enabled = false;
				GameObject.Find("MP_Base").GetComponent<UISprite>().enabled = false;
				GameObject.Find("MP_Current").GetComponent<UISprite>().enabled = false;
				myCalc.showWindow("skills");
				initSpells();
			}
			
			if (target.name == "UIInventory"){
				myCalc.showWindow("inventory");
			}

            if (target.name == "UIMerchant"){
                myCalc.showWindow("merchant");
            }

            if (target.name == "UIStats"){
				myCalc.showWindow("statistics");
			}
            
			// These two lines run for every target name, including names that match none of the
			// branches above. Update still runs at timeScale 0, so highlightrewards' fixed step
			// keeps counting.
			heroControl.currentState = state;
			Time.timeScale = 0;
		}
	}
	
	
	/// <summary>
	/// Refreshes the skills window: the learnable count, each icon's level label and drag state,
	/// and the description of the spell being viewed.
	/// </summary>
	void initSpells(){
		
		UILabel spellLeanarble = GameObject.Find("SpellsLeanarble").GetComponent<UILabel>();
		spellLeanarble.text = Localization.instance.Get("GAME_LEARNABLESPELLS") + " ";
		
		// Two spells per player level, minus those already learnt: level 5 with 7 learnt gives 3.
		// The result can go negative.
		int leanarble = (myCalc.PlayerLevel*2) - myCalc.PlayerSpellsLearnt;
		
		if (leanarble > 0){
			// The left operand is already a string, so each char is appended as text rather than
			// added as a number. A positive count and zero get different bracketed codes.
			spellLeanarble.text = spellLeanarble.text + '[' + 'F' + 'F' + 'D' + '7' + '0' + '0' + ']' + leanarble;
		}else{
			spellLeanarble.text = spellLeanarble.text + '[' + '4' + '1' + '6' + '9' + 'E' + '1' + ']' + '0';
		}
		
		
		// Ids 11 to 17 are the melee icons. Each level_spell_ label shows its level, and the
		// parent's UIDragObject is enabled only at level 1 or more. Slot 11 is skipped, so it
		// keeps the drag state it already has.
		for (int i = 11; i < 18; i++) { //Init Melee Spells Icons
			myGo = GameObject.Find("level_spell_" + i );
			currentLevel = myCalc.PlayerSpells[i];
			UILabel spellLevelLabel = myGo.GetComponent<UILabel>();
			spellLevelLabel.text = ""  + currentLevel;
			myGo = myGo.transform.parent.gameObject;
			UIDragObject dragable = myGo.GetComponent<UIDragObject>();
			if (i != 11){
				if (currentLevel < 1){
					dragable.enabled = false;
				}else{
					dragable.enabled = true;
				}
			}			
		}
		
		// Same as the melee loop for ids 21 to 27, with no slot exempt.
		for (int i = 21; i < 28; i++) { //Init Magic Spells Icons
			myGo = GameObject.Find("level_spell_" + i );
			currentLevel = myCalc.PlayerSpells[i];
			UILabel spellLevelLabel = myGo.GetComponent<UILabel>();
			spellLevelLabel.text = ""  + currentLevel;
			myGo = myGo.transform.parent.gameObject;
			UIDragObject dragable = myGo.GetComponent<UIDragObject>();
			
			if (currentLevel < 1){
				dragable.enabled = false;
			}else{
				dragable.enabled = true;
			}		
		}
		for (int i = 31; i < 38; i++) { //Init Ritual Spells Icons
			myGo = GameObject.Find("level_spell_" + i );
			currentLevel = myCalc.PlayerSpells[i];
			UILabel spellLevelLabel = myGo.GetComponent<UILabel>();
			spellLevelLabel.text = ""  + currentLevel;
			myGo = myGo.transform.parent.gameObject;
			UIDragObject dragable = myGo.GetComponent<UIDragObject>();
			
			if (currentLevel < 1){
				dragable.enabled = false;
			}else{
				dragable.enabled = true;
			}			
		}
		
		for (int i = 41; i < 48; i++) { //Init Elemental Spells Icons
			myGo = GameObject.Find("level_spell_" + i );
			currentLevel = myCalc.PlayerSpells[i];
			UILabel spellLevelLabel = myGo.GetComponent<UILabel>();
			spellLevelLabel.text = ""  + currentLevel;
			myGo = myGo.transform.parent.gameObject;
			UIDragObject dragable = myGo.GetComponent<UIDragObject>();
			if (currentLevel < 1){
				dragable.enabled = false;
			}else{
				dragable.enabled = true;
			}
		}
		
		UILabel spellname = GameObject.Find("SPELL_NAME").GetComponent<UILabel>(); //Init Active Spell

		// A LookingSpell of 0 falls back to 11, the melee spell initSpellbook shows. The id then
		// picks the school the same way lookSpell does.
		if (myCalc.LookingSpell == 0){myCalc.LookingSpell = 11;}
		if (myCalc.LookingSpell < 20){
			spellname.text = myCalc.getSpellsInfo_melee(myCalc.LookingSpell - 10 ,myCalc.PlayerSpells[myCalc.LookingSpell]);
		}else if (myCalc.LookingSpell < 30){
			spellname.text = myCalc.getSpellsInfo_magic(myCalc.LookingSpell - 20 ,myCalc.PlayerSpells[myCalc.LookingSpell]);
		}else if (myCalc.LookingSpell < 40){
			spellname.text = myCalc.getSpellsInfo_ritual(myCalc.LookingSpell - 30 ,myCalc.PlayerSpells[myCalc.LookingSpell]);
		}else if (myCalc.LookingSpell < 50){
			spellname.text = myCalc.getSpellsInfo_elemental(myCalc.LookingSpell - 40 ,myCalc.PlayerSpells[myCalc.LookingSpell]);
		}
	}
	
}
