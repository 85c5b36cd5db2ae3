/*
 * Holds the loaded character's stats, buffs, debuffs, item slots and options on one MonoBehaviour,
 * and keeps the UI labels and HP/MP bars in step with them. Awake builds the hero model from the
 * saved character and caches the two UIPanels. Start then looks up the UI objects, points the
 * option controls at this object, allocates the item arrays and starts a two-second CheckMalus
 * timer. Each CheckMalus tick applies poison and burn damage, regenerates HP and MP, sets the
 * animation speed and redraws the bars through RefreshHPMP, while refreshPanels rewrites the stat
 * screen. Items are written to and read back from PlayerPrefs as ';'-separated lines, and webSave
 * sends the whole save as one Base64 string.
 */
using UnityEngine;


public partial class calculatrice : MonoBehaviour {
	
	/// <summary>
	/// When this is 0 and arena is false, RefreshHPMP refills HP and MP to their maximum on every
	/// call.
	/// </summary>
	public int CurrentLevel ;
	
	public bool arena ;
	
	public int Story;
	public int PlayerLevel ;
	public string PlayerName ;
	public int PlayerArmor ;
	public int PlayerResist ;
	public int PlayerSpeed ;
	public int PlayerSpellsLearnt ;
	
	/// <summary>
	/// PlayerHP and PlayerMP are the maximums; CheckMalus never lets CurrentPlayerHP or
	/// CurrentPlayerMP stay above them after a tick.
	/// </summary>
	public int PlayerHP ;
	public int CurrentPlayerHP ;
	public int PlayerMP ;
	public int CurrentPlayerMP ;
	public int PlayerSTR ;
	public int PlayerDEX ;
	public int PlayerINT ;
	public int PlayerVIT ;
	public int PlayerBonusHP ;
	public int PlayerBonusMP ;
	public int PlayerBonusSTR ;
	public int PlayerBonusDEX ;
	public int PlayerBonusINT ;
	public int PlayerBonusVIT ;
	/// <summary>
	/// A value above 0 makes refreshPanels show that stat's minus button.
	/// </summary>
	public int PlayerAffectedSTR ;
	public int PlayerAffectedDEX ;
	public int PlayerAffectedINT ;
	public int PlayerAffectedVIT ;
	public int PlayerMinDMG ;
	public int PlayerMaxDMG ;
	
	/// <summary>
	/// Any value above 0 makes refreshPanels show all four plus buttons, and 0 hides them.
	/// </summary>
	public int PlayerAvailablePoints ;
	public int PlayerGold ;
	public int PlayerGems ;
	public int PlayerXP ;
	public int PlayerMaxLevelExplored ;
	
	public int PlayerMode ;
	public int genericQuality ;
	public int activeMap ;
	
	
	public int playerGender;
	/// <summary>
	/// Read from PlayerPrefs in Awake; a value of 2 shifts both horizontal bars 55 units to the
	/// left in RefreshHPMP.
	/// </summary>
	public int support ;
	
	public float timePlayed;
	public int monsterKills;
	
	public int totalGold ;
	public int maxGold ;
	
	//FIN VARIABLES SAUVEGARDEES
	
	//BONUS JOUEURS
	
	//spell en cours de consultation (monitoring)
	public int LookingSpell ;
	
	/// <summary>
	/// While a Boost flag is set, refreshPanels prints that stat in gold; only armor also adds its
	/// amount to the shown value.
	/// </summary>
	public bool BoostArmor ;
	public int armorBoostAmount ;
	
	public bool BoostDamageShield ;
	public int damageShieldAmount ;
	
	/// <summary>
	/// CheckMalus resets damagesBoostAmount to 0 on each tick where BoostDamages is false.
	/// </summary>
	public bool BoostDamages ;
	public int damagesBoostAmount ;
	
	/// <summary>
	/// refreshPanels and RefreshHPMP drop the mana shield and hide BOOST_35 once CurrentPlayerMP
	/// falls below 1.
	/// </summary>
	public bool BoostManashield ;
	public int manaShieldAmount ;
	
	public bool BoostSpeed ;
	public int speedBoostAmount ;
	
	public bool BoostWind ;
	
	/// <summary>
	/// burnAmount and poisonAmount are dealt to the hero on each CheckMalus tick while the matching
	/// hero timer is positive, and reset to 0 when it runs out.
	/// </summary>
	public bool isBurning ;
	public int burnAmount ;
	
	public bool isPoisonned ;
	public int poisonAmount ;
	
