// An item (on the item prefab `dummy`): its fields, Init() that puts it in its slot, and its selection on press.
using UnityEngine;

public class itemStuff : MonoBehaviour {
	
	public int LEVEL ;
	public int family ;
	public int type ;
	public int quality ;
	public int stuffEquipable ;
	
	public int DMGMin ;
	public int DMGMax ;
	public int STR ;
	public int DEX ;
	public int INT ;
	public int VIT ;
	public int RESIST ;
	public int HP ;
	public int MP ;
	public int ARMOR ;
	
	public int PRICE ;
	public int sellPrice ;
	
	public string stuffName ;
	public GameObject Visual ;
	
	// emplacements, 0 = aucun
	public int invPosition ;
	public int stashPosition ;
	public int merchantPosition ;
	public int stuffPosition ;
	
	calculatrice myCalc ;
	
	/// <summary>
	/// The merchant list of the item, as activeItemFamily counts them: 4 weapons and armours, 5
	/// potions, 6 scrolls, 7 the rest.
	/// </summary>
	public int merchantList () {
		if(family < 13) return 4 ;
		if(family < 100) return 5 ;
		if(family < 200) return 6 ;
		return 7 ;
	}
	
	/// <summary>
	/// Puts the item under its window at its slot and registers it in the matching calculatrice
	/// array: merchant list (merchantPosition), equipment (stuffPosition), stash (stashPosition),
	/// else inventory (invPosition). The slot's empty placeholder loses its collider.
	/// </summary>
	public void Init () {
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>() ;
		
		GameObject window ;
		string slotName ;
		
		if(merchantPosition > 0){
			window = myCalc.UIMerchant ;
			if(merchantList() == 4){
				myCalc.Merchant_weapons[merchantPosition] = gameObject ;
				slotName = "MERCHANT_WEAPONS_" ;
			}
			else if(merchantList() == 5){
				myCalc.Merchant_Potions[merchantPosition] = gameObject ;
				slotName = "MERCHANT_POTIONS_" ;
			}
			else if(merchantList() == 6){
				myCalc.Merchant_Magic[merchantPosition] = gameObject ;
				slotName = "MERCHANT_MAGIC_" ;
			}
			else{
				myCalc.Merchant_Random[merchantPosition] = gameObject ;
				slotName = "MERCHANT_RANDOM_" ;
			}
			slotName += merchantPosition ;
		}
		else if(stuffPosition > 0){
			window = myCalc.UIInventory ;
			myCalc.Stuff[stuffPosition] = gameObject ;
			slotName = "STUFF_EMPTY_" + stuffPosition ;
		}
		else if(stashPosition > 0){
			window = myCalc.UIStash ;
			myCalc.Stash[stashPosition] = gameObject ;
			slotName = "STASH_EMPTY_" + stashPosition ;
		}
		else{
			window = myCalc.UIInventory ;
			myCalc.Inventory[invPosition] = gameObject ;
			slotName = "INV_EMPTY_" + invPosition ;
		}
		
		GameObject slot = GameObject.Find(slotName) ;
		transform.parent = window.transform ;
		transform.position = slot.transform.position ;
		slot.GetComponent<Collider>().enabled = false ;
	}
	
	/// <summary>
	/// On release the item becomes the selection: activeItem/activeItemFamily (1 inventory, 2
	/// stash, 4..7 merchant lists, 0 for equipped items), its details, its ACTIVE marker and the
	/// buy/sell and drop buttons. With the upgrade window open, the item is also handed to
	/// the upgrade at its minimum price.
	/// </summary>
	void OnPress (bool isDown) {
		if(isDown) return ;
		
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>() ;
		myCalc.staticPanel(false) ;
		
		showMarker("INVENTORY_ACTIVE",false) ;
		showMarker("STASH_ACTIVE",false) ;
		showMarker("MERCHANT_ACTIVE",false) ;
		
		if(merchantPosition > 0){
			myCalc.activeItem = merchantPosition ;
			myCalc.activeItemFamily = merchantList() ;
			showMarker("MERCHANT_ACTIVE",true) ;
			myCalc.afficheInfos(this,1) ;
			myCalc.unactivateDrop() ;
			if(PRICE <= myCalc.PlayerGold)
				myCalc.activateSell(Localization.instance.Get("MERCHANT_BUY")) ;
			else
				myCalc.unactivateSell() ;
			return ;
		}
		
		if(stuffPosition > 0){
			myCalc.activeItem = 0 ;
			myCalc.activeItemFamily = 0 ;
			showMarker("INVENTORY_ACTIVE",true) ;
			myCalc.unactivateDrop() ;
			myCalc.unactivateSell() ;
		}
		else if(stashPosition > 0){
			myCalc.activeItem = stashPosition ;
			myCalc.activeItemFamily = 2 ;
			showMarker("STASH_ACTIVE",true) ;
			myCalc.activateDrop() ;
			myCalc.unactivateSell() ;
		}
		else{
			myCalc.activeItem = invPosition ;
			myCalc.activeItemFamily = 1 ;
			showMarker("INVENTORY_ACTIVE",true) ;
			myCalc.activateDrop() ;
			// selling only while the merchant window is open
			if(myCalc.UIMerchant.transform.localPosition.x > -500f)
				myCalc.activateSell(Localization.instance.Get("MERCHANT_SELL")) ;
			else
				myCalc.unactivateSell() ;
		}
		myCalc.afficheInfos(this,0) ;
		
		// upgrade window open: the item goes to the upgrade at its minimum price
		if(myCalc.UIUpgrade.transform.localPosition.x > -500f)
			GameObject.Find("ButtonEnchant").GetComponent<acceptEnchant>().tryToEnchant(gameObject,(int)Mathf.Ceil(LEVEL/3f)) ;
	}
	
	// A marker missing from the scene (the merchant and stash windows are emptied outside town)
	// is ignored.
	void showMarker (string marker, bool show) {
		GameObject myGo = GameObject.Find(marker) ;
		if(myGo){
			myGo.GetComponent<UISprite>().enabled = show ;
			if(show) myGo.transform.position = transform.position ;
		}
	}
}
