/*
 * Switches which speciality panel is shown when one of four buttons is pressed, then refreshes
 * that speciality's seven spell-level labels from a shared calculatrice component. OnPress moves
 * the four speciality panels to a hidden offset, brings the assigned Panel to the shown position,
 * and picks an init routine by the button's GameObject name. Each init routine caps stored spell
 * levels at the player level, writing the capped value back into PlayerSpells. It then enables
 * dragging only for spells at level 1 or higher. Start must run before any press, since it looks
 * up every scene object by name.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class changeSPEPanel : MonoBehaviour
{
	/// <summary>
	/// Hidden panels are parked at this offset. showPosition has the same x and z but sits at y 0.
	/// </summary>
	private Vector3 resetPosition = new Vector3(-500, 1000,0);
	private Vector3 showPosition = new Vector3(-500, 0, 0);
	public GameObject Panel;
	GameObject elementalistPanel, meleePanel, ritualistPanel, voidMagicPanel, SPECIALITY_ACTIVE, SPELL_ACTIVE, myGo;
	UILabel spellname;
	int currentLevel;
	calculatrice myCalc;
	
	Vector3 originalSpellLocation;
	
	void Awake()
	{
		// Captured in Awake, before any press can move SPELL_ACTIVE, so each OnPress can return it
		// to its scene position.
		originalSpellLocation = GameObject.Find("SPELL_ACTIVE").transform.localPosition;
	}
	
	void Start() { 
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		elementalistPanel = GameObject.Find("Panel_ELEMENTALIST");
		meleePanel = GameObject.Find("Panel_MELEE");
		ritualistPanel = GameObject.Find("Panel_RITUALIST");
		voidMagicPanel = GameObject.Find("Panel_VOIDMAGIC");
		SPECIALITY_ACTIVE = GameObject.Find("SPECIALITY_ACTIVE");
		SPELL_ACTIVE = GameObject.Find("SPELL_ACTIVE");
		spellname = GameObject.Find("SPELL_NAME").GetComponent<UILabel>();
	}
	
	void OnPress(bool isDown)
	{
		if (isDown){

			elementalistPanel.transform.localPosition = resetPosition;
			meleePanel.transform.localPosition = resetPosition;
			ritualistPanel.transform.localPosition = resetPosition;
			voidMagicPanel.transform.localPosition = resetPosition;
			Panel.transform.localPosition = showPosition;
			SPELL_ACTIVE.transform.localPosition = originalSpellLocation;
			// Moves the speciality highlight onto this button's own local position.
			SPECIALITY_ACTIVE.transform.localPosition = transform.localPosition;

			// Name comparisons are exact and case-sensitive. A button whose name matches none of
			// them switches panels without refreshing any labels.
			if (gameObject.name=="Button_melee"){
				initMelee();
			}
			else if (gameObject.name == "Button_Elementalist"){				
				initElem();
			}
			else if (gameObject.name == "Button_Ritualist"){								
				initRitual();
			}
			else if (gameObject.name == "Button_voidmagic"){								
				initVoid();
			}
		
		}
	}
	
	void initMelee(){
		// Spell 11 is the first slot of this group. Its info fills the name label, and
		// LookingSpell records it as the selected spell.
		spellname.text = myCalc.getSpellsInfo_melee(1, myCalc.PlayerSpells[11]);	
		myCalc.LookingSpell = 11;
		// Walks ids 11 to 17, and each label's parent carries the drag component. Example:
		// PlayerSpells[13] = 5 with PlayerLevel 3 becomes 3, the label shows "3", and dragging is
		// enabled.
		for (int i=11 ; i < 18 ; i++){
			myGo = GameObject.Find("level_spell_"+i);
			// The capped level is stored back, so raising PlayerLevel later does not bring the old
			// value back.
			if (myCalc.PlayerSpells[i] > myCalc.PlayerLevel )
			{
				myCalc.PlayerSpells[i] = myCalc.PlayerLevel;
			}
			currentLevel = myCalc.PlayerSpells[i];
			UILabel myLab = myGo.GetComponent<UILabel>();
			myLab.text = ""+currentLevel;
			myGo = myGo.transform.parent.gameObject;
			UIDragObject dragable = myGo.GetComponent<UIDragObject>();
			// Leaves slot 11's drag state untouched, unlike the other three routines, which also
			// toggle their first slot.
			if (i!=11){	
				if (currentLevel < 1){
					dragable.enabled=false;
				} else {
					dragable.enabled=true;
				}
			}
		}	
	}
	
	void initVoid(){
		spellname.text = myCalc.getSpellsInfo_magic(1, myCalc.PlayerSpells[21]);
		myCalc.LookingSpell = 21;
		// Same pattern over ids 21 to 27, including the first slot.
		for (int i=21 ; i < 28 ; i++){
			myGo = GameObject.Find("level_spell_"+i);
			if (myCalc.PlayerSpells[i] > myCalc.PlayerLevel )
			{
				myCalc.PlayerSpells[i] = myCalc.PlayerLevel;
			}
			currentLevel = myCalc.PlayerSpells[i];
			UILabel myLab = myGo.GetComponent<UILabel>();
			myLab.text = ""+currentLevel;
			myGo = myGo.transform.parent.gameObject;
			UIDragObject dragable = myGo.GetComponent<UIDragObject>();
			if (currentLevel < 1){
					dragable.enabled=false;
			} else {
					dragable.enabled=true;
			}
		}
	}
	
	void initRitual(){
		spellname.text = myCalc.getSpellsInfo_ritual(1, myCalc.PlayerSpells[31]);
		myCalc.LookingSpell = 31;
		// Same pattern over ids 31 to 37.
		for (int i=31 ; i < 38 ; i++){
			myGo = GameObject.Find("level_spell_"+i);
			if (myCalc.PlayerSpells[i] > myCalc.PlayerLevel )
			{
				myCalc.PlayerSpells[i] = myCalc.PlayerLevel;
			}
			currentLevel = myCalc.PlayerSpells[i];
			UILabel myLab = myGo.GetComponent<UILabel>();
			myLab.text = ""+currentLevel;
			myGo = myGo.transform.parent.gameObject;
			UIDragObject dragable = myGo.GetComponent<UIDragObject>();
			if (currentLevel < 1){
				dragable.enabled=false;
			} else {
				dragable.enabled=true;
			}
		}
	}
	
	void initElem(){
		spellname.text = myCalc.getSpellsInfo_elemental(1, myCalc.PlayerSpells[41]);
		myCalc.LookingSpell = 41;
		// Same pattern over ids 41 to 47.
		for (int i=41 ; i < 48 ; i++){
			myGo = GameObject.Find("level_spell_"+i);
			if (myCalc.PlayerSpells[i] > myCalc.PlayerLevel )
			{
				myCalc.PlayerSpells[i] = myCalc.PlayerLevel;
			}
			currentLevel = myCalc.PlayerSpells[i];
			UILabel myLab = myGo.GetComponent<UILabel>();
			myLab.text = ""+currentLevel;
			myGo = myGo.transform.parent.gameObject;
			UIDragObject dragable = myGo.GetComponent<UIDragObject>();
			if (currentLevel < 1){
				dragable.enabled=false;
			} else {
				dragable.enabled=true;
			}
		}
	}
}