	/// <summary>
	/// While set, aniSpeed is halved and the speed label turns red unless a speed boost is active;
	/// CheckMalus clears it when DebufTimer_3 is no longer positive.
	/// </summary>
	public bool isStun ;
	
	
	public int[] PlayerSpells ;
	
	/// <summary>
	/// Start replaces these arrays with empty ones of fixed length, and those lengths set how many
	/// slots save, load and webSave walk.
	/// </summary>
	public GameObject[] Inventory ;
	public GameObject[] Stash ;
	public GameObject[] Stuff ;
	public GameObject[] DroppedStuff ;
	
	public GameObject[] Merchant_weapons ;
	public GameObject[] Merchant_Potions ;
	public GameObject[] Merchant_Magic ;
	public GameObject[] Merchant_Random ;
	
	/// <summary>
	/// Saved items store an index into this array, so its order must stay the same between saving
	/// and loading, or loaded items get another visual.
	/// </summary>
	public GameObject[] Representations ;
	public GameObject[] SpellsButtons ;
	
	/// <summary>
	/// Prefab that loadStuffList clones for each item it rebuilds.
	/// </summary>
	public GameObject dummy ;
	
	public int activeItem ;
	public int activeItemFamily ;
	
	public bool highDef = true ;
	
	public int PotionHP = 2 ;
	public int PotionMP = 2 ;
	
	public int attackingMonsters ;
	
	/// <summary>
	/// CheckMalus keeps this between 1.1 and 1.45, halved while stunned.
	/// </summary>
	public float aniSpeed = 1 ;
	public GameObject[] charType ;
	
	//OPTIONS
	public bool autoBarrils = true ;
	public int autoloot_common, autoloot_rares, autoloot_scrolls, autoloot_potions ;
	
	public float poisonTime = -.1f, stunTime = -.1f ;
	
	
	void Awake()
	{
		if(PlayerPrefs.GetInt("SOUNDMODE") == 1){
			hidePub();
		}
		
		
		// This saved value indexes charType, so it must be a valid index there; 0, 1 and 2 also
		// pick a scale below, and any other value keeps the prefab's scale.
		playerGender = PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_42");
	
		GameObject targetPlayer = Instantiate(charType[playerGender]) as GameObject ;
		
		// Needs a scene object named "Hero"; the model is attached under it at its origin.
		targetPlayer.transform.parent = GameObject.Find("Hero").transform ;
		targetPlayer.transform.localPosition = new Vector3(0,0,0) ;
		
		
		if(PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_42") == 0){
			targetPlayer.transform.localScale = new Vector3(1,1,1) ;
		}
		else if(PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_42") == 1){
			targetPlayer.transform.localScale = new Vector3(.84f,.84f,.84f) ;
		}
		else if(PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_42") == 2){
			targetPlayer.transform.localScale = new Vector3(96,96,96) ;
		}
		
		
		// Hands the new model's Animation to the hero controller.
		GameObject.Find("Hero").GetComponent<characterControl>().toAnimate = targetPlayer.GetComponent<Animation>() ;
		
		// Both panels must be cached here, before any refresh, because staticPanel is called by
		// every refresh and sign change.
		panel = GameObject.Find("Panel").GetComponent<UIPanel>();
		panelUI = GameObject.Find("PanelUI").GetComponent<UIPanel>();
		
		support = PlayerPrefs.GetInt("support");
	}
	
	void OnDestroy()
	{
		// Stops in-app billing when this object is destroyed; Start loads it again through
		// AndroidPurchases.Load.
		AndroidPurchases.StopInAppBilling();
	}
	
