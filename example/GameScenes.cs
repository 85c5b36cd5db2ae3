// The game scenes as the engine's player would load them: the town, one dungeon level and the arena, with the objects, components, prefabs and inspector values their scripts find, get or are handed.
using System;
using UnityEngine;

public static class GameScenes {

	/// <summary>
	/// Builds the scene matching the name and returns true, or builds nothing and returns false for
	/// any other name; Scenes.Build hands that false back as its own result. Each matched scene
	/// first gets the shared objects from Game(), then its own.
	/// </summary>
	public static bool Build(string name) {
		// Game() must run before Town(), because Town finds "Hero" by name and reads the HUDprefab
		// that Game sets on it.
		if (name == "CHAPTER_0_TYPE_0") { Game(); Town(); return true; }
		// Game() runs first here too, so that the dungeon level gets the shared hero, camera and
		// interface.
		if (name == "CHAPTER_1_TYPE_1") { Game(); Level(); return true; }
		// The arena is a chapter 0 scene: arena.cs sets CurrentLevel 0 and the save keeps level 0 there.
		if (name == "CHAPTER_0_TYPE_1") { Game(); Arena(); return true; }
		return false;
	}

	// ---------- helpers ----------

	static GameObject Obj(string name, GameObject parent, params Type[] comps) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		// Components are added in the order given. An empty list leaves only the Transform.
		foreach (Type t in comps) go.AddComponent(t);
		return go;
	}
	/// <summary>
	/// Returns the same object so that calls can chain. For example, At(Obj(...), -3000, 0, 0)
	/// builds an object and parks it in one expression.
	/// </summary>
	static GameObject At(GameObject go, float x, float y, float z) { go.transform.localPosition = new Vector3(x, y, z); return go; }
	static T Get<T>(GameObject go) where T : class { return go.GetComponent<T>(); }
	static UILabel Label(string name, GameObject parent, string text = "") { UILabel l = Obj(name, parent).AddComponent<UILabel>(); l.text = text; return l; }
	/// <summary>
	/// Passing on = false leaves the sprite component disabled. Debuff icons, highlights and
	/// selectors start this way.
	/// </summary>
	static UISprite Sprite(string name, GameObject parent, string sprite = "", bool on = true) { UISprite s = Obj(name, parent).AddComponent<UISprite>(); s.spriteName = sprite; s.enabled = on; return s; }
	/// A pressable widget: a collider (NGUI's camera sends presses to it), an icon child "Background" and its scripts.
	static GameObject Widget(string name, GameObject parent, params Type[] scripts) {
		// The child must keep the name "Background": Button and the autoloot setup look it up with
		// transform.Find.
		GameObject go = Obj(name, parent, typeof(BoxCollider));
		Sprite("Background", go);
		foreach (Type t in scripts) go.AddComponent(t);
		return go;
	}
	/// A UIButton whose tween target is its Background sprite.
	static GameObject Button(string name, GameObject parent, params Type[] scripts) {
		GameObject go = Widget(name, parent, scripts);
		// The tween target is found by name, so renaming the child in Widget would make Find
		// return null here.
		go.AddComponent<UIButton>().tweenTarget = go.transform.Find("Background").gameObject;
		return go;
	}
	static GameObject Window(string name, GameObject parent) { return At(Obj(name, parent, typeof(UIDragObject)), -3000, 0, 0); }
	/// <summary>
	/// Every prefab goes through Host.MakePrefab, and the object it returns is what scripts are
	/// handed.
	/// </summary>
	static GameObject Prefab(GameObject go) { return Host.MakePrefab(go); }
	/// <summary>
	/// Calls make with 0 to count-1 in order. For example, Prefabs(48, ...) gives visual_0 to
	/// visual_47 at indexes 0 to 47.
	/// </summary>
	static GameObject[] Prefabs(int count, Func<int, GameObject> make) {
		GameObject[] all = new GameObject[count];
		for (int i = 0; i < count; i++) all[i] = Prefab(make(i));
		return all;
	}
	/// Legacy animation (its clips are art: the stand-in makes their states when asked).
	static GameObject Anim(GameObject go) { go.AddComponent<Animation>(); return go; }
	/// <summary>
	/// Places two boundary markers at opposite corners relative to the area. With size 10, they sit
	/// at local (-10,0,-10) and (10,0,10).
	/// </summary>
	static GameObject Area(string name, GameObject parent, float size) {
		GameObject go = Obj(name, parent);
		At(Obj("spawn_boundary_1", go), -size, 0, -size);
		At(Obj("spawn_boundary_2", go), size, 0, size);
		return go;
	}

	// ---------- prefabs ----------

	static GameObject Monster(string name, bool elite) {
		// Builds a monster with no parent, then returns it as a prefab rather than as a scene
		// object.
		GameObject go = Obj(name, null, typeof(BoxCollider), typeof(monster));
		Anim(go);
		Get<monster>(go).isElite = elite;
		// Only elites get the groundGlow child.
		if (elite) Obj("groundGlow", go);
		// refBar is handed the ShowHP of an HPBar child, which also carries a UISprite.
		go.AddComponent<refBar>().HPSrite = Obj("HPBar", go, typeof(UISprite), typeof(ShowHP)).GetComponent<ShowHP>();
		return Prefab(go);
	}
	static GameObject[] Family(string name, bool elite) { return new GameObject[] { Monster(name, elite) }; }
	/// family1..5, then elite1..4 (elites glow on the ground).
	static GameObject[][] Families() {
		// Indexes 0 to 4 give the non-elite monster_family1 to monster_family5. Indexes 5 to 8
		// give the elites monster_elite1 to monster_elite4; for example, i = 6 makes
		// "monster_elite2".
		GameObject[][] f = new GameObject[9][];
		for (int i = 0; i < 9; i++) f[i] = Family(i < 5 ? "monster_family" + (i + 1) : "monster_elite" + (i - 4), i >= 5);
		return f;
	}

	/// lootDrop prefabs by name: bag of an item (three quality highlights), gold, gem, scroll, HP and MP potions.
	static GameObject Loot(string name, int choiceFamily, int forceFamily) {
		GameObject go = Obj(name, null, typeof(lootDrop));
		lootDrop l = Get<lootDrop>(go);
		l.choiceFamily = choiceFamily;
		l.forceFamily = forceFamily;
		// The three highlight children are stored in index order 0, 1, 2.
		l.highlight = new GameObject[] { Obj("highlight0", go), Obj("highlight1", go), Obj("highlight2", go) };
		return Prefab(go);
	}

	/// <summary>
	/// Returns a scene object, not a prefab. Level wraps its chests in Prefab, while Arena keeps
	/// its chest in the scene.
	/// </summary>
	static GameObject Chest(string name, GameObject parent, bool isChest, int qualityMax, int min, int max, GameObject[] loots) {
		GameObject go = Obj(name, parent, typeof(BoxCollider), typeof(chestLoot));
		// Only real chests get an Animation; the bookshelf, built with isChest false, has none.
		if (isChest) Anim(go);
		chestLoot c = Get<chestLoot>(go);
		c.isChest = isChest; c.qualityMax = qualityMax; c.nombreMin = min; c.nombreMax = max; c.Loots = loots;
		return go;
	}

	// ---------- the game interface and the objects every game scene shares ----------

	static readonly string[] Stats = { "0_TITLE", "STATS_TITLE", "0_LEVEL_VALUE", "1_HP_VALUE", "2_MP_VALUE", "3_GOLD_VALUE", "4_XP_VALUE",
		"5_STR_VALUE", "6_INT_VALUE", "7_DEX_VALUE", "8_VIT_VALUE", "5_STR_BONUS", "6_INT_BONUS", "7_DEX_BONUS", "8_VIT_BONUS",
		"9_POINTS_VALUE", "10_ARMOR_VALUE", "11_RESIST_VALUE", "12_SPEED_VALUE", "13_DMG_VALUE" };
	/// <summary>
	/// The order is STR, DEX, INT, VIT, which is not the order of the stat labels' numbers. Index i
	/// becomes skill i+1, so "7_DEX" is skill 2.
	/// </summary>
	static readonly string[] Signs = { "5_STR", "7_DEX", "6_INT", "8_VIT" };   // buttonChangeSkill.skill 1..4
	/// <summary>
	/// Rows that share a group name share one parent object, which becomes their radioButtonRoot.
	/// </summary>
	static readonly string[,] Radios = {   // group, checkbox, calculatrice handler
		{ "03_CONTROL", "03_CONTROL_JOYSTICK", "ControlJoystick" }, { "03_CONTROL", "03_CONTROL_TOUCH", "ControlTouch" },
		{ "04_QUALITY", "04_QUALITY_HIGH", "QualityHi" }, { "04_QUALITY", "04_QUALITY_MED", "QualityMed" }, { "04_QUALITY", "04_QUALITY_LOW", "QualityLow" },
		{ "05_BARRES", "05_BARRES_LEFT", "BarreLeft" }, { "05_BARRES", "05_BARRES_UP", "BarreUp" },
		{ "05_CAM", "05_CAM_CLOSE", "CameraClose" }, { "05_CAM", "05_CAM_NORMAL", "CameraNormal" }, { "05_CAM", "05_CAM_FAR", "CameraFar" } };
	/// <summary>
	/// Each row gives a button name and the function its click calls on the calculatrice object.
	/// </summary>
	static readonly string[,] Toggles = { { "01_MUSIC", "switchmusic" }, { "02_SOUND", "switchsound" }, { "08_TARGETBARRELS", "switchbarreltarget" } };
	/// <summary>
	/// The index of each name becomes that button's typeloot.
	/// </summary>
	static readonly string[] Autoloots = { "06_AUTOLOOT_COMMON", "06_AUTOLOOT_BLUE", "06_AUTOLOOT_SCROLLS", "06_AUTOLOOT_POTIONS" };   // typeloot 0..3
	/// <summary>
	/// Panel names sit at even indexes and their buttons at the following odd ones. School s holds
	/// spell ids 10(s+1)+1 to 10(s+1)+7.
	/// </summary>
	static readonly string[] Schools = { "Panel_MELEE", "Button_melee", "Panel_VOIDMAGIC", "Button_voidmagic",
		"Panel_RITUALIST", "Button_Ritualist", "Panel_ELEMENTALIST", "Button_Elementalist" };   // spells 11.., 21.., 31.., 41..

	/// Builds what the town, the level and the arena share.
	static void Game() {
		// Prefabs handed to the calculatrice.
		GameObject dummy = Obj("stuff", null, typeof(BoxCollider), typeof(UIPanel), typeof(UIDragObject), typeof(itemStuff));
		Sprite("Background", dummy);
		GameObject[] representations = Prefabs(48, i => Obj("visual_" + i, null));
		// Spell icons index this array by spell id, and the ids go up to 47, so it needs at least
		// 48 entries.
		GameObject[] spellsButtons = Prefabs(48, i => Widget("spellcast_" + i, null));
		GameObject[] charType = Prefabs(4, i => Anim(Obj("model_" + i, null)));

		// Engine-side objects.
		Obj("AUDIO_MUSIC", null, typeof(AudioSource));
		Obj("AUDIO_EFFECTS", null, typeof(AudioSource));
		// The Eraser is a child of the main camera, so it follows the camera at a fixed local
		// offset.
		GameObject cam = Obj("CAMERA_MAIN", null, typeof(Camera), typeof(GUILayer));
		At(Obj("Eraser", cam, typeof(BoxCollider), typeof(eraser)), 0.55f, -1f, 4f);
		Obj("KGFMapSystem", null, typeof(KGFMapSystem));
		Obj("JoystickTouch", null, typeof(JoystickCircle));
		Obj("JoystickWeb", null, typeof(JoystickCircleForWeb));
		Obj("TargetArea", null, typeof(targetArea));
		Obj("HUDRoot", null, typeof(HUDRoot));

		GameObject heroGo = Obj("Hero", null, typeof(BoxCollider), typeof(NavMeshAgent), typeof(characterControl));
		characterControl hero = Get<characterControl>(heroGo);
		// Gives the hero 73 clips, named sound_0 to sound_72.
		hero.sounds = new AudioClip[73];
		for (int i = 0; i < hero.sounds.Length; i++) hero.sounds[i] = new AudioClip { name = "sound_" + i };
		GameObject hud = Obj("HUD_TEXT", null, typeof(UIFollowTarget), typeof(HUDText));
		Label("text", hud);
		// The HUD text object gets its label child before it becomes a prefab. Town later reads
		// this prefab back through the hero.
		hero.HUDprefab = Prefab(hud);

		// calcGo is kept as the target for the option buttons, the checkboxes and the confirm box.
		GameObject calcGo = Obj("Calculatrice", null, typeof(calculatrice), typeof(adsControl));
		calculatrice calc = Get<calculatrice>(calcGo);   // its arrays (Inventory, Stuff...) are rebuilt in Start
		calc.dummy = Prefab(dummy);
		calc.Representations = representations;
		calc.SpellsButtons = spellsButtons;
		calc.charType = charType;

		// The NGUI interface.
		GameObject root = Obj("UI Root", null);
		GameObject guiCam = Obj("GUICamera", root, typeof(Camera));
		// Panel holds the windows, and PanelUI holds the main HUD. Arena finds PanelUI by name to
		// add its message.
		GameObject panel = Obj("Panel", guiCam, typeof(UIPanel));
		GameObject panelUI = Obj("PanelUI", guiCam, typeof(UIPanel));

		// Main window: bars, potions, spell boxes, buff bar, menu buttons.
		GameObject main = Obj("UIMainPanel", panelUI);
		GameObject topLeft = Obj("AnchorTopLeft", main, typeof(UIAnchor));
		GameObject bottom = Obj("AnchorBottom", main, typeof(UIAnchor));
		GameObject bottomRight = Obj("AnchorBottomRight", main, typeof(UIAnchor));
		At(Sprite("HP_Base", topLeft).gameObject, 0, -195.8f, 0);
		At(Sprite("HP_Current", topLeft).gameObject, -5, -195, 0);
		At(Sprite("MP_Base", topLeft).gameObject, 0, -603, 0);
		At(Sprite("MP_Current", topLeft).gameObject, -5, -600, 0);
		Label("HP_Potion_num", Button("HP_Potion", bottomRight));
		Label("MP_Potion_num", Button("MP_Potion", bottomRight));
		hero.DEBUF_1 = Sprite("DEBUF_1", topLeft, "debuf_poison", false);
		hero.DEBUF_2 = Sprite("DEBUF_2", topLeft, "debuf_burn", false);
		hero.DEBUF_3 = Sprite("DEBUF_3", topLeft, "debuf_stun", false);
		hero.BOOST_35 = Sprite("BOOST_35", topLeft, "boost_35", false);
		GameObject spellBar = Obj("SPELLBAR", main);   // not under an anchor: the spells are dropped on it from the open spellbook, which sends the anchors away
		// Creates three drop boxes at x 100, 200 and 300 along the spell bar.
		for (int i = 1; i <= 3; i++) At(Obj("BOXBG" + i, spellBar, typeof(BoxCollider), typeof(DragDropContainer), typeof(UISprite)), 100 * i, 0, 0);
		Sprite("ACTIVE_SPELL_SELECTOR", spellBar, "", false);
		// The buff bar starts at the tween's from position, so that its first play does not jump.
		GameObject buffPanel = At(Obj("BUFFBAR", bottom, typeof(TweenPosition)), -550, 100, 0);
		TweenPosition tween = Get<TweenPosition>(buffPanel);
		// The tween is disabled so it does not slide until something enables it.
		tween.from = new Vector3(-550, 100, 0); tween.to = new Vector3(0, 100, 0); tween.enabled = false;
		GameObject buffButton = Widget("BUFFBAR_BUTTON", buffPanel, typeof(UISprite), typeof(buffbarengine));
		buffbarengine buff = Get<buffbarengine>(buffButton);
		buff.mypanel = buffPanel.transform; buff.tweenMovement = tween; buff.thisSprite = Get<UISprite>(buffButton);
		UIButton[] buffs = new UIButton[6];
		// Buttons BUFF_32 to BUFF_37 go to spell32 to spell37 in the same order.
		for (int i = 0; i < 6; i++) buffs[i] = Get<UIButton>(Button("BUFF_" + (32 + i), buffPanel));
		buff.spell32 = buffs[0]; buff.spell33 = buffs[1]; buff.spell34 = buffs[2]; buff.spell35 = buffs[3]; buff.spell36 = buffs[4]; buff.spell37 = buffs[5];
		Button("BUTTON_MAP", main, typeof(buttonMap));
		Sprite("HIGHLIGHT_SKILLS", main, "highlight", false).gameObject.AddComponent<highlightskills>();
		Sprite("HIGHLIGHT_REWARDS", main, "highlight", false).gameObject.AddComponent<highlightrewards>();
		GameObject story = Window("UIStory", panel);
		GameObject quests = Window("UIQuest", panel);
		GameObject inventory = Window("UIInventory", panel);
		GameObject merchant = Window("UIMerchant", panel);
		GameObject stats = Window("UIStats", panel);
		GameObject skills = Window("UISkills", panel);
		string[,] menu = { { "BUTTON_CHARACTER", "UIStats" }, { "BUTTON_INVENTORY", "UIInventory" }, { "BUTTON_SKILLS", "UISkills" },
			{ "BUTTON_QUEST", "UIQuest" }, { "BUTTON_MERCHANT", "UIMerchant" } };
		for (int i = 0; i < menu.GetLength(0); i++) {
			openInventory open = Button(menu[i, 0], bottomRight, typeof(openInventory)).GetComponent<openInventory>();
			open.target = GameObject.Find(menu[i, 1]);
			open.state = -1;   // the hero in a menu
		}

		// Character sheet.
		foreach (string s in Stats) Label(s, stats);
		// The inner loop runs sens 1 and then -1, and stops at -3. For i = 0 it makes 5_STR_PLUS
		// (skill 1, sens 1) and 5_STR_MINUS (skill 1, sens -1).
		for (int i = 0; i < 4; i++)
			for (int sens = 1; sens >= -1; sens -= 2) {
				buttonChangeSkill b = Widget(Signs[i] + (sens > 0 ? "_PLUS" : "_MINUS"), stats, typeof(buttonChangeSkill)).GetComponent<buttonChangeSkill>();
				b.skill = i + 1; b.sens = sens;
			}
		// The tooltip value 1 marks the HP background and 2 marks the MP background. The Infobulle
		// holder below is parked off view.
		At(Widget("1_HP_BACKGROUND", stats, typeof(buttonTooltip)), 0, 100, 0).GetComponent<buttonTooltip>().value = 1;
		At(Widget("2_MP_BACKGROUND", stats, typeof(buttonTooltip)), 0, 60, 0).GetComponent<buttonTooltip>().value = 2;
		Label("infobulle_label", At(Obj("Infobulle", stats), -3000, 0, 0));

		// Inventory, equipment, stash.
		for (int i = 1; i <= 18; i++) Widget("INV_EMPTY_" + i, inventory);
		for (int i = 1; i <= 9; i++) Widget("STUFF_EMPTY_" + i, inventory);
		Sprite("INVENTORY_ACTIVE", inventory, "active", false);
		Label("inventaireDetail", inventory);
		Label("INV_GOLD_VALUE", inventory);
		Label("INV_GEM_VALUE", inventory);
		// The drop button starts disabled.
		Get<UIButton>(Button("ButtonDrop", inventory, typeof(buttonDestroy))).isEnabled = false;
		GameObject stash = Window("UIStash", panel);
		// The stash window holds 36 slots, numbered from 1.
		for (int i = 1; i <= 36; i++) Widget("STASH_EMPTY_" + i, stash);
		Sprite("STASH_ACTIVE", stash, "active", false);

		// Merchant.
		foreach (string list in new[] { "MERCHANT_WEAPONS", "MERCHANT_POTIONS", "MERCHANT_MAGIC", "MERCHANT_RANDOM" }) {
			GameObject l = Obj(list, merchant);
			for (int i = 1; i <= 18; i++) Widget(list + "_" + i, l);
		}
		Sprite("MERCHANT_ACTIVE", merchant, "active", false);
		Label("merchantDetail", merchant);
		// The sell button starts disabled, with the label "--".
		GameObject sell = Button("ButtonMerchant", merchant, typeof(buttonMerchant));
		Get<UIButton>(sell).isEnabled = false;
		Label("ButtonMerchant_label", sell, "--");
		buttonConfirm close = Get<buttonConfirm>(At(Button("ButtonCloseMerchant", merchant, typeof(buttonConfirm)), 200, 200, 0));
		close.target = sell; close.value = 3;   // buttonMerchant.checkRetour(3): back to the main window

		// Upgrade.
		GameObject upgrade = Window("UIUpgrade", panel);
		Get<UIButton>(Button("ButtonEnchant", upgrade, typeof(acceptEnchant))).isEnabled = false;
		// The gem price buttons step by +1 and -1.
		Button("GEM_PLUS", upgrade, typeof(buttonChangeGems)).GetComponent<buttonChangeGems>().sens = 1;
		Button("GEM_MINUS", upgrade, typeof(buttonChangeGems)).GetComponent<buttonChangeGems>().sens = -1;
		Button("ButtonCancelEnchant", upgrade, typeof(cancelEnchant));
		Label("GEM_PRICE", upgrade, "--");
		Label("UPGRADE_RESULT", upgrade);
		Sprite("FALSE_UPGRADE", upgrade, "false_upgrade", false);

		// Spellbook: four schools of seven spells, each icon draggable onto the spell boxes.
		Obj("SPELLBOOK", skills, typeof(initSpellbook));
		Label("SPELL_NAME", skills);
		Label("SpellsLeanarble", skills);
		Sprite("SPELL_ACTIVE", skills, "active");
		Sprite("SPECIALITY_ACTIVE", skills, "active");
		for (int s = 0; s < 4; s++) {
			// The first school's panel sits at y 0, and the other three sit at y 1000, out of
			// view. Each school button is handed its panel.
			GameObject school = At(Obj(Schools[2 * s], skills), -500, s == 0 ? 0 : 1000, 0);
			Button(Schools[2 * s + 1], skills, typeof(changeSPEPanel)).GetComponent<changeSPEPanel>().Panel = school;
			for (int k = 1; k <= 7; k++) {
				// The id is ten times the school number plus the position. For example, s = 2 and
				// k = 3 give spell 33.
				int id = 10 * (s + 1) + k;
				GameObject icon = At(Widget("spell_" + id, school, typeof(UIDragObject), typeof(lookSpell), typeof(releaseSpell)), 60 * k, 0, 0);
				Label("level_spell_" + id, icon, "0");
				Get<lookSpell>(icon).spell = id;
				Get<releaseSpell>(icon).spellNum = id;
				// Each icon gets the spellsButtons prefab at the index equal to its own id, which
				// ranges from 11 to 47.
				Get<releaseSpell>(icon).Button = spellsButtons[id];
			}
		}

		// Quests.
		for (int i = 1; i <= 4; i++) Sprite("QUEST" + i + "ON", quests, "quest_on");

		// Options: music, sound and barrels toggles, radio groups, autoloot.
		GameObject options = At(Window("UIOptions", panel), 0, 0, 0);   // where showWindow("options") shows it: no line here opens it
		for (int i = 0; i < Toggles.GetLength(0); i++) {
			buttonGenericClick b = Button(Toggles[i, 0], options, typeof(buttonGenericClick)).GetComponent<buttonGenericClick>();
			b.target = calcGo; b.function = Toggles[i, 1];
		}
		for (int i = 0; i < Radios.GetLength(0); i++) {
			// The group is found first, so only the first row of a group creates it. For example,
			// the three 05_CAM rows share one parent, which is their radio root.
			GameObject group = GameObject.Find(Radios[i, 0]) ?? Obj(Radios[i, 0], options);
			UICheckbox c = Widget(Radios[i, 1], group, typeof(UICheckbox)).GetComponent<UICheckbox>();
			c.eventReceiver = calcGo; c.functionName = Radios[i, 2]; c.radioButtonRoot = group.transform;
		}
		for (int i = 0; i < 4; i++) {
			GameObject b = Button(Autoloots[i], options, typeof(autoloot));
			Get<autoloot>(b).typeloot = i;
			// The autoloot script is handed the Background sprite that Widget created.
			Get<autoloot>(b).background = Get<UISprite>(b.transform.Find("Background").gameObject);
		}

		// Confirm box.
		GameObject confirm = Window("UIConfirmBox", panel);
		Label("ConfirmTitle", confirm);
		Label("ConfirmLabel", confirm);
		Label("ConfirmButtonYesLabel", Button("ConfirmButtonYes", confirm, typeof(buttonConfirm)));
		Label("ConfirmButtonNoLabel", Button("ConfirmButtonNo", confirm, typeof(buttonConfirm)));
		Button("ConfirmButtonClose", confirm, typeof(buttonConfirm));
		// This runs after all three buttons exist, so Yes, No and Close all get the calculatrice
		// target.
		foreach (buttonConfirm b in confirm.GetComponentsInChildren<buttonConfirm>()) b.target = calcGo;   // calculatrice.checkRetour closes the box

		// Story, tutorial, loader, rewards, the items' temporary holder.
		Label("Story_Label", story);
		Button("ButtonCloseStory", story, typeof(closeStory));
		// The tutorial is parked at x -30000. Its own UITuto is the master that holds the three
		// page images.
		GameObject tuto = At(Obj("Tutoriel", panel, typeof(UITuto)), -30000, 0, 0);
		UITuto master = Get<UITuto>(tuto);
		master.images = new Texture[] { new Texture2D(), new Texture2D(), new Texture2D() };
		Obj("TutorielPic", tuto, typeof(MeshRenderer));
		string[] pages = { "TutoNext", "TutoPrevious", "TutoClose" };   // UITuto.action 1..3, paging through the parent's images
		for (int i = 0; i < 3; i++) Button(pages[i], tuto, typeof(UITuto)).GetComponent<UITuto>().action = i + 1;
		// GetComponentsInChildren includes the tutorial's own UITuto, so the master also points to
		// itself. The Find calls work because the page buttons already exist.
		foreach (UITuto t in tuto.GetComponentsInChildren<UITuto>()) {
			t.master = master;
			t.NextButton = Get<UIButton>(GameObject.Find("TutoNext"));
			t.PreviousButton = Get<UIButton>(GameObject.Find("TutoPrevious"));
		}
		Button("TutoOpen", main, typeof(UITuto)).GetComponent<UITuto>().action = 4;   // on the main window, which closing the tutorial shows
		GameObject loader = Obj("Loader", panel);
		Label("loaderTips", loader);
		// loaderpic is handed the UITexture on its own object.
		GameObject pic = Obj("loaderPic", loader, typeof(UITexture), typeof(loaderpic));
		Get<loaderpic>(pic).loader = Get<UITexture>(pic);
		At(Obj("Retribution", panel), -3000, 0, 0);
		Obj("UITemp", panel);
	}

	// ---------- the three scenes ----------

	/// The town: spawn anchors, the merchants, the wizard and the stash with their name labels, map sections.
	static void Town() {
		At(Obj("SPAWNFROM_0", null), 0, 0, 0);
		At(Obj("SPAWNFROM_1", null), 20, 0, 0);
		At(Obj("SPAWNFROM_Potion", null), 0, 0, 20);
		Obj("AREA_BACK", null, typeof(BoxCollider));
		// This relies on Game() having built "Hero" and set its HUDprefab.
		GameObject hud = GameObject.Find("Hero").GetComponent<characterControl>().HUDprefab;
		string[] npcs = { "ARMOR", "POTIONS", "RANDOM", "NPC_wizard", "Stash" };
		for (int i = 0; i < npcs.Length; i++) {
			// NPCs stand in a row at z 30 and x = 10 × index, from ARMOR at x 0 to Stash at x 40.
			GameObject npc = At(Anim(Obj(npcs[i], null, typeof(BoxCollider))), 10 * i, 0, 30);
			npc.AddComponent<npcReaction>();
			merchant_name label = npc.AddComponent<merchant_name>();
			// The name label prefixes "NPC_" to the upper-cased name. For example, "NPC_wizard"
			// gives "NPC_NPC_WIZARD" and the identifier "HUD_NPC_wizard".
			label.HUDprefab = hud; label.merchantName = "NPC_" + npcs[i].ToUpper(); label.GOidentifier = "HUD_" + npcs[i]; label.target = npc.transform;
		}
		// The two map sections carry levelToDestroy 1 and 5.
		At(Obj("MAP_SECTION_1", null, typeof(autoDetroyLevel)), 0, 0, 50).GetComponent<autoDetroyLevel>().levelToDestroy = 1;
		At(Obj("MAP_SECTION_5", null, typeof(autoDetroyLevel)), 50, 0, 50).GetComponent<autoDetroyLevel>().levelToDestroy = 5;
	}

	static GameObject[] Loots() {
		// The indexes are: 0 bag, 1 gold, 2 gem, 3 scroll, 4 HP potion, 5 mana potion. Only the
		// potions have a forceFamily (20 and 21); the others have -1.
		GameObject[] loots = { Loot("lootBag", 1, -1), Loot("lootGold", 4, -1), Loot("lootGem", 5, -1), Loot("lootScroll", 3, -1),
			Loot("lootPotionHP", 2, 20), Loot("lootPotionMana", 2, 21) };
		// Only the two potions are registered as resources, under "Loots/" paths.
		Host.AddResource("Loots/lootPotionHP", loots[4]);
		Host.AddResource("Loots/lootPotionMana", loots[5]);
		return loots;
	}

	/// A dungeon level of chapter 1: stairs anchors, a monster group, the chapter boss, chests, a potion, doors, walls.
	static void Level() {
		GameObject[] loots = Loots();
		At(Obj("SPAWN_FROMUP", null), 0, 0, 0);
		At(Obj("SPAWN_FROMDOWN", null), 100, 0, 100);
		// The monster camera exists but starts disabled.
		Obj("cameramonster", null, typeof(Camera)).GetComponent<Camera>().enabled = false;

		// An area of size 10 at (30,0,30) puts its boundaries at world (20,0,20) and (40,0,40).
		spawner group = At(Area("SPAWNER_1", null, 10), 30, 0, 30).AddComponent<spawner>();
		GameObject[][] f = Families();
		group.family1 = f[0]; group.family2 = f[1]; group.family3 = f[2]; group.family4 = f[3]; group.family5 = f[4];
		group.elite1 = f[5]; group.elite2 = f[6]; group.elite3 = f[7]; group.elite4 = f[8];
		spawn_lefaric boss = At(Obj("SPAWN_BOSS", null), 80, 0, 80).AddComponent<spawn_lefaric>();
		boss.Boss = Monster("lefaric", true);
		boss.levelToSpawn = 4;

		// The chests draw only from the bag, gold and gem loots.
		GameObject[] chestLoots = { loots[0], loots[1], loots[2] };
		GameObject[] chests = new GameObject[5];
		// Integer division sets the values: chest 0 has quality 0 and count 1 to 1, chest 3 has
		// quality 1 and count 2 to 4, and chest 4 has quality 2 and count 3 to 5.
		for (int i = 0; i < 5; i++) chests[i] = Prefab(Chest("chest_" + i, null, true, i / 2, 1 + i / 2, 1 + i, chestLoots));
		At(Obj("CHEST_SPAWN", null), 20, 0, 60).AddComponent<generateChest>().Chests = chests;
		generateChest shelf = At(Obj("BOOKSHELF_SPAWN", null), 40, 0, 60).AddComponent<generateChest>();
		// The bookshelf is a single prefab with no Animation, and its only loot is the scroll.
		shelf.Chests = new[] { Prefab(Chest("bookshelf", null, false, 0, 1, 1, new[] { loots[3] })) };
		shelf.isBibliotheque = true;
		At(Obj("POTION_SPAWN", null, typeof(potiongenerator)), 10, 0, 40);

		// The two doors get doorType 0 and 1.
		Anim(At(Obj("DOOR_1", null, typeof(BoxCollider)), 0, 0, 20)).AddComponent<doorAction>().doorType = 0;
		Anim(At(Obj("DOOR_2", null, typeof(BoxCollider)), 0, 0, 70)).AddComponent<doorAction>().doorType = 1;
		// Each wall piece has a mesh child at its own position.
		foreach (string piece in new[] { "wall", "arch", "corner", "ceil" }) {
			GameObject p = At(Obj(piece, null, typeof(BoxCollider)), 5, 0, 5);
			Obj("mesh", p, typeof(MeshRenderer));
		}
	}

	/// The arena: its obelisk runs the waves of two spawners and the boss spawner, refills two potions, then shows its chest.
	static void Arena() {
		GameObject[] loots = Loots();
		At(Obj("SPAWNFROM_0", null), 0, 0, 0);
		GameObject[][] f = Families();
		arenaSpawner[] spawners = new arenaSpawner[2];
		for (int i = 0; i < 2; i++) {
			// With i = 0 and 1, the two spawners sit at x -15 and 15, and each area has size 8.
			arenaSpawner s = spawners[i] = At(Area("ARENA_SPAWNER_" + (i + 1), null, 8), 30 * i - 15, 0, 30).AddComponent<arenaSpawner>();
			s.family1 = f[0]; s.family2 = f[1]; s.family3 = f[2]; s.family4 = f[3]; s.family5 = f[4];
			s.elite1 = f[5]; s.elite2 = f[6]; s.elite3 = f[7]; s.elite4 = f[8];
		}
		arenaBossSpawner bossSpawner = At(Area("ARENA_BOSS_SPAWNER", null, 5), 0, 0, 40).AddComponent<arenaBossSpawner>();
		bossSpawner.arrayToSpawn = new[] { Monster("arena_boss", true) };
		potiongenerator[] potions = new potiongenerator[2];
		for (int i = 0; i < 2; i++) potions[i] = At(Obj("ARENA_POTION_" + (i + 1), null), 20 * i - 10, 0, 10).AddComponent<potiongenerator>();
		// The arena chest stays in the scene rather than becoming a prefab. It has quality 2,
		// holds 2 to 3 items and drops only bags.
		GameObject chest = At(Chest("ARENA_CHEST", null, true, 2, 2, 3, new[] { loots[0] }), 0, 0, 20);
		Get<chestLoot>(chest).isArenaChest = true;

		arena obelisk = At(Obj("ARENA", null), 0, 0, -10).AddComponent<arena>();
		obelisk.spawners = spawners;
		obelisk.potions = potions;
		obelisk.bossSpawner = bossSpawner;
		obelisk.levelName = "Arena";
		obelisk.chest = chest;
		// This finds PanelUI by name, so Game() must have run first.
		obelisk.myMessage = Label("ARENA_MESSAGE", GameObject.Find("PanelUI"));
	}
}
