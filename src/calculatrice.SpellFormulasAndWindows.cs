/*
 * Holds part of the main game controller: the loading screen, the mana and damage formulas for two
 * families of numbered spells, item-pack and respec rewards, and the NGUI window manager. The
 * spell formulas all build on two private curves, manabase and hpbase. Windows are shown and
 * hidden by moving their panels on or off screen rather than by deactivating them. hideWindow and
 * showWindow both call staticPanel(false) first, and showWindow refreshes the panels before it
 * hands the placement to a per-platform method. The confirm and close boxes reuse one panel, so
 * every caller fills its labels and buttons and then calls hideWindow("all") before showWindow.
 */
using UnityEngine;
using System;
using System.Collections;

public partial class calculatrice : MonoBehaviour
{
	/// <summary>
	/// Moves the Loader panel to the origin and writes a random tip, picked from keys LOADER_TIPS_1
	/// to LOADER_TIPS_20 because the integer Random.Range excludes its upper bound. The level picks
	/// a header in NGUI colour markup: a positive level shows the entering text plus the level
	/// number, zero shows the town text, and a negative level shows the tip alone.
	/// </summary>
	public void showLoader(int level)
	{
		GameObject.Find("Loader").transform.localPosition = new Vector3(0, 0, 0);
		UILabel msgLabel = GameObject.Find("loaderTips").GetComponent<UILabel>();

		if(level>0)
			msgLabel.text = "[FFD700]"+Localization.instance.Get("GAME_ENTERING")+" [4169E1]"+level+"[FFFFFF]\r\n\r\n"+Localization.instance.Get("LOADER_TIPS_"+UnityEngine.Random.Range(1,21));
		else if(level==0)
			msgLabel.text = "[FFD700]"+Localization.instance.Get("GAME_ENTERINGTOWN")+"[FFFFFF]\r\n\r\n"+Localization.instance.Get("LOADER_TIPS_"+UnityEngine.Random.Range(1,21));
		else
			msgLabel.text = ""+Localization.instance.Get("LOADER_TIPS_"+UnityEngine.Random.Range(1,21));
	}

	/// <summary>
	/// Same as showLoader with a negative level: the panel at the origin and a random tip with no
	/// header.
	/// </summary>
	public void showLoader()
	{
		GameObject.Find("Loader").transform.localPosition = new Vector3(0, 0, 0);
		UILabel msgLabel = GameObject.Find("loaderTips").GetComponent<UILabel>();
		msgLabel.text = ""+Localization.instance.Get("LOADER_TIPS_"+UnityEngine.Random.Range(1,21));
	}
	/// <summary>
	/// Linear mana curve of 4 per level above 1, for example level 1 gives 5 and level 10 gives 5 +
	/// 9 * 4 = 41.
	/// </summary>
	private int manabase(int level)
	{
		return 5 + (level - 1) * 4;
	}
	
	/// <summary>
	/// Health curve of 26.25 per level, rounded up, for example level 10 gives ceil(262.5) = 263;
	/// the damage formulas divide it to get their ranges.
	/// </summary>
	private int hpbase(int level)
	{
		return (int)Mathf.Ceil(level * 8.75f * 3);
	}
	
	/// <summary>
	/// For example level 10 gives ceil(41 * 0.4 + 9 * 2.0) = ceil(34.4) = 35.
	/// </summary>
	public int sort21_mp(int level)
	{
		return (int)Mathf.Ceil(manabase(level) * 0.4f + (level - 1) * 2.0f);
	}
	
	/// <summary>
	/// Mode 1 returns the minimum, mode 2 the maximum, and any other mode a random roll between
	/// them. At level 10, dmin = ceil(131.5 * 1.5) = 198 and dmax = ceil(150.29 * 1.5) = 226.
	/// </summary>
	public int sort21_damages(int level, int mode)
	{
		int dmin = (int)Mathf.Ceil((hpbase(level) / 2f) * 1.5f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 1.75f) * 1.5f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		// The integer Random.Range excludes its upper bound, so dmax + 1 lets the roll reach dmax,
		// for example 198 to 226 inclusive; Mathf.Ceil on an int leaves it unchanged.
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}
	
