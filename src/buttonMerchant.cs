/*
 * Drives the merchant's buy/sell button. A release opens a confirmation box for the selected item,
 * and checkRetour applies the answer. Both methods share the selection (activeItem,
 * activeItemFamily), the item lists, gold and windows held by the calculatrice found in Start.
 * Whether a press means buying or selling is decided by comparing ButtonSell's label text with the
 * localized MERCHANT_BUY and MERCHANT_SELL strings, so that label must be set before a press. In
 * startBuy, families 4 to 7 pick a merchant list and any other family reads the player's
 * Inventory.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Interaction/Button Activate")]
public class buttonMerchant : MonoBehaviour
{
	private calculatrice myCalc;
	private GameObject myGo;
	private itemStuff Item;
	/// <summary>
	/// Its text, not a flag, tells buy mode from sell mode in both startBuy and checkRetour.
	/// </summary>
	private UILabel ButtonSell;
	private UIButton ButtonSellButton;
	private characterControl hero;
	
	// Use this for initialization
	void Start ()
	{
		myCalc = GameObject.Find("Calculatrice").GetComponent<calculatrice>();
		hero = GameObject.Find("Hero").GetComponent<characterControl> ();
		ButtonSell = GameObject.Find("ButtonMerchant_label").GetComponent<UILabel>();
		ButtonSellButton = GameObject.Find("ButtonMerchant").GetComponent<UIButton>();
	}
	
	void OnPress(bool isDown)
	{
		// Acts on release only, and only with an item and a family selected. startBuy repeats
		// these checks because it is public and can be called directly.
		if (!isDown && myCalc.activeItem > 0 && myCalc.activeItemFamily > 0) {
			startBuy();
		}
	}
	
	public void startBuy()
	{
		if (myCalc.activeItemFamily == 0) {
			return;
		}
		if (myCalc.activeItem == 0) {
			return;
		}
		
		// Item looked up here only feeds the premium check below; the buy and sell branches look
		// the item up again.
		if (myCalc.activeItemFamily == 4) {
			myGo = myCalc.Merchant_weapons[myCalc.activeItem];
		} else if (myCalc.activeItemFamily == 5) {
			myGo = myCalc.Merchant_Potions[myCalc.activeItem];
		} else if (myCalc.activeItemFamily == 6) {
			myGo = myCalc.Merchant_Magic[myCalc.activeItem];
		} else if (myCalc.activeItemFamily == 7) {
			myGo = myCalc.Merchant_Random[myCalc.activeItem];
		} else {
			myGo = myCalc.Inventory[myCalc.activeItem];
		}
		Item = myGo.GetComponent<itemStuff>();
		// Every window is hidden before one of the boxes below is shown.
		myCalc.hideWindow("all");
		
		// In buy mode, a merchant weapon of quality above 1 is refused with a close box unless the
		// SOUNDMODE preference equals 1.
		if (myCalc.activeItemFamily == 4 && ButtonSell.text == Localization.instance.Get ("MERCHANT_BUY") && Item.quality > 1 && PlayerPrefs.GetInt ("SOUNDMODE") != 1) {
			myCalc.showCloseBox(2,gameObject,Localization.instance.Get ("GAME_SORRY_TITLE"),Localization.instance.Get ("GAME_SORRY_PREMIUM"));
		} else {
			if (ButtonSell.text == Localization.instance.Get ("MERCHANT_BUY")) {
				// Families 4, 5 and 6 map to their own lists; any other family, 7 included, reads
				// Merchant_Random.
				if (myCalc.activeItemFamily == 4) {
					Item = myCalc.Merchant_weapons[myCalc.activeItem].GetComponent<itemStuff>();
				} else if (myCalc.activeItemFamily == 5) {
					Item = myCalc.Merchant_Potions[myCalc.activeItem].GetComponent<itemStuff>();
				} else if (myCalc.activeItemFamily == 6) {
					Item = myCalc.Merchant_Magic[myCalc.activeItem].GetComponent<itemStuff>();
				} else {
					Item = myCalc.Merchant_Random[myCalc.activeItem].GetComponent<itemStuff>();
				}
				
				// Families 500 to 511 start an in-app purchase by product id instead of opening a
				// confirm box. Families 505, 506 and 507 need more than 0, 1 and 3 free inventory
				// rooms. When that test fails, or the family matches no branch, nothing is bought
				// and no box appears after the windows were hidden.
				if (Item.family > 499) {
					// CASH INAPPS
					if (Item.family == 500) {
						AndroidPurchases.PurchaseItem( "premiumpackage" );
					} else if (Item.family == 501) {
						AndroidPurchases.PurchaseItem( "1000gold" );
					} else if (Item.family == 502) {
						AndroidPurchases.PurchaseItem( "10000gold" );
					} else if (Item.family == 503) {
						AndroidPurchases.PurchaseItem( "100000gold" );
					} else if (Item.family == 504) {
						AndroidPurchases.PurchaseItem( "respect" );
					} else if (Item.family == 505 && myCalc.GetInventoryNombreRoom() > 0) {
						AndroidPurchases.PurchaseItem( "gold_item1" );
					} else if (Item.family == 506 && myCalc.GetInventoryNombreRoom() > 1) {
						AndroidPurchases.PurchaseItem( "gold_item2" );
					} else if (Item.family == 507 && myCalc.GetInventoryNombreRoom() > 3) {
						AndroidPurchases.PurchaseItem( "gold_item3" );
					} else if (Item.family == 508) {
						AndroidPurchases.PurchaseItem( "gender0" );
					} else if (Item.family == 509) {
						AndroidPurchases.PurchaseItem( "gender1" );
					} else if (Item.family == 510) {
						AndroidPurchases.PurchaseItem( "gender2" );
					} else if (Item.family == 511) {
						AndroidPurchases.PurchaseItem( "gender3" );
					}
				} else {
					string monitemtext = "";
					// Families outside 20 to 30 show the item's own name in an NGUI colour tag
					// chosen by quality: 1 and 2 get their own tags, and every other value gets
					// the last one.
					if (Item.family < 20 || Item.family > 30) {
						string textcolor = "";
						if (Item.quality == 1) {
							textcolor = "[4169E1]";
						} else if (Item.quality == 2) {
							textcolor = "[FFD700]";
						} else {
							textcolor = "[FFFFFF]";
						}
						// Newlines in the name become spaces so it stays on one line of the box;
						// the quoted price is PRICE.
						monitemtext = Localization.instance.Get ("GAME_ITEM") + " \n" + textcolor + Item.stuffName.Replace("\n"," ") + "\n[FFFFFF]" + Localization.instance.Get ("GAME_PRICE") + "\n[4169E1]"+Item.PRICE;
					} else if (Item.family == 20) {
						monitemtext = Localization.instance.Get ("GAME_ITEM") + " \n[FFD700]" + Localization.instance.Get ("ITEM_POTIONHP") + "\n[FFFFFF]" + Localization.instance.Get ("GAME_PRICE") + "\n[4169E1]"+Item.PRICE;
					} else if (Item.family == 21) {
						monitemtext = Localization.instance.Get ("GAME_ITEM") + " \n[FFD700]" + Localization.instance.Get ("ITEM_POTIONMP") + "\n[FFFFFF]" + Localization.instance.Get ("GAME_PRICE") + "\n[4169E1]"+Item.PRICE;
					} else if (Item.family == 22) {
						monitemtext = Localization.instance.Get ("GAME_ITEM") + " \n[FFD700]" + Localization.instance.Get ("ITEM_POTIONRESPEC") + "\n[FFFFFF]" + Localization.instance.Get ("GAME_PRICE") + "\n[4169E1]"+Item.PRICE;
					} else if (Item.family == 23) {
						monitemtext = Localization.instance.Get ("GAME_ITEM") + " \n[FFD700]" + Localization.instance.Get ("ITEM_POTION_STUFF") + "\n[FFFFFF]" + Localization.instance.Get ("GAME_PRICE") + "\n[4169E1]"+Item.PRICE;
					} else if (Item.family == 24) {
						monitemtext = Localization.instance.Get ("GAME_ITEM") + " \n[FFD700]" + Localization.instance.Get ("ITEM_POTION_HOMEWRAP") + "\n[FFFFFF]" + Localization.instance.Get ("GAME_PRICE") + "\n[4169E1]"+Item.PRICE;
					} else if (Item.family == 25) {
						monitemtext = Localization.instance.Get ("GAME_ITEM") + " \n[FFD700]" + Localization.instance.Get ("ITEM_POTION_HP5") + "\n[FFFFFF]" + Localization.instance.Get ("GAME_PRICE") + "\n[4169E1]"+Item.PRICE;
					} else if (Item.family == 26) {
						monitemtext = Localization.instance.Get ("GAME_ITEM") + " \n[FFD700]" + Localization.instance.Get ("ITEM_POTION_MP5") + "\n[FFFFFF]" + Localization.instance.Get ("GAME_PRICE") + "\n[4169E1]"+Item.PRICE;
					}
					myCalc.showConfirmBox(1,2,gameObject,Localization.instance.Get ("GAME_BUY_TITLE"),monitemtext);
				}
			} else {
				// Selling always takes the item from Inventory and quotes sellPrice, not PRICE.
				Item = myCalc.Inventory[myCalc.activeItem].GetComponent<itemStuff>();
				string textcolor = "";
				if (Item.quality == 1) {
					textcolor = "[4169E1]";
				} else if (Item.quality == 2) {
					textcolor = "[FFD700]";
				} else {
					textcolor = "[FFFFFF]";
				}
				// The name loses CRLF and LF breaks, and the doubled spaces this can leave
				// collapse to one.
				myCalc.showConfirmBox(1,2,gameObject,Localization.instance.Get ("GAME_SELL_TITLE"),Localization.instance.Get ("GAME_ITEM") + " \n" + textcolor + Item.stuffName.Replace("\r\n"," ").Replace("\n"," ").Replace("  "," ") +  "\n[FFFFFF]" + Localization.instance.Get ("GAME_PRICE") + "\n[4169E1]"+Item.sellPrice);
			}
		}
	}
	
	/// <summary>
	/// retour 3 returns to the main window and sets the hero state to 0; any other value reopens
	/// the merchant window. Only retour 1 completes a purchase or sale. Every path ends by clearing
	/// the selection and disabling the sell button.
	/// </summary>
	public void checkRetour(int retour)
	{
		if (retour == 3) {
			myCalc.hideWindow("all");
			myCalc.showWindow("main");
			GameObject.Find("Hero").GetComponent<characterControl>().currentState = 0;
		} else {
			myCalc.showWindow("merchant");
		}
		myCalc.hideWindow("confirmbox");
		// In buy mode, the merchant highlight and detail text are cleared whatever the answer was.
		if (ButtonSell.text == Localization.instance.Get ("MERCHANT_BUY")) {
			GameObject.Find("MERCHANT_ACTIVE").GetComponent<UISprite>().enabled = false;
			GameObject.Find("merchantDetail").GetComponent<UILabel>().text = "";
			if (retour == 1) {
				int i;
				int invPos = 0;
				// Finds the first free slot from 1 to 18. Because invPos 0 means no room, slot 0
				// is never filled here. Example: slots 1 to 4 taken and 5 empty gives invPos 5.
				for (i = 1; i < 19; i ++){
					if (myCalc.Inventory[i] == null) {
						invPos = i;
						break;
					}
				}
				
				if (invPos > 0) {
					// YES OUR INVENTORY IS NOT FULL
					
					if (myCalc.activeItemFamily == 4) {
						myGo = myCalc.Merchant_weapons[myCalc.activeItem];
					} else if (myCalc.activeItemFamily == 5) {
						myGo = myCalc.Merchant_Potions[myCalc.activeItem];
					} else if (myCalc.activeItemFamily == 6) {
						myGo = myCalc.Merchant_Magic[myCalc.activeItem];
					} else if (myCalc.activeItemFamily == 7) {
						myGo = myCalc.Merchant_Random[myCalc.activeItem];
					}
					Item = myGo.GetComponent<itemStuff>();
					
					// Deducted before the family branches, so it applies whichever branch runs.
					myCalc.PlayerGold = myCalc.PlayerGold - Item.PRICE;
					
					// Families below 13 (weapons and armours) and 101 to 499 move into the free slot. The
					// slot's empty placeholder loses its collider while occupied. A sale turns it back on.
					if (Item.family < 13 || (Item.family > 100 && Item.family < 500)) {
						Item.merchantPosition = 0;
						Item.invPosition = invPos;
						myCalc.Inventory[invPos] = myGo;
						removeFromStock();
						
						// Init runs only after merchantPosition and invPosition are updated.
						Item.Init();
						
						// Dragging is turned on once the item belongs to the inventory.
						myGo.GetComponent<UIDragObject>().enabled = true;
						GameObject.Find("INV_EMPTY_" + invPos).GetComponent<Collider>().enabled = false;
						
						myCalc.unactivateSell();
						myCalc.emptyInfos();
						GameObject.Find("MERCHANT_ACTIVE").GetComponent<UISprite>().enabled = false;

					} else if (Item.family == 20) {
						// HP potions are counted, not placed in a slot. The sell button turns off
						// when the remaining gold can't pay for another or the count passes 19.
						// Example: 19 becomes 20, so it turns off.
						myCalc.PotionHP ++;
						if (myCalc.PlayerGold < Item.PRICE) {
							myCalc.unactivateSell();
						}
						if (myCalc.PotionHP > 19) {
							myCalc.unactivateSell();
						}
					} else if (Item.family == 21) {
						myCalc.PotionMP ++;
						if (myCalc.PlayerGold < Item.PRICE) {
							myCalc.unactivateSell();
						}
						if (myCalc.PotionMP > 19) {
							myCalc.unactivateSell();
						}
					} else if (Item.family > 21 && Item.family < 25) {
						Item.merchantPosition = 0;
						Item.invPosition = invPos;
						myCalc.Inventory[invPos] = myGo;
						removeFromStock();
						
						Item.Init();
						
						myGo.GetComponent<UIDragObject>().enabled = true;
						GameObject.Find("INV_EMPTY_" + invPos).GetComponent<Collider>().enabled = false;
						
						myCalc.unactivateSell();
						myCalc.emptyInfos();
						GameObject.Find("MERCHANT_ACTIVE").GetComponent<UISprite>().enabled = false;
					} else if (Item.family == 25) {
						// Adds five at once. Example: 15 becomes 20, which is past 19, so the sell
						// button turns off.
						myCalc.PotionHP = myCalc.PotionHP + 5;
						if (myCalc.PlayerGold < Item.PRICE) {
							myCalc.unactivateSell();
						}
						if (myCalc.PotionHP > 19) {
							myCalc.unactivateSell();
						}
					} else if (Item.family == 26) {
						myCalc.PotionMP = myCalc.PotionMP + 5;
						if (myCalc.PlayerGold < Item.PRICE) {
							myCalc.unactivateSell();
						}
						if (myCalc.PotionMP > 19) {
							myCalc.unactivateSell();
						}
					}
				} else {
					print ("no room");
				}
				// Runs even when there was no room, so the panels refresh and the sound plays
				// either way.
				myCalc.staticPanel(false);
				myCalc.refreshPanels();
				hero.PlaySound(44);
			}
		} else if (ButtonSell.text == Localization.instance.Get ("MERCHANT_SELL")) {
			// In sell mode, the inventory highlight and detail text are cleared whatever the
			// answer was.
			GameObject.Find("INVENTORY_ACTIVE").GetComponent<UISprite>().enabled = false;
			GameObject.Find("inventaireDetail").GetComponent<UILabel>().text = "";
			if (retour == 1) {
				myGo = myCalc.Inventory[myCalc.activeItem];
				
				Item = myGo.GetComponent<itemStuff>();
				// The sale price goes to both current and total gold, and maxGold keeps the
				// highest balance seen.
				myCalc.PlayerGold += Item.sellPrice;
				myCalc.totalGold += Item.sellPrice;
				if (myCalc.PlayerGold > myCalc.maxGold) {
					myCalc.maxGold = myCalc.PlayerGold;
				}
				
				// The item is destroyed, its slot's empty placeholder regains its collider, and
				// the slot is set to null so the free-slot scan finds it again.
				Destroy(myGo);
				
				GameObject.Find("INVENTORY_ACTIVE").GetComponent<UISprite>().enabled = false;
				ButtonSellButton.isEnabled = false;
				
				myGo = GameObject.Find("INV_EMPTY_" + myCalc.activeItem);
				Collider myEmptyCollider = myGo.GetComponent<Collider>();
				myEmptyCollider.enabled = true;
				
				myCalc.Inventory[myCalc.activeItem] = null;
				
				// Also cleared again at the end of the method.
				myCalc.activeItem = 0;
				myCalc.activeItemFamily = 0;
				myCalc.unactivateDrop();
				
				hero.PlaySound (44);
				myCalc.staticPanel(false);
				myCalc.refreshPanels();
			}
		}
		// Runs for every answer, cancels included.
		myCalc.activeItemFamily = 0;
		myCalc.activeItem = 0;
		myCalc.unactivateSell();
	}
	
	/// <summary>
	/// An item moved into the inventory leaves the merchant list it was bought from
	/// (activeItemFamily 4 to 7). Counted potions never move, so they stay on sale.
	/// </summary>
	void removeFromStock()
	{
		if (myCalc.activeItemFamily == 4) {
			myCalc.Merchant_weapons[myCalc.activeItem] = null;
		} else if (myCalc.activeItemFamily == 5) {
			myCalc.Merchant_Potions[myCalc.activeItem] = null;
		} else if (myCalc.activeItemFamily == 6) {
			myCalc.Merchant_Magic[myCalc.activeItem] = null;
		} else if (myCalc.activeItemFamily == 7) {
			myCalc.Merchant_Random[myCalc.activeItem] = null;
		}
	}
	
}
