/*
 * Lets the player drag a spell button onto one of three slot boxes, BOXBG1 to BOXBG3, to equip it.
 * NGUI drives it: OnPress records the press and turns off the button's collider, OnDrag opens the
 * slots to hits on the first drag event, and releasing after a drag calls Drop. Drop checks the
 * slot and the spell, places a scaled copy of Button in the slot, and records the spell in the
 * hero's matching SPELL field and in attackSpell. It then returns the button to its start and
 * closes the slot colliders in every case.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class releaseSpell : MonoBehaviour
{
	public int spellNum = 0;
	public GameObject Button;

	private GameObject SpellSelector;
    private characterControl heroControl;
	
	private Vector3 initialPos;
	private Collider mycollider;

	private GameObject ACTIVE_SPELL_SELECTOR;
	private GameObject BOXBG1;
	private GameObject BOXBG2;
	private GameObject BOXBG3;
	private calculatrice myCalc;
	private UISprite spriteSpellSelector;
	
	private bool isDragged = false;
	private bool pressed = false;

	private UIWidget ThisSprite;
	private UIDragObject dragObject;

	void Start()
	{
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		heroControl = GameObject.Find("Hero").GetComponent<characterControl>();
		// Drop snaps the button back here after every release.
		initialPos = transform.localPosition;
		mycollider = collider;
		ACTIVE_SPELL_SELECTOR = GameObject.Find("ACTIVE_SPELL_SELECTOR");
		spriteSpellSelector = ACTIVE_SPELL_SELECTOR.GetComponent<UISprite>();
		BOXBG1 = GameObject.Find("BOXBG1");
		BOXBG2 = GameObject.Find("BOXBG2");
		BOXBG3 = GameObject.Find("BOXBG3");
		ThisSprite = gameObject.transform.Find("Background").gameObject.GetComponent<UIWidget>();
        // Depth 5 is the resting layer; it rises to 45 during a drag so the button draws above the
        // slots.
        ThisSprite.depth = 5;
		dragObject = gameObject.GetComponent<UIDragObject>();
    }

	//---------------- glisser -------------//

	void OnDrag()
	{
		// Runs only on the first drag event of a press; isDragged stays true until Drop clears it.
		if (!isDragged)
		{
			BOXBG1.collider.enabled = true;
			BOXBG2.collider.enabled = true;
			BOXBG3.collider.enabled = true;
			isDragged = true;
			if (dragObject.enabled)	
				ThisSprite.depth = 45;

		}
	}
	
	//---------------- quand on dépose la spell dans une case ou pas ---------//
	
	void Drop()
	{
		// The object under the pointer at release picks the target; a miss or an object without
		// DragDropContainer equips nothing.
		Collider col = UICamera.lastHit.collider;
		DragDropContainer container = col != null ? col.gameObject.GetComponent<DragDropContainer>() : null;
		ThisSprite.depth = 5;

        // A spell can only be equipped while its level in PlayerSpells is above zero.
        if (container != null && myCalc.PlayerSpells[spellNum] > 0) {
        
           	// A spell already held in any of the three slots is not equipped again.
           	if(col.gameObject.name == "BOXBG1" || col.gameObject.name == "BOXBG2" || col.gameObject.name == "BOXBG3")
			if (heroControl.SPELL1 != spellNum && heroControl.SPELL2 != spellNum && heroControl.SPELL3 != spellNum)
			{
				GameObject ButtonClone;
				ButtonClone = (GameObject)Instantiate(Button, new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z), Quaternion.Euler(0, 0, 0));
				ButtonClone.transform.parent = col.transform.parent;
				ButtonClone.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
				ButtonClone.transform.localRotation = col.transform.localRotation;
			
				if (col.gameObject.name == "BOXBG1")
				{
					ACTIVE_SPELL_SELECTOR.transform.localPosition =	col.gameObject.transform.localPosition;
					spriteSpellSelector.enabled = true;

					GameObject The_SPELLCAST1;
					The_SPELLCAST1 = GameObject.Find("SPELLCAST1");
					// The button already in this slot is destroyed by its name, so the slot keeps
					// one copy and the new clone can take that name.
					if (The_SPELLCAST1)
					{
						Destroy(The_SPELLCAST1);
					}
					ButtonClone.name ="SPELLCAST1" ;
					heroControl.attackSpell = spellNum;
					heroControl.SPELL1 = spellNum;			
				}
				else if (col.gameObject.name == "BOXBG2")
				{
					ACTIVE_SPELL_SELECTOR.transform.localPosition =	col.gameObject.transform.localPosition;
					spriteSpellSelector.enabled = true;

					GameObject The_SPELLCAST2;
					The_SPELLCAST2 = GameObject.Find("SPELLCAST2");
					if (The_SPELLCAST2)
					{
						Destroy(The_SPELLCAST2);
					}
					ButtonClone.name ="SPELLCAST2" ;
					heroControl.attackSpell = spellNum;
					heroControl.SPELL2 = spellNum;
				}
				else if (col.gameObject.name == "BOXBG3")
				{
					ACTIVE_SPELL_SELECTOR.transform.localPosition =	col.gameObject.transform.localPosition;
					spriteSpellSelector.enabled = true;

				
					GameObject The_SPELLCAST3;
					The_SPELLCAST3 = GameObject.Find("SPELLCAST3");
					if (The_SPELLCAST3)
					{
						Destroy(The_SPELLCAST3);
					}
					ButtonClone.name ="SPELLCAST3" ;
					heroControl.attackSpell = spellNum;
					heroControl.SPELL3 = spellNum;
				}
				//stop all actions
				heroControl.LastAction = 0;

			}
		}
		transform.localPosition = initialPos;
		mycollider.enabled = true;
		BOXBG1.collider.enabled = false;
		BOXBG2.collider.enabled = false;
		BOXBG3.collider.enabled = false;
		isDragged = false;
    }

	void OnPress(bool isDown)
	{
		if (isDown)
		{
			// The button's own collider stays off while held, so UICamera.lastHit can reach the
			// slot underneath.
			mycollider.enabled = false;
			pressed = true;
		}
		else if (pressed && isDragged)
		{
			pressed = false;
			Drop();
		}
		else if (pressed)
		{
			mycollider.enabled = true;
			pressed = false;
		}
	}
}