	// Use this for initialization
	void Start () {
		
		// The character's "_25" save value is passed straight to showLoader.
		showLoader(PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_25"));
		
		AndroidPurchases.Load();
		activeMap = PlayerPrefs.GetInt("mmActive") ;
		
		
 		GameObject.Find("GUICamera").GetComponent<Camera>().enabled = true;
		
 		Loader = GameObject.Find("Loader");
 		Tutoriel = GameObject.Find("Tutoriel");
 		 
 		UIConfirmBox = GameObject.Find("UIConfirmBox");
 		 
 		UIQuests = GameObject.Find("UIQuest");
 		 
 		UIInventory = GameObject.Find("UIInventory");
 		UIMainPanel = GameObject.Find("UIMainPanel");
 		 
 		UIMerchant = GameObject.Find("UIMerchant"); 		 
 		UIUpgrade = GameObject.Find("UIUpgrade"); 
 		
 		UIOptions = GameObject.Find("UIOptions");
 		UISkills = GameObject.Find("UISkills");
 		UIStash = GameObject.Find("UIStash");
 		UIStats = GameObject.Find("UIStats");
 		UIStory = GameObject.Find("UIStory");
 		UITemp = GameObject.Find("UITemp");
		
		//Options Events
		GameObject.Find("01_MUSIC").GetComponent<buttonGenericClick>().target = gameObject ;
		GameObject.Find("02_SOUND").GetComponent<buttonGenericClick>().target = gameObject ;
		
		GameObject.Find("08_TARGETBARRELS").GetComponent<buttonGenericClick>().target = gameObject ;
		
		GameObject.Find("03_CONTROL_JOYSTICK").GetComponent<UICheckbox>().eventReceiver = gameObject ;
		GameObject.Find("03_CONTROL_TOUCH").GetComponent<UICheckbox>().eventReceiver = gameObject ;
		
		GameObject.Find("04_QUALITY_HIGH").GetComponent<UICheckbox>().eventReceiver = gameObject ;
		GameObject.Find("04_QUALITY_MED").GetComponent<UICheckbox>().eventReceiver = gameObject ;
		GameObject.Find("04_QUALITY_LOW").GetComponent<UICheckbox>().eventReceiver = gameObject ;
		
		GameObject.Find("05_BARRES_LEFT").GetComponent<UICheckbox>().eventReceiver = gameObject ;
		GameObject.Find("05_BARRES_UP").GetComponent<UICheckbox>().eventReceiver = gameObject ;
		
		
		GameObject.Find("05_CAM_CLOSE").GetComponent<UICheckbox>().eventReceiver = gameObject ;
		GameObject.Find("05_CAM_NORMAL").GetComponent<UICheckbox>().eventReceiver = gameObject ;
		GameObject.Find("05_CAM_FAR").GetComponent<UICheckbox>().eventReceiver = gameObject ;
		
		// On screens narrower than 1000 pixels, the high-quality checkbox is moved out of view at
		// x -1000.
		if(Screen.width<1000){
			GameObject.Find("04_QUALITY_HIGH").transform.localPosition = new Vector3(-1000,0,0) ;
		}
		
		// CheckMalus returns at once until Hero is set here.
		Hero = GameObject.Find("Hero").GetComponent<characterControl>() ;
		
		
		InitSettings();
		
		
		ManaBar = GameObject.Find("MP_Current").transform;
		LifeBar = GameObject.Find("HP_Current").transform;
		
		myGo = GameObject.Find("ButtonMerchant_label");
		ButtonSell =  myGo.GetComponent<UILabel>();
		
		myGo = GameObject.Find("ButtonMerchant");
		ButtonSellButton =  myGo.GetComponent<UIButton>();
		
		myGo = GameObject.Find("ButtonDrop");
		BoutonDrop =  myGo.GetComponent<UIButton>();
		
		merchantDetail = GameObject.Find("merchantDetail").GetComponent<UILabel>();
		inventaireDetail = GameObject.Find("inventaireDetail").GetComponent<UILabel>();
		
		
		PlayerSpells = new int[50] ;
		for(int i = 0 ; i < 48 ; i++){
			PlayerSpells[i] = 0 ; 
		}
		
		
		// Slot counts: 19 inventory, 37 stash, 10 equipped and 10 dropped, and 19 per merchant
		// list.
		Inventory = new GameObject[19] ;
		Stash = new GameObject[37] ;
		Stuff = new GameObject[10] ;
		DroppedStuff = new GameObject[10] ;
		Merchant_weapons = new GameObject[19] ;
		Merchant_Potions = new GameObject[19] ;
		Merchant_Magic = new GameObject[19] ;
		Merchant_Random = new GameObject[19] ;
		
		StartCoroutine(CleanDraggable());
		// CheckMalus runs 1 second after Start and then every 2 seconds, so damage and
		// regeneration amounts are per 2-second tick.
		InvokeRepeating("CheckMalus",1,2);
		
		Localization.instance.currentLanguage = PlayerPrefs.GetString("Langue");
	}
	
	
	/// <summary>
	/// Returns value unchanged, so a caller can store and display a number in one expression; a
	/// label that isn't found is skipped without error.
	/// </summary>
	public int updateLabel( string label, int value){
		
		GameObject myGo = GameObject.Find(label) ;
		
		if(myGo){
			UILabel labelValue = myGo.GetComponent<UILabel>() ;
			labelValue.text = string.Empty + value ;
		}
		
		return value ;
	}
	
	
	/// <summary>
	/// Same as updateLabel but for text, and it returns nothing.
	/// </summary>
	void textLabel (string label, string value){
		
		GameObject myGo = GameObject.Find(label) ;
		
		if(myGo){
			UILabel labelValue = myGo.GetComponent<UILabel>() ;
			labelValue.text = string.Empty + value ;
		}
	}
	
	
	/// <summary>
	/// Hides every child sprite and turns off the collider, so the hidden button no longer takes
	/// touches; the named object must exist and have a Collider.
	/// </summary>
	void hideSigne (string SigneToHide){
		
		staticPanel(false);
		
		GameObject myGo = GameObject.Find(SigneToHide) ;
		
		UISprite[] sprites = myGo.GetComponentsInChildren<UISprite>();
		
	    foreach(UISprite item in sprites)
	    {
			item.enabled = false ;
	    }
		
		Collider triggerCollider = myGo.GetComponent<Collider>() ;
		triggerCollider.enabled = false ;
	}
	
	
	void showSigne (string SigneToShow){
		
		staticPanel(false);
		
		GameObject myGo = GameObject.Find(SigneToShow) ;
		
		UISprite[] sprites = myGo.GetComponentsInChildren<UISprite>();
		
	    foreach(UISprite item in sprites)
	    {
			item.enabled = true ;
	    }
		
		Collider triggerCollider = myGo.GetComponent<Collider>() ;
		triggerCollider.enabled = true ;
	}
	
	/// <summary>
	/// Turns widgetsAreStatic on or off for both panels together; the sign and refresh code passes
	/// false before changing widgets.
	/// </summary>
	public void staticPanel(bool isstatic){
		panel.widgetsAreStatic = isstatic ;
		panelUI.widgetsAreStatic = isstatic ;
	}
	
		
	/// <summary>
	/// Rewrites every stat label from the current fields and shows or hides the plus and minus
	/// buttons; it changes no stat except PlayerSpeed and the mana shield flag.
	/// </summary>
	public void refreshPanels()
	{
		staticPanel(false);
		
		if(this.CurrentPlayerMP < 1 && this.BoostManashield){
			this.BoostManashield = false ;
			this.Hero.BOOST_35.enabled = false ;
		}
		
		textLabel("0_LEVEL_VALUE", string.Empty + this.PlayerLevel) ;
		
		textLabel("1_HP_VALUE", this.CurrentPlayerHP + "/" + this.PlayerHP) ;
		textLabel("2_MP_VALUE", this.CurrentPlayerMP + "/" + this.PlayerMP) ;
		
		textLabel("5_STR_VALUE", string.Empty + this.PlayerSTR) ;
		textLabel("7_DEX_VALUE", string.Empty + this.PlayerDEX) ;
		textLabel("6_INT_VALUE", string.Empty + this.PlayerINT) ;
		textLabel("8_VIT_VALUE", string.Empty + this.PlayerVIT) ;
		
		textLabel("5_STR_BONUS", string.Empty + this.PlayerBonusSTR) ;
		textLabel("7_DEX_BONUS", string.Empty + this.PlayerBonusDEX) ;
		textLabel("6_INT_BONUS", string.Empty + this.PlayerBonusINT) ;
		textLabel("8_VIT_BONUS", string.Empty + this.PlayerBonusVIT) ;
		
		textLabel("9_POINTS_VALUE", string.Empty + this.PlayerAvailablePoints) ;
		
		
		textLabel("3_GOLD_VALUE", string.Empty +  this.PlayerGold) ;
		textLabel("INV_GOLD_VALUE", string.Empty +  this.PlayerGold) ;
		textLabel("INV_GEM_VALUE", string.Empty +  this.PlayerGems) ;
		// XP is shown as current over the amount getNextLevel returns for the current level.
		textLabel("4_XP_VALUE", string.Empty +  this.PlayerXP + "/" + getNextLevel(this.PlayerLevel)) ;
		
		
		// POTIONS BUTTONS
		textLabel("HP_Potion_num", string.Empty + PotionHP) ;
		textLabel("MP_Potion_num", string.Empty + PotionMP) ;
		
		
	 //------------------------------------------
	 //           GESTION DES SIGNES +
	 //------------------------------------------
	
		if(this.PlayerAvailablePoints > 0){
			showSigne("5_STR_PLUS");
			showSigne("6_INT_PLUS");
			showSigne("7_DEX_PLUS");
			showSigne("8_VIT_PLUS");
		}
		else{
			hideSigne("5_STR_PLUS");
			hideSigne("6_INT_PLUS");
			hideSigne("7_DEX_PLUS");
			hideSigne("8_VIT_PLUS");
		}
		
		if(this.PlayerAffectedSTR > 0)showSigne("5_STR_MINUS");
		else hideSigne("5_STR_MINUS");
		
		if(this.PlayerAffectedINT > 0)showSigne("6_INT_MINUS");
		else hideSigne("6_INT_MINUS");
		
		if(this.PlayerAffectedDEX > 0)showSigne("7_DEX_MINUS");
		else hideSigne("7_DEX_MINUS");
		
		if(this.PlayerAffectedVIT > 0)showSigne("8_VIT_MINUS");
		else hideSigne("8_VIT_MINUS");
	    //-------------END SIGNES----------------
		
		if(!BoostArmor)
			textLabel("10_ARMOR_VALUE",  string.Empty +  (this.getDexArmorBonus(this.PlayerDEX)+this.PlayerArmor) ) ;
		else
			textLabel("10_ARMOR_VALUE",  "[FFD700]" + (this.getDexArmorBonus(this.PlayerDEX)+this.PlayerArmor + this.armorBoostAmount) ) ;
		
		textLabel("11_RESIST_VALUE",  string.Empty +  (this.getVitResistBonus(this.PlayerVIT) + this.PlayerResist) ) ;
		
		// PlayerSpeed is recomputed and stored here, not only shown.
		this.PlayerSpeed = getPlayerSpeed();
		
		// Gold for a speed boost wins over red for a stun when both are active.
		if(this.BoostSpeed)
			textLabel("12_SPEED_VALUE",  "[FFD700]" + getPlayerSpeed() ) ;
		else if(isStun)
			textLabel("12_SPEED_VALUE",  "[FF0000]" + getPlayerSpeed() ) ;
		else
			textLabel("12_SPEED_VALUE",  string.Empty +  getPlayerSpeed() ) ;
		
		if(!this.BoostDamages)
			textLabel("13_DMG_VALUE",  getMinDMG() + "-" + getMaxDMG()  ) ;
		else
			textLabel("13_DMG_VALUE",  "[FFD700]" + getMinDMG() + "-" + getMaxDMG()  ) ;
		
		
	}
	
	/// <summary>
	/// Periodic tick that does nothing unless the hero is in state 0, with -1 counted as 0.
	/// </summary>
	public void CheckMalus(){
		
		if(!Hero){
			return;
		}
		
		// State -1 is moved to 0 here and again at the end, so that state never blocks a tick.
		if(Hero.currentState == -1){
			Hero.currentState = 0;
		}
		
		// In any other state the whole tick is skipped: no damage, no regeneration and no bar
		// redraw.
		if(Hero.currentState != 0){
			return;
		}
		
		// Damage is passed with a null second argument, once per tick while the poison timer is
		// positive.
		if(Hero.DebufTimer_1 > 0 ){//POISON
			
			Hero.takeDamages(poisonAmount, null);
			
			Hero.DEBUF_1.enabled = true;
		}
		else{
			this.isPoisonned = false ;
			Hero.DEBUF_1.enabled = false;
			poisonAmount = 0 ;
		}
		
		
		if(Hero.DebufTimer_2 > 0 ){//FEU
			Hero.takeDamages( burnAmount, null);
			
			Hero.DEBUF_2.enabled = true;
		}
		else{
			this.isBurning = false ;
			this.burnAmount = 0 ;
			Hero.DEBUF_2.enabled = false;
		}
		
		
		if(Hero.DebufTimer_3 > 0 ){//STUN
			
			Hero.DEBUF_3.enabled = true;
		}
		else{
			this.isStun = false ;
			Hero.DEBUF_3.enabled = false;
		}
		
		
		if(Hero && Hero.currentState != -10){
			if(this.CurrentPlayerHP < this.PlayerHP){
				// PlayerVIT / 15 is integer division, so VIT 40 gives 2 HP per tick and anything
				// under 15 gives the minimum of 1; the cap below then trims any overshoot.
				int regenValue = (int)Mathf.Floor(PlayerVIT / 15) ;
				if(regenValue < 1)regenValue = 1 ;
				this.CurrentPlayerHP+= regenValue ;
			}
			if(this.CurrentPlayerHP > this.PlayerHP){
				this.CurrentPlayerHP = this.PlayerHP ;
			}
			if(this.CurrentPlayerMP < this.PlayerMP){
				int regenValue = (int)Mathf.Floor(PlayerINT / 15) ;
				if(regenValue < 1)regenValue = 1 ;
				this.CurrentPlayerMP+= regenValue ;
			}
			if(this.CurrentPlayerMP > this.PlayerMP){
				this.CurrentPlayerMP = this.PlayerMP ;
			}
		}
		
		
		// Speed 10 gives 1.1 + 0.1 * 2 = 1.3; speed 20 would give 1.5 and is capped at 1.45, which
		// a stun then halves to 0.725.
		aniSpeed = 1.1f + (getPlayerSpeed() / 100f) * 2 ;
		
		if(aniSpeed > 1.45f)
			aniSpeed = 1.45f ;
		
		if(isStun){
			aniSpeed = aniSpeed / 2 ;
		}
		
		if(!BoostDamages){
			damagesBoostAmount = 0 ;
		}
		
		if(Hero.currentState == -1){
			Hero.currentState = 0;
		}
		
		RefreshHPMP() ;
	}
	

	/// <summary>
	/// Redraws the two bars only in hero state 0, so CheckMalus calls it last, after HP and MP have
	/// changed.
	/// </summary>
	public void RefreshHPMP(){
		
		if(Hero.currentState != 0){
			return;
		}
		
		
		if(this.CurrentPlayerMP < 1 && this.BoostManashield){
			this.BoostManashield = false ;
			this.Hero.BOOST_35.enabled = false ;
		}
		
		if(CurrentLevel ==0 && this.arena != true){
			this.CurrentPlayerHP = this.PlayerHP ;
			this.CurrentPlayerMP = this.PlayerMP ;
		}
		
		
		// barPosition 0 uses the vertical layout and any other value the horizontal one; in both,
		// a bar is at most 300 units long.
		if(barPosition == 0){
			
			float scaleBarreSize ;
			
			//MANA
			if(this.CurrentPlayerMP == this.PlayerMP)
				scaleBarreSize = 300;
			else{
				// With PlayerMP 200 and CurrentPlayerMP 50, the bar is 300 / 200 * 50 = 75 long.
				scaleBarreSize = 300/(float)this.PlayerMP * this.CurrentPlayerMP;
				if(scaleBarreSize > 300)scaleBarreSize = 300 ;
			}
			// The floor of 1 keeps the scale from reaching 0 or going negative when current MP or
			// HP is 0 or less.
			if(scaleBarreSize <1 )scaleBarreSize = 1 ;
			
			this.ManaBar.localScale = new Vector3(30,scaleBarreSize,1);
			// The offset keeps one end of the bar in place: a 75-long mana bar sits at y -600 -
			// 225 / 2 = -712.5, and a 75-long life bar at -195 + 112.5 = -82.5.
			this.ManaBar.localPosition = new Vector3(-5,-600 - ((300 - scaleBarreSize)/2),0) ;
			
			//LIFE
			if(this.CurrentPlayerHP == this.PlayerHP)
				scaleBarreSize = 300;
			else{
				scaleBarreSize = 300/(float)this.PlayerHP * this.CurrentPlayerHP;
				if(scaleBarreSize > 300)scaleBarreSize = 300 ;
			}
			if(scaleBarreSize <1 )scaleBarreSize = 1 ;
			
			this.LifeBar.localScale = new Vector3(30,scaleBarreSize,1);
			this.LifeBar.localPosition = new Vector3(-5,-195 + ((300 - scaleBarreSize)/2),0) ;
			
		}
		else{
			
			//MANA
			float scaleBarreSize ;
			if(this.CurrentPlayerMP == this.PlayerMP)
				scaleBarreSize = 300;
			else{
				scaleBarreSize = 300/(float)this.PlayerMP * this.CurrentPlayerMP;
				if(scaleBarreSize > 300)scaleBarreSize = 300 ;
			}
			if(scaleBarreSize <1 )scaleBarreSize = 1 ;
			
			// Horizontal layout: mana is anchored around x 798 and shifts left as it shrinks, life
			// around x 398 and shifts right.
			float Xpos = 798 ;
			
			if(support == 2)
				Xpos = 743 ;
			
			this.ManaBar.localScale = new Vector3(30,scaleBarreSize,1);
			this.ManaBar.localPosition = new Vector3(Xpos - ((300 - scaleBarreSize)/2),-5,0) ;
			
			//LIFE
			if(this.CurrentPlayerHP == this.PlayerHP)
				scaleBarreSize = 300;
			else{
				scaleBarreSize = 300/(float)this.PlayerHP * this.CurrentPlayerHP;
				if(scaleBarreSize > 300)scaleBarreSize = 300 ;
			}
			if(scaleBarreSize <1 )scaleBarreSize = 1 ;
			
			Xpos = 398 ;
			
			if(support == 2)
				Xpos = 343 ;
			
			this.LifeBar.localScale = new Vector3(30,scaleBarreSize,1);
			this.LifeBar.localPosition = new Vector3(Xpos + ((300 - scaleBarreSize)/2),-5,0) ;
		}
	}

	//Variables tres temporaires
	GameObject myGo ;
	UILabel ButtonSell ;
	UIButton ButtonSellButton ;
	UIButton BoutonDrop ;
	UILabel merchantDetail ;
	UILabel inventaireDetail ;
	
	public GameObject Loader ;
	public GameObject Tutoriel ;
	
	public GameObject UIConfirmBox ;
	public GameObject UIQuests ;
	public GameObject UIInventory ;
	public GameObject UIMainPanel ;
	public GameObject UIMerchant ;
	public GameObject UIUpgrade ;
	public GameObject UISkills ;
	public GameObject UIStash ;
	public GameObject UIStory ;
	public GameObject UITemp ;
	public GameObject UIOptions ;
	public GameObject UIStats ;
	
	public UIPanel panel ;
	public UIPanel panelUI ;
	
	Transform ManaBar ;
	Transform LifeBar ;
	characterControl Hero ;
	
	float Min ;
	float Max ;
	int Valeur ;
	
	Camera GUICamera;
	/// <summary>
	/// Chooses the bar layout that RefreshHPMP uses; 0 is vertical.
	/// </summary>
	int barPosition = 0 ;
	
	//------------------------------------------
	//   SAUVEGARDE : checksum, objets, serveur
	//------------------------------------------
	
	/// <summary>
	/// Lower-case hex MD5 of the UTF-8 text.
	/// </summary>
	public string Md5Sum(string strToEncrypt){
		// Each byte becomes two lower-case hex digits, so the result is always 32 characters.
		byte[] hashBytes = System.Security.Cryptography.MD5.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(strToEncrypt));
		string hashString = string.Empty;
		for(int i = 0 ; i < hashBytes.Length ; i++){
			hashString += hashBytes[i].ToString("x2");
		}
		return hashString;
	}
	
