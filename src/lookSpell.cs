/*
 * A pressed spell icon moves the SPELL_ACTIVE marker just up and left of itself, stores its id in
 * calculatrice.LookingSpell, and writes that spell's description into SPELL_NAME.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class lookSpell : MonoBehaviour
{	
	public int spell;
	private GameObject myGO;	
	private UILabel spellname;
	private calculatrice myCalc;
	private Transform myTransform;

	// Use this for initialization
	void Start () {
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		spellname = GameObject.Find("SPELL_NAME").GetComponent<UILabel>();
		myTransform = transform;
	}
	
	void OnPress (bool isDown)
	{
	if (isDown){
			GameObject.Find("SPELL_ACTIVE").transform.localPosition= new Vector3( myTransform.localPosition.x - 0.005f, myTransform.localPosition.y + 0.005f,0f);
			myCalc.LookingSpell = spell;
			// The tens digit picks the school and the units digit the slot, so spell 23 calls
			// getSpellsInfo_magic(3, PlayerSpells[23]). Ids of 50 or more update only the marker
			// and LookingSpell.
			if (spell < 20){
				spellname.text = myCalc.getSpellsInfo_melee(spell - 10 ,myCalc.PlayerSpells[spell]);
			}else if (spell < 30){
				spellname.text = myCalc.getSpellsInfo_magic(spell - 20 ,myCalc.PlayerSpells[spell]);
			}else if (spell < 40){
				spellname.text = myCalc.getSpellsInfo_ritual(spell - 30 ,myCalc.PlayerSpells[spell]);
			}else if (spell < 50){
				spellname.text = myCalc.getSpellsInfo_elemental(spell - 40 ,myCalc.PlayerSpells[spell]);
			}
			
		}
	}
}