	/// <summary>
	/// Each later spell adds a fixed offset to the level before using the curves: 1, 2, 4, 5, 6 and
	/// 7 for spells 22 to 27, with the same offsets for 42 to 47. At level 1 this gives manabase(2)
	/// = 9 and ceil((3.6 + 1.2) * 1.4) = 7.
	/// </summary>
	public int sort22_mp(int level)
	{
		level++;
		return (int)Mathf.Ceil((manabase(level) * 0.4f + (level - 1) * 1.2f) * 1.4f);
	}
	
	public int sort22_damages(int level, int mode)
	{
		level++;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 2f) * 1.5f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 1.75f) * 1.5f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}
	
	public int sort23_mp(int level)
	{
		level += 2;
		return (int)Mathf.Ceil((manabase(level) * 0.4f + (level - 1) * 1.2f) * 1.3f);
	}
	
	public int sort23_damages(int level, int mode)
	{
		level += 2;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 2f) * 0.95f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 1.75f) * 0.95f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}

	public int sort24_mp(int level)
	{
		level += 4;
		return (int)Mathf.Ceil(manabase(level) * 0.4f + (level - 1) * 2.4f);
	}
	
	public int sort24_damages(int level, int mode)
	{
		level += 4;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 2f) * 1.1f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 1.75f) * 1.1f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}
	
	public int sort25_mp(int level)
	{
		level += 5;
		return (int)Mathf.Ceil((manabase(level) * 0.4f + (level - 1) * 1.2f) * 1.8f);
	}
	
	/// <summary>
	/// Here the minimum and maximum take different multipliers, 0.90 and 1.2, so the range is wider
	/// than for the spells that scale both ends equally.
	/// </summary>
	public int sort25_damages(int level, int mode)
	{
		level += 5;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 2f) * 0.90f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 1.75f) * 1.2f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}

	/// <summary>
	/// Costs 15 mana per offset level, for example level 1 becomes 7: ceil(29 * 0.4 + 6 * 15) =
	/// ceil(101.6) = 102.
	/// </summary>
	public int sort26_mp(int level)
	{
		level += 6;
		return (int)Mathf.Ceil(manabase(level) * 0.4f + (level - 1) * 15);
	}
	
	/// <summary>
	/// Level 1 becomes 7, hpbase(7) = 184, so dmin = 92 * 5 = 460 and dmax = ceil(105.14 * 5.5) =
	/// 579.
	/// </summary>
	public int sort26_damages(int level, int mode)
	{
		level += 6;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 2f) * 5f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 1.75f) * 5.5f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}
	
	public int sort27_mp(int level)
	{
		level += 7;
		return (int)Mathf.Ceil(manabase(level) * 0.4f + (level - 1) * 15);
	}
	
	public int sort27_damages(int level, int mode)
	{
		level += 7;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 2f) * 3f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 1.75f) * 3.5f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}
		
	//
	//==========MNASTERY======================
	//
	
	public int sort41_mp(int level)
	{
		// The spells numbered in the forties use the smaller 1.2 per level mana term and no offset
		// for the first spell.
		return (int)Mathf.Ceil(manabase(level) * 0.4f + (level - 1) * 1.2f);
	}
	
	/// <summary>
	/// Divides the health curve by 6 and 5 instead of 2 and 1.75, for example level 10 gives dmin =
	/// ceil(43.83) = 44 and dmax = ceil(52.6) = 53.
	/// </summary>
	public int sort41_damages(int level, int mode)
	{
		int dmin = (int)Mathf.Ceil((hpbase(level) / 6f));
		int dmax = (int)Mathf.Ceil((hpbase(level) / 5f));
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}
	
	public int sort42_mp(int level)
	{
		level++;
		return (int)Mathf.Ceil((manabase(level) * 0.4f + (level - 1) * 1.2f) * 1.2f);
	}
	
	public int sort42_damages(int level, int mode)
	{
		level++;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 6f) * 1.2f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 5f) * 1.2f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}
	
	public int sort43_mp(int level)
	{
		level += 2;
		return (int)Mathf.Ceil((manabase(level) * 0.4f + (level - 1) * 1.2f) * 1.3f);
	}
	
	public int sort43_damages(int level, int mode)
	{
		level += 2;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 6f) * 1.0f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 5f) * 1.0f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}

	public int sort44_mp(int level)
	{
		level += 4;
		return (int)Mathf.Ceil((manabase(level) * 0.4f + (level - 1) * 1.2f) * 1.7f);
	}
	
	/// <summary>
	/// Like sort25, the two ends scale differently (1.2 and 1.7), widening the range.
	/// </summary>
	public int sort44_damages(int level, int mode)
	{
		level += 4;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 6f) * 1.2f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 5f) * 1.7f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}
	
	public int sort45_mp(int level)
	{
		level += 5;
		return (int)Mathf.Ceil((manabase(level) * 0.4f + (level - 1) * 0.8f) * 1.2f);
	}
	
	/// <summary>
	/// With offset 5 and multipliers 1.9 and 2.4, level 1 becomes 6 and hpbase(6) = ceil(157.5) =
	/// 158, giving dmin = ceil(26.33 * 1.9) = 51 and dmax = ceil(31.6 * 2.4) = 76.
	/// </summary>
	public int sort45_damages(int level, int mode)
	{
		level += 5;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 6f) * 1.9f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 5f) * 2.4f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}

	public int sort46_mp(int level)
	{
		level += 6;
		return (int)Mathf.Ceil((manabase(level) * 0.4f + (level - 1) * 1.2f) * 1.6f);
	}
	
	public int sort46_damages(int level, int mode)
	{
		level += 6;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 6f) * 1.3f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 5f) * 1.3f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}
	
	public int sort47_mp(int level)
	{
		level += 7;
		return (int)Mathf.Ceil((manabase(level) * 0.4f + (level - 1) * 1.2f) * 2.5f);
	}
	
	public int sort47_damages(int level, int mode)
	{
		level += 7;
		int dmin = (int)Mathf.Ceil((hpbase(level) / 6f) * 2.0f);
		int dmax = (int)Mathf.Ceil((hpbase(level) / 5f) * 2.2f);
		
		if (mode == 1)
		{
			return dmin;
		}
		else if (mode == 2)
		{
			return dmax;
		}
		
		return (int)Mathf.Ceil(UnityEngine.Random.Range(dmin, dmax + 1));
	}
	
	//other methodes
	public void checkRetour(int retour)
	{
		//refresh panel a chaque retour d'action
		refreshPanels();
		
		// Any value other than -1 puts the inventory and merchant panels back at their usual
		// spots, the same positions showAndroidWindow uses.
		if (retour != -1)
		{
			UIInventory.transform.localPosition = new Vector3(569.0f, 6.3f, 0.0f);
			UIMerchant.transform.localPosition = new Vector3(-170.0f, 6.3f, 0.0f);
		}
		
		// The confirm box always leaves the screen, whatever the returned value.
		UIConfirmBox.transform.localPosition = new Vector3(-3000.0f, 0.0f, 0.0f);
	}
	
	/// <summary>
	/// Creates nombre items at the player's level, each with a different stuffEquipable slot, files
	/// each into a free inventory room and then lists their names in a close box.
	/// </summary>
	public void GoldItemPack(int nombre)
		{
			//set item by type
			int[] itemPack = new int[9];		
			string itemName = string.Empty;
			
			for (int i=0;i<9;i++)
			{
				itemPack[i] = 0;		
			}
			
			for (int a = 0; a < nombre; a++)
			{
					GameObject myitem = generateItem(PlayerLevel, PlayerLevel, 100, -1, 1, 0, PlayerLevel, UnityEngine.Random.Range(3, 5), 2);
			
					// itemPack marks the slot types already given in this pack, so the roll is
					// repeated until it lands on a slot type not used yet.
					while (itemPack[myitem.GetComponent<itemStuff>().stuffEquipable] > 0) 
					{
							myitem = generateItem(PlayerLevel, PlayerLevel, 100, -1, 1, 0, PlayerLevel, UnityEngine.Random.Range(3, 5), 2);
					}

					itemPack[myitem.GetComponent<itemStuff>().stuffEquipable] = 1;
					
					myitem.GetComponent<itemStuff> ().invPosition = GetInventoryRoom();
					myitem.GetComponent<itemStuff> ().Init();
					myitem.GetComponent<UIDragObject>().enabled = true;
					// Names are joined with line breaks so they appear one per line between the
					// two localized text parts.
					itemName = itemName + "\r\n" + myitem.GetComponent<itemStuff>().stuffName;
			}
		
			
			// The close button returns 2 to this controller when pressed.
			showCloseBox(2, gameObject, Localization.instance.Get("IAP_TITLE_EPIC"), Localization.instance.Get("IAP_LABEL_EPIC")+itemName+Localization.instance.Get("IAP_LABEL_EPIC2"));
		}
	
	/// <summary>
	/// Creates one item of the given quality at the player's level, places it in a free inventory
	/// room and returns its name for the caller to show.
	/// </summary>
	public string GenerateAnItem(int quality)
		{
			//set item by type
			int[] itemPack = new int[9];		
			
			for (int i=0;i<9;i++)
			{
				itemPack[i] = 0;		
			}
					GameObject myitem = generateItem(PlayerLevel, PlayerLevel, 100, -1, 1, 0, PlayerLevel, UnityEngine.Random.Range(3, 5), quality);
			
					while (itemPack[myitem.GetComponent<itemStuff>().stuffEquipable] > 0) 
					{
							myitem = generateItem(PlayerLevel, PlayerLevel, 100, -1, 1, 0, PlayerLevel, UnityEngine.Random.Range(3, 5), 2);
					}

					itemPack[myitem.GetComponent<itemStuff>().stuffEquipable] = 1;
					
					// Init runs after invPosition is set, and drag is enabled so the new item can
					// be moved in the inventory.
					myitem.GetComponent<itemStuff> ().invPosition = GetInventoryRoom();
					myitem.GetComponent<itemStuff> ().Init();
					myitem.GetComponent<UIDragObject>().enabled = true;
					
			return myitem.GetComponent<itemStuff>().stuffName;
		}
	
		
		//IAP
		public void RespecPlayer()
		{
			// Resets all 48 spell levels for the character chosen by LOADCHAR, keeping only spell
			// 11 at level 1, and saves each level at once.
			int curChar = PlayerPrefs.GetInt("LOADCHAR");
			
			for (int i = 0; i < 48; i++)
			{
				if (i == 11)
				{
					PlayerSpells[i] = 1;
				}
				else
				{
					PlayerSpells[i] = 0;
				}
					
				// Spell levels live under keys SAVE<char>_51 to SAVE<char>_98, so spell i is
				// stored at 51 + i.
				PlayerPrefs.SetInt("SAVE" + curChar + "_" + (51 + i), PlayerSpells[i]);

				myGo = GameObject.Find("level_spell_"+i);
			
				// Labels are only updated when the skills window holding them is found in the
				// scene.
				if (myGo)
				{
					UILabel label = myGo.GetComponent<UILabel>();
					label.text = "" + PlayerSpells[i] + "";
				}
			}

			// One learnt spell remains, matching spell 11 left at level 1, and the count is saved
			// under key SAVE<char>_1.
			PlayerSpellsLearnt = 1;
			PlayerPrefs.SetInt("SAVE" + curChar + "_1", PlayerSpellsLearnt);

			// The three spell slots are cleared and the basic attack is set to spell 11, the only
			// spell still learnt.
			Hero.SPELL1 = 0;
			Hero.SPELL2 = 0;
			Hero.SPELL3 = 0;
			Hero.attackMode = 0;
			Hero.attackSpell = 11;

			// Any spell-cast objects from the old build are destroyed so none stays active after
			// the reset.
			if (GameObject.Find("SPELLCAST1"))
				Destroy(GameObject.Find("SPELLCAST1"));
			if (GameObject.Find("SPELLCAST2"))
				Destroy(GameObject.Find("SPELLCAST2"));
			if (GameObject.Find("SPELLCAST3"))
				Destroy(GameObject.Find("SPELLCAST3"));
			
			// Writes all the PlayerPrefs changes above to storage before the confirmation box
			// appears.
			PlayerPrefs.Save();
			
			showCloseBox(2, gameObject, Localization.instance.Get("IAP_TITLE_RESPECT"), Localization.instance.Get("IAP_LABEL_RESPECT"));
			
		}
		
		/// <summary>
		/// Stores SOUNDMODE as 1 and saves it; showWindow reads the same key to decide whether to
		/// call hidePub. The coroutine then does the rest.
		/// </summary>
		public void GetPremiumPackage()
		{
			PlayerPrefs.SetInt("SOUNDMODE", 1);
			PlayerPrefs.Save();

			//hide PUB
			StartCoroutine(savePremium());

		}

	/// <summary>
	/// Calls hidePub, enables the four autoloot buttons and then sends a web request;
	/// GameObject.Find returns null when a button is missing, so these four objects must exist in
	/// the scene.
	/// </summary>
	public IEnumerator savePremium()
	{
				
				hidePub();
			
				//premium item of push notification
				GameObject.Find("06_AUTOLOOT_BLUE").GetComponent<UIButton>().isEnabled = true;
				GameObject.Find("06_AUTOLOOT_COMMON").GetComponent<UIButton>().isEnabled = true;
				GameObject.Find("06_AUTOLOOT_POTIONS").GetComponent<UIButton>().isEnabled = true;
				GameObject.Find("06_AUTOLOOT_SCROLLS").GetComponent<UIButton>().isEnabled = true;

				//PREMIUM CLOUD BS64
				string accountData = this.base64encode(PlayerPrefs.GetString("ACCOUNT")+"##"+PlayerPrefs.GetString("SOUNDVOLUM"));
				// The query carries the base64-encoded ACCOUNT and SOUNDVOLUM values joined by
				// "##", plus Time.deltaTime as a second parameter.
				WWW wwwScore = new WWW("http://www.game-server.example/deprofundis_restore?d="+accountData+"&e="+Time.deltaTime);
				// The coroutine waits until the request completes; nothing reads the response.
				yield return wwwScore;
	}
	
	
	////////////////////////////GAME MOTOR
	
	
	private void ActiveUIDrags(GameObject target)
	{
		// GetComponentsInChildren skips inactive children by default, so only drag handles on
		// active objects are enabled.
		UIDragObject[] drags = target.GetComponentsInChildren<UIDragObject>();
		
		foreach (UIDragObject drag in drags)
		{
			drag.enabled = true;
		}
	}
	
	/// <summary>
	/// Sets up the two-button box: both buttonConfirm components get the same target and return
	/// returnYes or returnNo, and the title and content replace the shared labels.
	/// </summary>
	public void showConfirmBox(int returnYes, int returnNo, GameObject confTarget, string title, string content)
	{
		staticPanel(false);
		
		GameObject.Find("ConfirmButtonYesLabel").GetComponent<UILabel>().text = Localization.instance.Get("TITLE_CONF_YES");
		GameObject.Find("ConfirmButtonNoLabel").GetComponent<UILabel>().text = Localization.instance.Get("TITLE_CONF_NO");
		
		buttonConfirm bouton0 = GameObject.Find("ConfirmButtonYes").GetComponent<buttonConfirm>();
		bouton0.value = returnYes;
		bouton0.target = confTarget;
		
		buttonConfirm bouton1 = GameObject.Find("ConfirmButtonNo").GetComponent<buttonConfirm>();
		bouton1.value = returnNo;
		bouton1.target = confTarget;
		
		GameObject.Find("ConfirmTitle").GetComponent<UILabel>().text = title;
		GameObject.Find("ConfirmLabel").GetComponent<UILabel>().text = content;
		
		// Hiding everything first clears any open panel; showWindow then centers the box with Yes
		// and No in place and Close moved off screen.
		hideWindow("all");
		showWindow("confirmboxChoice");
	}
	
	/// <summary>
	/// Single-button form of the box; the close button is also re-enabled.
	/// </summary>
	public void showCloseBox(int returnClose, GameObject confTarget, string title, string content)
	{
		buttonConfirm bouton0 = GameObject.Find("ConfirmButtonClose").GetComponent<buttonConfirm>();
		bouton0.value = returnClose;
		bouton0.target = confTarget;
		
		GameObject.Find("ConfirmTitle").GetComponent<UILabel>().text = title;
		GameObject.Find("ConfirmLabel").GetComponent<UILabel>().text = content;
		GameObject.Find("ConfirmButtonClose").GetComponent<UIButton>().isEnabled = true;
		
		hideWindow("all");
		showWindow("confirmboxClose");
	}

	/// <summary>
	/// Hides a panel by moving it to x = -3000. An unknown name changes nothing beyond the
	/// staticPanel call.
	/// </summary>
	public void hideWindow(string myWindow)
	{
		staticPanel(false);
		
		switch (myWindow)
		{
			case "main":
				UIMainPanel.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
			case "inventory":
				UIInventory.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
			case "merchant":
				UIMerchant.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
			case "statistics":
				UIStats.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
			case "stash":
				UIStash.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
			case "upgrade":
				UIUpgrade.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
			case "quest":
				UIQuests.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
			case "options":
				UIOptions.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
			case "skills":
				print ("ici");
				UISkills.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				// Turns the three HUD anchors back on, which showAndroidWindow turned off when it
				// opened the skills window.
				GameObject.Find("AnchorBottom").GetComponent<UIAnchor>().enabled = true;
				GameObject.Find("AnchorBottomRight").GetComponent<UIAnchor>().enabled = true;
				GameObject.Find("AnchorTopLeft").GetComponent<UIAnchor>().enabled = true;
				break;
			case "loader":
				Loader.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
			case "confirmbox":
				UIConfirmBox.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				GameObject.Find("ConfirmButtonYesLabel").GetComponent<UILabel>().text = Localization.instance.Get("TITLE_CONF_YES");
				GameObject.Find("ConfirmButtonNoLabel").GetComponent<UILabel>().text = Localization.instance.Get("TITLE_CONF_NO");
				break;
			case "story":
				UIStory.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
			case "tutoriel":
				Tutoriel.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
			// Hides every panel, including the main panel and the loader, and re-enables the HUD
			// anchors in case the skills window disabled them.
			case "all":

				//a faire si on change les valeurs par defaut dans unity
				GameObject.Find("AnchorBottom").GetComponent<UIAnchor>().enabled = true;
				GameObject.Find("AnchorBottomRight").GetComponent<UIAnchor>().enabled = true;
				GameObject.Find("AnchorTopLeft").GetComponent<UIAnchor>().enabled = true;
				
				UIInventory.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				UIMerchant.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				UIStats.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				UIStash.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				UIUpgrade.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				UIQuests.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				UIOptions.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				UISkills.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				Loader.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				// Tutoriel is checked for existence before it is moved, and it goes further out,
				// to x = -30000.
				if(Tutoriel)
				Tutoriel.transform.localPosition = new Vector3(-30000.0f, 0, 0);
				UIConfirmBox.transform.localPosition = new Vector3(-3000.0f, 0, 0);
                                UIStory.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				UIMainPanel.transform.localPosition = new Vector3(-3000.0f, 0, 0);
				break;
		}
		
	}
	
	/// <summary>
	/// Every call refreshes the panels. When the window is not main and SOUNDMODE is 0, it calls
	/// hidePub.
	/// </summary>
	public void showWindow(string myWindow)
	{
		staticPanel(false);
		
		//refresh panel a chaque retour d'action
		refreshPanels();
		
		//cac la pub lol
            if(myWindow!="main"&&PlayerPrefs.GetInt("SOUNDMODE") == 0)
				hidePub();
			
		//desactivate joystick while BOX
		if (PlayerPrefs.GetInt("CONFIG_CONTROL") == 1)
		{
				// With control mode 1 the camera GUILayer and any joystick found are turned off
				// while a window is open, and turned back on below only when the main window is
				// shown.
				GameObject.Find("CAMERA_MAIN").GetComponent<GUILayer>().enabled = false;
				
				if (GameObject.Find("JoystickTouch"))
					GameObject.Find("JoystickTouch").GetComponent<JoystickCircle>().enabled = false;
					
				if (GameObject.Find("JoystickWeb"))
					GameObject.Find("JoystickWeb").GetComponent<JoystickCircleForWeb>().enabled = false;
			
				
		}
		
		// Placement depends on support: 0 uses the Android layout and 1 the iOS one; any other
		// value moves no panel.
		if (support == 0)
			showAndroidWindow(myWindow);
		if (support == 1)
			showIOSWindow(myWindow);
		
		if (myWindow == "main" && PlayerPrefs.GetInt("CONFIG_CONTROL") == 1)
		{
				if (GameObject.Find("JoystickTouch"))
					GameObject.Find("JoystickTouch").GetComponent<JoystickCircle>().enabled = true;
					
				if (GameObject.Find("JoystickWeb"))
					GameObject.Find("JoystickWeb").GetComponent<JoystickCircleForWeb>().enabled = true;
				
				if (PlayerPrefs.GetInt("CONFIG_CONTROL") == 1)
					GameObject.Find("CAMERA_MAIN").GetComponent<GUILayer>().enabled = true;
		}
		
	}
	
	/// <summary>
	/// Moves the named panel to its on-screen spot; several cases also open the inventory beside
	/// them.
	/// </summary>
	private void showAndroidWindow(string myWindow)
	{		
		switch (myWindow)
		{
			case "main":
            	showPub();
				UIMainPanel.transform.localPosition = new Vector3(0, 0, 0);
				break;
			case "inventory":
				UIInventory.transform.localPosition = new Vector3(569.0f, 6.3f , 0.0f);
				ActiveUIDrags(UIInventory);

				break;
			case "merchant":
				//reinit target
				UIMerchant.transform.localPosition = new Vector3(-170.0f, 6.3f , 0.0f);		
                                // Merchant, statistics, stash and upgrade call
                                // showWindow("inventory") again, so that nested call also
                                // refreshes panels and runs its own pub and joystick steps.
                                showWindow("inventory");

				break;
			case "statistics":
				// Statistics first hides every panel, so only the stats and the inventory stay on
				// screen.
				hideWindow("all");
				//reinit target
				UIStats.transform.localPosition = new Vector3(-69.0f, 6.3f, 0.0f);							
				showWindow("inventory");

				break;
			case "stash":
				UIStash.transform.localPosition = new Vector3(-69.0f, 6.3f , 0.0f);
				ActiveUIDrags(UIStash);
                                showWindow("inventory");

				break;
			case "upgrade":
				UIUpgrade.transform.localPosition = new Vector3(-328.0f, 6.3f , 0.0f);
                                showWindow("inventory");
				break;
			case "quest":
				UIQuests.transform.localPosition = new Vector3(750.0f, 6.3f , 0.0f);
				break;
			case "options":
				UIOptions.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				break;
			case "skills":
				UISkills.transform.localPosition = new Vector3(630.0f, 6.3f , 0.0f);
				UIMainPanel.transform.localPosition = new Vector3(0, 0, 0);
				// The anchors are disabled before the HUD groups are moved off screen so the
				// anchor components stop placing them; hideWindow("skills") or hideWindow("all")
				// enables them again.
				GameObject.Find("AnchorBottom").GetComponent<UIAnchor>().enabled = false;
				GameObject.Find("AnchorBottomRight").GetComponent<UIAnchor>().enabled = false;
				GameObject.Find("AnchorTopLeft").GetComponent<UIAnchor>().enabled = false;
				GameObject.Find("AnchorBottom").transform.localPosition = new Vector3(-3000.0f, 0.0f, 0.0f);
				GameObject.Find("AnchorBottomRight").transform.localPosition = new Vector3(-3000.0f, 0.0f, 0.0f);
				GameObject.Find("AnchorTopLeft").transform.localPosition = new Vector3(-3000.0f, 0.0f, 0.0f);
				break;
			case "loader":
				Loader.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				break;
			case "confirmbox":
				UIConfirmBox.transform.localPosition = new Vector3(-3000.0f, 0.0f, 0.0f);
				break;
			case "confirmboxChoice":
				// Yes and No sit left and right of center and the Close button is pushed out of
				// view, so the box offers a choice.
				GameObject.Find("ConfirmButtonNo").transform.localPosition = new Vector3(-155.0f, -80.0f, 0.0f);
				GameObject.Find("ConfirmButtonYes").transform.localPosition = new Vector3(155.0f, -80.0f, 0.0f);
				GameObject.Find("ConfirmButtonClose").transform.localPosition = new Vector3(-1000.0f, -80.0f, 0.0f);
				UIConfirmBox.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				break;
			case "confirmboxClose":
				// The reverse layout: Close centered, Yes and No pushed out of view.
				GameObject.Find("ConfirmButtonClose").transform.localPosition = new Vector3(0.0f, -80.0f, 0.0f);
				GameObject.Find("ConfirmButtonNo").transform.localPosition = new Vector3(-1000.0f, -80.0f, 0.0f);
				GameObject.Find("ConfirmButtonYes").transform.localPosition = new Vector3(-1000.0f, -80.0f, 0.0f);
				UIConfirmBox.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				break; 
			case "story":
                                        print("showstory");
				UIStory.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				break;
			case "tutoriel":
				Tutoriel.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
				break;
		}
	}

}