	/// <summary>
	/// Encodes the text as UTF-8, then as standard Base64.
	/// </summary>
	public string base64encode(string toEncode){
		return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(toEncode));
	}
	
	// Items are kept one a key, "SAVE"+LOADCHAR+"_STUFF_n", "_INV_n" and "_STASH_n", clear of the
	// numbered slots 0..49 and 51..98.
	string stuffKey(string list, int slot){
		// LOADCHAR is read on every call, so the keys always follow the character selected at that
		// moment.
		return "SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_" + list + "_" + slot ;
	}
	
	/// <summary>
	/// Writes all equipped, inventory and stash slots in that order, one key per slot.
	/// </summary>
	public void saveActualStuff(){
		saveStuffList("STUFF", Stuff);
		saveStuffList("INV", Inventory);
		saveStuffList("STASH", Stash);
	}
	
	/// <summary>
	/// One line an item: its numbers, the index of its visual in Representations (-1 for none),
	/// its icon, then its name (last, so it may hold the separator). An empty slot loses its key.
	/// </summary>
	void saveStuffList(string list, GameObject[] items){
		for(int i = 0 ; i < items.Length ; i++){
			if(items[i]){
				itemStuff item = items[i].GetComponent<itemStuff>();
				// The 20 fields are written in the same order that loadStuffList reads them back
				// by index, 0 to 19.
				PlayerPrefs.SetString(stuffKey(list,i), item.LEVEL+";"+item.family+";"+item.type+";"+item.quality+";"+item.stuffEquipable+";"
					+item.DMGMin+";"+item.DMGMax+";"+item.STR+";"+item.DEX+";"+item.INT+";"+item.VIT+";"+item.RESIST+";"+item.HP+";"+item.MP+";"+item.ARMOR+";"
					+item.PRICE+";"+item.sellPrice+";"+System.Array.IndexOf(Representations,item.Visual)+";"
					+items[i].transform.Find("Background").GetComponent<UISprite>().spriteName+";"+item.stuffName);
			}
			else{
				// Deleting the key stops a slot emptied since the last save from reloading its old
				// item.
				PlayerPrefs.DeleteKey(stuffKey(list,i));
			}
		}
	}
	
	public void loadActualStuff(){
		loadStuffList("STUFF", Stuff);
		loadStuffList("INV", Inventory);
		loadStuffList("STASH", Stash);
	}
	
	/// <summary>
	/// Re-creates each saved item from the dummy prefab, as generateItem does, and puts it back in
	/// its slot with Init.
	/// </summary>
	void loadStuffList(string list, GameObject[] items){
		for(int i = 0 ; i < items.Length ; i++){
			if(PlayerPrefs.HasKey(stuffKey(list,i))){
				// Splitting into at most 20 parts keeps any ';' inside the name as part of the
				// last field.
				string[] fields = PlayerPrefs.GetString(stuffKey(list,i)).Split(new char[]{';'}, 20);
				
				GameObject container = Instantiate(dummy) as GameObject;
				container.transform.parent = GameObject.Find("UITemp").transform;
				UIPanel panelCleaner = container.GetComponent<UIPanel>();
				// Removes a UIPanel from the clone, if it has one.
				if (panelCleaner) {Destroy(panelCleaner);}
				
				itemStuff STUFF = container.GetComponent<itemStuff>();
				STUFF.LEVEL = int.Parse(fields[0]);
				STUFF.family = int.Parse(fields[1]);
				STUFF.type = int.Parse(fields[2]);
				STUFF.quality = int.Parse(fields[3]);
				STUFF.stuffEquipable = int.Parse(fields[4]);
				STUFF.DMGMin = int.Parse(fields[5]);
				STUFF.DMGMax = int.Parse(fields[6]);
				STUFF.STR = int.Parse(fields[7]);
				STUFF.DEX = int.Parse(fields[8]);
				STUFF.INT = int.Parse(fields[9]);
				STUFF.VIT = int.Parse(fields[10]);
				STUFF.RESIST = int.Parse(fields[11]);
				STUFF.HP = int.Parse(fields[12]);
				STUFF.MP = int.Parse(fields[13]);
				STUFF.ARMOR = int.Parse(fields[14]);
				STUFF.PRICE = int.Parse(fields[15]);
				STUFF.sellPrice = int.Parse(fields[16]);
				// A stored -1 leaves Visual as the prefab set it.
				if(int.Parse(fields[17]) > -1) STUFF.Visual = Representations[int.Parse(fields[17])];
				container.transform.Find("Background").GetComponent<UISprite>().spriteName = fields[18];
				container.transform.Find("Background").localScale = new Vector3(70,70,0);
				STUFF.stuffName = fields[19];
				
				// Only the position field for this list is set: stuffPosition, invPosition, or
				// stashPosition for everything else.
				if(list == "STUFF") STUFF.stuffPosition = i;
				else if(list == "INV") STUFF.invPosition = i;
				else STUFF.stashPosition = i;
				STUFF.Init();
				// inventory and stash items can be dragged, as the looted ones
				if(list != "STUFF") container.GetComponent<UIDragObject>().enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Sends the character's save to the server savePremium talks to, then lets the close button
	/// of the box be pressed again.
	/// </summary>
	public System.Collections.IEnumerator webSave(){
		// Coroutine; it has to be started with StartCoroutine for the request to be sent.
		int Charselect = PlayerPrefs.GetInt("LOADCHAR");
		// Header fields are joined by "##" and the last one ends in "#", so the first numbered
		// value follows after a double separator.
		string saveData = PlayerPrefs.GetString("ACCOUNT")+"##"+PlayerPrefs.GetString("SOUNDVOLUM")+"##"+Charselect+"##"+PlayerPrefs.GetString("SAVE"+Charselect+"_CHARNAME")+"##"+PlayerPrefs.GetString("VER"+Charselect)+"#";
		for(int a = 0 ; a < 99 ; a++){
			// Save keys 0 to 98 are sent in order; key 26 is read as a float and the others as
			// ints.
			if(a == 26) saveData += "#" + PlayerPrefs.GetFloat("SAVE"+Charselect+"_26");
			else saveData += "#" + PlayerPrefs.GetInt("SAVE"+Charselect+"_"+a);
		}
		// PlayerPrefs.GetString returns an empty string for a missing key, so each empty slot
		// still adds its "##" and later slots keep their place.
		for(int i = 0 ; i < Stuff.Length ; i++) saveData += "##" + PlayerPrefs.GetString(stuffKey("STUFF",i));
		for(int i = 0 ; i < Inventory.Length ; i++) saveData += "##" + PlayerPrefs.GetString(stuffKey("INV",i));
		for(int i = 0 ; i < Stash.Length ; i++) saveData += "##" + PlayerPrefs.GetString(stuffKey("STASH",i));
		
		// The whole string goes Base64-encoded in the query, with the frame's deltaTime as a
		// second parameter; the coroutine waits here until the request finishes.
		WWW wwwSave = new WWW("http://www.game-server.example/save?d="+base64encode(saveData)+"&e="+Time.deltaTime);
		yield return wwwSave;
		
		// The close button is re-enabled once the request is over, whatever the reply.
		GameObject.Find("ConfirmButtonClose").GetComponent<UIButton>().isEnabled = true;
	}
}
