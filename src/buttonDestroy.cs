/*
 * Asks for confirmation before destroying the selected item, then removes it from the inventory or
 * the stash. OnPress, on release, reads the selection from calculatrice (activeItem as a slot
 * index, activeItemFamily 1 for inventory or 2 for stash). It records which side panels are open,
 * builds a coloured item name and opens a confirm box, passing this gameObject. checkRetour then
 * receives the answer, reopens the windows and destroys the item only when the answer is 1. The
 * four bool fields carry panel state between the two calls.
 */
using UnityEngine; 
 
[AddComponentMenu("NGUI/Interaction/Button Activate")] 
public class buttonDestroy : MonoBehaviour 
{
	private calculatrice myCalc;
	private GameObject myGo;
	private bool merchantPos;
	private bool skillsPos;
	private bool stashPos;
	private bool statPos;
	
	void Start ()
	{
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
	}
  
	void OnPress (bool isDown)
	{
		if(!isDown)
		{
			// Both values must be positive, so index 0 or family 0 means no selection and the
			// press does nothing.
			if (myCalc.activeItem > 0 && myCalc.activeItemFamily > 0)
			{
				myCalc.staticPanel(false);
				// A panel counts as open when its x is above -500; x 0 gives true, x -1000 gives
				// false.
				if (myCalc.UIMerchant.transform.localPosition.x > -500f) merchantPos = true;
				else merchantPos = false;
				if (myCalc.UIStats.transform.localPosition.x > -500f) statPos = true;
				else statPos = false;
				if (myCalc.UISkills.transform.localPosition.x > -500f) skillsPos = true;
				else skillsPos = false;
				if (myCalc.UIStash.transform.localPosition.x > -500f) stashPos = true;
				else stashPos = false;
				

					
				itemStuff myItem;
				if (myCalc.activeItemFamily==1)
				{
					myItem = myCalc.Inventory[myCalc.activeItem].GetComponent<itemStuff>();
				}
				else
				{
					myItem = myCalc.Stash[myCalc.activeItem].GetComponent<itemStuff>();
				}
				string color;
				// Quality 1 and 2 get their own colour tags; any other quality gets the same tag
				// that closes the name in the message.
				if (myItem.quality == 1) color = "[4169E1]";
				else if (myItem.quality == 2) color = "[FFD700]";
				else color = "[FFFFFF]";
				string itemName = myItem.stuffName;
				// Line breaks become spaces and a single Replace pass halves runs of spaces, so
				// "a\r\nb" becomes "a b".
				itemName = itemName.Replace("\r\n"," ");
				itemName = itemName.Replace("\n"," ");
				itemName = itemName.Replace("  "," ");
				// Families 22 to 24 replace the stored name with a localized, tagged one.
				if (myItem.family==22) itemName = "[FFD700]" + Localization.instance.Get("ITEM_POTIONRESPEC");
				if (myItem.family==23) itemName = "[FFD700]" + Localization.instance.Get("ITEM_POTION_STUFF");
				if (myItem.family==24) itemName = "[FFD700]" + Localization.instance.Get("ITEM_POTION_HOMEWRAP");
				myCalc.showConfirmBox(1,2, gameObject, Localization.instance.Get("GAME_DROP_TITLE"), Localization.instance.Get("GAME_DROP_LABEL")+"\n"+color+itemName+"[FFFFFF] ?");
			}
		}
	}
	
	public void checkRetour(int retour)
	{
		// The windows are restored on any answer; the inventory is always reopened.
		myCalc.hideWindow("confirmbox");
		myCalc.showWindow("inventory");
		if (merchantPos) myCalc.showWindow("merchant");
		if (skillsPos) myCalc.showWindow("skills");
		if (stashPos) myCalc.showWindow("stash");
		if (statPos) myCalc.showWindow("statistics");

		// Any answer other than 1 only closes the box.
		if (retour == 1)
		{
			if (myCalc.activeItemFamily==1)//INVENTAIRE
			{
				myGo = myCalc.Inventory[myCalc.activeItem];
				Destroy(myGo);
				GameObject.Find("INVENTORY_ACTIVE").GetComponent<UISprite>().enabled = false;
				myCalc.refreshPanels();
				// The placeholder for the same slot index has its collider re-enabled, so the
				// emptied slot can be clicked again.
				myGo = GameObject.Find("INV_EMPTY_"+myCalc.activeItem);
				Collider myCollide = myGo.GetComponent<Collider>();
				myCollide.enabled = true;
				// Clearing the slot and resetting the selection to 0 makes later presses at the
				// selection check do nothing until a new item is selected.
				myCalc.Inventory[myCalc.activeItem] = null;
				myCalc.activeItem = 0;
				myCalc.activeItemFamily = 0;
				myCalc.unactivateDrop();
				myCalc.unactivateSell();
				myCalc.emptyInfos();
			}
			else if (myCalc.activeItemFamily==2)//STASH
			{
				// The stash branch mirrors the inventory one, using the STASH_ object names and
				// the Stash array.
				myGo = myCalc.Stash[myCalc.activeItem];
				Destroy(myGo);
				GameObject.Find("STASH_ACTIVE").GetComponent<UISprite>().enabled = false;
				myCalc.refreshPanels();
				myGo = GameObject.Find("STASH_EMPTY_"+myCalc.activeItem);
				Collider myCollide = myGo.GetComponent<Collider>();
				myCollide.enabled = true;
				myCalc.Stash[myCalc.activeItem] = null;
				myCalc.activeItem = 0;
				myCalc.activeItemFamily = 0;
			}
			// These run after either family's branch.
			myCalc.unactivateSell();
			myCalc.unactivateDrop();
		}
	}
}
