/*
 * Resets the spellbook view when the scene starts: it shows calculatrice's description of melee
 * slot 1 (spell 11) and puts SPELL_ACTIVE back where it was during Awake.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class initSpellbook : MonoBehaviour
{	
	private UILabel spellname;
	private calculatrice myCalc;
    private Vector3 originalSpellLocation;

    /// <summary>
    /// Awake runs before any Start, so this captures the marker's position before any Start method
    /// can move it.
    /// </summary>
    void Awake()
	{   originalSpellLocation = GameObject.Find("SPELL_ACTIVE").transform.localPosition;
	}
	
	// Use this for initialization
	void Start () {
		
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		spellname = GameObject.Find("SPELL_NAME").GetComponent<UILabel>();
		spellname.text = myCalc.getSpellsInfo_melee(1,myCalc.PlayerSpells[11]);//Init Melee

        GameObject.Find("SPELL_ACTIVE").transform.localPosition = originalSpellLocation;

    }
}
