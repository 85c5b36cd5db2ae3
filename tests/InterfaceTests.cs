// Interface jobs J21..J30: tooltip, highlights, options, autoloot, minimap, windows, confirm box, story, tutorial.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class InterfaceTests : GameTest
{
	public class retourRecorder : MonoBehaviour {
		public List<int> got = new List<int>();
		void checkRetour(int value) { got.Add(value); }
	}
	const string Town = "CHAPTER_0_TYPE_0";
	static calculatrice Calc { get { return Get<calculatrice>("Calculatrice"); } }
	static characterControl Hero { get { return Get<characterControl>("Hero"); } }
	static void Play() { Load(Town); Host.Wait(1); }
	static Vector3 Pos(string name) { return Obj(name).transform.localPosition; }
	static string Toggle(string name) { return Get<UIButton>(name).tweenTarget.GetComponent<UISprite>().spriteName; }
	static bool Checked(string name) { return Get<UICheckbox>(name).isChecked; }
	static bool Checked(params string[] names) { foreach (string n in names) if (Checked(n)) return true; return false; }

	[Fact]	// J21: the HP bar button shows the tooltip above it with the regen text, a second press hides it; MP moves it to the MP bar.
	public void J21_Tooltip_TogglesWithRegenText()
	{
		Play();
		Press("BUTTON_CHARACTER");
		Press("1_HP_BACKGROUND");
		Assert.Equal(new Vector3(0, 157, 0), Pos("Infobulle"));
		Assert.Equal("Regen HP : " + 0.5f + "/sec.", Get<UILabel>("infobulle_label").text);
		Press("1_HP_BACKGROUND");
		Assert.Equal(-3000f, Pos("Infobulle").x);
		Press("2_MP_BACKGROUND");
		Assert.Equal(new Vector3(0, 117, 0), Pos("Infobulle"));
		Assert.Equal("Regen MP : " + 0.5f + "/sec.", Get<UILabel>("infobulle_label").text);
		NoErrors();
	}

	[Fact]	// J22: skills highlight blinks each second while points remain; rewards highlight blinks only while Retribution is shown.
	public void J22_Highlights_BlinkWhilePointsAndRewards()
	{
		Play();
		UISprite skills = Get<UISprite>("HIGHLIGHT_SKILLS"), rewards = Get<UISprite>("HIGHLIGHT_REWARDS");
		Assert.Equal(4, Calc.PlayerAvailablePoints);
		bool first = skills.enabled;
		Host.Wait(1);
		Assert.NotEqual(first, skills.enabled);
		Host.Wait(1);
		Assert.Equal(first, skills.enabled);
		Assert.False(rewards.enabled);
		Assert.False(Get<highlightrewards>("HIGHLIGHT_REWARDS").working);
		Obj("Retribution").transform.localPosition = new Vector3(0, 0, 0);
		Host.Wait(1.1f);
		Assert.True(Get<highlightrewards>("HIGHLIGHT_REWARDS").working);
		bool shown = rewards.enabled;
		Host.Wait(1.1f);
		Assert.NotEqual(shown, rewards.enabled);
		Calc.PlayerAvailablePoints = 0;
		Host.Wait(1);
		Assert.False(skills.enabled);
		NoErrors();
	}

	[Fact]	// J23: music, sound and barrels toggles mute, switch sprite and save; InitSettings restores them at the next load.
	public void J23_Toggles_MuteSaveAndRestore()
	{
		Play();
		Assert.Equal("fantasy_toggle_on", Toggle("01_MUSIC"));
		Press("01_MUSIC"); Press("02_SOUND"); Press("08_TARGETBARRELS");
		Assert.True(Get<AudioSource>("AUDIO_MUSIC").mute);
		Assert.True(Get<AudioSource>("AUDIO_EFFECTS").mute);
		Assert.Equal(0f, NGUITools.soundVolume);
		Assert.False(Calc.autoBarrils);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("CONFIG_MUSIC"), PlayerPrefs.GetInt("CONFIG_SOUND"), PlayerPrefs.GetInt("CONFIG_AUTOBARILS") });
		Play();
		Assert.True(Get<AudioSource>("AUDIO_MUSIC").mute);
		Assert.True(Get<AudioSource>("AUDIO_EFFECTS").mute);
		foreach (string t in new[] { "01_MUSIC", "02_SOUND", "08_TARGETBARRELS" }) Assert.Equal("fantasy_toggle_off", Toggle(t));
		Press("01_MUSIC"); Press("08_TARGETBARRELS");
		Assert.False(Get<AudioSource>("AUDIO_MUSIC").mute);
		Assert.True(Calc.autoBarrils);
		Assert.Equal("fantasy_toggle_on", Toggle("08_TARGETBARRELS"));
		Assert.Equal(0, PlayerPrefs.GetInt("CONFIG_MUSIC"));
		NoErrors();
	}

	[Fact]	// J24: a radio checkbox press runs its handler: low quality is saved and applied.
	public void J24_RadioOptions_PressSavesAndApplies()
	{
		Play();
		Assert.True(Checked("04_QUALITY_MED"));
		Press("04_QUALITY_LOW");
		Assert.True(Checked("04_QUALITY_LOW"));
		Assert.Equal(-1, PlayerPrefs.GetInt("CONFIG_QUALITY"));
		Assert.Equal(1, QualitySettings.currentLevel);
		Assert.Equal(-1, Calc.genericQuality);
		NoErrors();
	}

	[Fact]	// J25: without the premium flag the autoloot buttons are disabled; with it a press flips and saves the category.
	public void J25_Autoloot_DisabledUnlessPremium()
	{
		Play();
		Assert.False(Host.Press(Obj("06_AUTOLOOT_COMMON")));
		Assert.Equal(0, Calc.autoloot_common);
		Assert.False(PlayerPrefs.HasKey("AUTOLOOT0"));
		Calc.GetPremiumPackage();   // the billing callback's grant, called by this test
		PlayerPrefs.SetInt("AUTOLOOT3", 1);
		Play();
		Assert.Equal("fantasy_toggle_on", Toggle("06_AUTOLOOT_POTIONS"));
		Press("06_AUTOLOOT_BLUE");
		Assert.Equal(1, Calc.autoloot_rares);
		Assert.Equal("fantasy_toggle_on", Toggle("06_AUTOLOOT_BLUE"));
		Assert.Equal(1, PlayerPrefs.GetInt("AUTOLOOT1"));
		Press("06_AUTOLOOT_POTIONS");
		Assert.Equal(0, Calc.autoloot_potions);
		Assert.Equal("fantasy_toggle_off", Toggle("06_AUTOLOOT_POTIONS"));
		Assert.Equal(0, PlayerPrefs.GetInt("AUTOLOOT3"));
		NoErrors();
	}

	[Fact]	// J26: the map button switches the minimap off then on, with its sprite and the inverted mmActive flag saved.
	public void J26_Minimap_SwitchesAndSaves()
	{
		Play();
		KGFMapSystem map = Get<KGFMapSystem>("KGFMapSystem");
		Assert.Equal("fantasy_toggle_on", Toggle("BUTTON_MAP"));
		Press("BUTTON_MAP");
		Assert.False(map.minimapEnabled);
		Assert.Equal("fantasy_toggle_off", Toggle("BUTTON_MAP"));
		Assert.Equal(1, PlayerPrefs.GetInt("mmActive"));
		Assert.Equal(1, Calc.activeMap);
		Press("BUTTON_MAP");
		Assert.True(map.minimapEnabled);
		Assert.Equal("fantasy_toggle_on", Toggle("BUTTON_MAP"));
		Assert.Equal(0, PlayerPrefs.GetInt("mmActive"));
		NoErrors();
	}

	[Fact]	// J27: the quest button opens its window, hides the main one and the map, sets the hero state and pauses.
	public void J27_OpenInventory_Quest()
	{
		Play();
		PlayerPrefs.SetInt("SAVE0_38", 1);
		Press("BUTTON_QUEST");
		Assert.Equal(new Vector3(750, 6.3f, 0), Pos("UIQuest"));
		Assert.Equal(-3000f, Pos("UIMainPanel").x);
		Assert.False(Get<KGFMapSystem>("KGFMapSystem").minimapEnabled);
		Assert.Equal(new[] { false, true, false, false }, new[] { 1, 2, 3, 4 }.Select(i => Get<UISprite>("QUEST" + i + "ON").enabled));
		Assert.Equal(-1, Hero.currentState);
		Assert.Equal(0f, Time.timeScale);
		NoErrors();
	}

	[Fact]	// J27: the skills button opens the spellbook: bars hidden, labels, drag states (its own start: the quest window hides the menu buttons).
	public void J27_OpenInventory_Skills()
	{
		Play();
		Calc.PlayerSpells[22] = 3;
		Press("BUTTON_SKILLS");
		Assert.Equal(new Vector3(630, 6.3f, 0), Pos("UISkills"));
		Assert.False(Get<UISprite>("HP_Base").enabled);
		Assert.Equal("Spell points left: [FFD700]1", Get<UILabel>("SpellsLeanarble").text);
		Assert.Equal("1", Get<UILabel>("level_spell_11").text);
		Assert.Equal("3", Get<UILabel>("level_spell_22").text);
		Assert.True(Get<UIDragObject>("spell_22").enabled);
		Assert.False(Get<UIDragObject>("spell_21").enabled);
		Assert.Equal(Calc.getSpellsInfo_melee(1, 1), Get<UILabel>("SPELL_NAME").text);
		NoErrors();
	}

	[Fact]	// J28: showConfirmBox fills and shows the box; Yes sends checkRetour to the calculatrice, which closes it.
	public void J28_ConfirmBox_ShowsAndYesCloses()
	{
		Play();
		Calc.showConfirmBox(1, 2, Obj("Calculatrice"), "Title", "Content");
		Assert.Equal(Vector3.zero, Pos("UIConfirmBox"));
		Assert.Equal("Title", Get<UILabel>("ConfirmTitle").text);
		Assert.Equal("Content", Get<UILabel>("ConfirmLabel").text);
		Assert.Equal("Yes", Get<UILabel>("ConfirmButtonYesLabel").text);
		Assert.Equal("No", Get<UILabel>("ConfirmButtonNoLabel").text);
		Assert.Equal(-1000f, Pos("ConfirmButtonClose").x);
		Press("ConfirmButtonYes");
		Assert.Equal(-3000f, Pos("UIConfirmBox").x);
		Assert.Equal(new Vector3(569, 6.3f, 0), Pos("UIInventory"));
		NoErrors();
	}

	[Fact]	// J28 rule: the close box shows only Close, enabled, and Close sends its own value to the box's target.
	public void J28_CloseBox_ShowsOnlyCloseWhichSendsItsValue()
	{
		Play();
		retourRecorder rec = new GameObject("receiver").AddComponent<retourRecorder>();
		Get<UIButton>("ConfirmButtonClose").isEnabled = false;
		Calc.showCloseBox(9, rec.gameObject, "T", "C");
		Assert.True(Pos("ConfirmButtonClose").x == 0f && Get<UIButton>("ConfirmButtonClose").isEnabled);
		Assert.Equal(-1000f, Pos("ConfirmButtonYes").x);
		Press("ConfirmButtonClose");
		Assert.Equal(new List<int> { 9 }, rec.got);
		NoErrors();
	}

	[Fact]	// J29: showStory pauses under the story with the player's name; closeStory resumes time and the main window.
	public void J29_Story_ShowAndClose()
	{
		PlayerPrefs.SetString("SAVE0_CHARNAME", "Arthur");
		Play();
		Calc.showStory(0);
		Assert.Equal("Welcome, Arthur. The town needs a hero.", Get<UILabel>("Story_Label").text);
		Assert.Equal(Vector3.zero, Pos("UIStory"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(-3, Hero.currentState);
		Press("ButtonCloseStory");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Hero.currentState);
		Assert.Equal(-3000f, Pos("UIStory").x);
		Assert.Equal(Vector3.zero, Pos("UIMainPanel"));
		NoErrors();
	}

	[Fact]	// J29 rule: a story is shown once per character (LOADCHAR in its key); story 17 names the mode and clears the flags.
	public void J29_Story_OncePerCharacterAnd17Resets()
	{
		Play();
		UILabel label = Get<UILabel>("Story_Label");
		Calc.showStory(5);
		Press("ButtonCloseStory");
		Assert.Equal(1, PlayerPrefs.GetInt("STORY0_5"));
		label.text = "";
		Calc.showStory(5);
		Assert.Equal("", label.text);
		Assert.Equal(1f, Time.timeScale);
		PlayerPrefs.SetInt("LOADCHAR", 2);
		Calc.showStory(5);
		Assert.Equal("An old door leads further down.", label.text);
		Assert.Equal(1, PlayerPrefs.GetInt("STORY2_5"));
		PlayerPrefs.SetInt("LOADCHAR", 0);
		Calc.PlayerMode = 1;
		Calc.showStory(17);
		Assert.Equal("Victory! The Intermediate mode is now open.", label.text);
		Assert.Equal(0, PlayerPrefs.GetInt("STORY0_5"));
		Assert.Equal(0, PlayerPrefs.GetInt("STORY0_17"));
		Assert.Equal(1, PlayerPrefs.GetInt("STORY2_5"));
		Press("ButtonCloseStory");
		label.text = "";
		Calc.showStory(5);
		Assert.Equal("An old door leads further down.", label.text);
		NoErrors();
	}

	[Fact]	// J30: changeTuto opens the tutorial once; next/previous page through the images with the buttons' states; close resumes; TutoOpen reopens.
	public void J30_Tutorial_PagesAndCloses()
	{
		Play();
		Calc.changeTuto();
		UITuto master = Get<UITuto>("Tutoriel");
		Material pic = Obj("TutorielPic").renderer.material;
		UIButton next = Get<UIButton>("TutoNext"), previous = Get<UIButton>("TutoPrevious");
		Assert.Equal(Vector3.zero, Pos("Tutoriel"));
		Assert.Equal(100, PlayerPrefs.GetInt("TUTORIEL"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Same(master.images[0], pic.mainTexture);
		Assert.False(previous.isEnabled);
		Press("TutoNext"); Press("TutoNext");
		Assert.Same(master.images[2], pic.mainTexture);
		Assert.False(next.isEnabled);
		Assert.True(previous.isEnabled);
		Press("TutoPrevious");
		Assert.Same(master.images[1], pic.mainTexture);
		Assert.True(next.isEnabled);
		Press("TutoClose");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, Hero.currentState);
		Assert.Equal(-30000f, Pos("Tutoriel").x);
		Assert.Equal(Vector3.zero, Pos("UIMainPanel"));
		Calc.changeTuto();
		Assert.Equal(-30000f, Pos("Tutoriel").x);
		Press("TutoOpen");
		Assert.Equal(Vector3.zero, Pos("Tutoriel"));
		Assert.Equal(0, master.actual);
		NoErrors();
	}

	[Fact]	// J24 rule: each radio group keeps one checkmark, its handler saves and applies; InitSettings restores all at the next load.
	public void J24_RadioGroups_SaveApplyAndRestore()
	{
		Play();
		Assert.True(Checked("03_CONTROL_TOUCH") && Checked("05_BARRES_LEFT") && Checked("05_CAM_NORMAL"));
		Assert.False(Get<GUILayer>("CAMERA_MAIN").enabled);
		Press("04_QUALITY_HIGH");
		Assert.False(Checked("04_QUALITY_MED", "04_QUALITY_LOW"));
		Assert.Equal(5, QualitySettings.currentLevel);
		Assert.True(Calc.highDef);
		Press("05_CAM_FAR");
		Assert.False(Checked("05_CAM_NORMAL", "05_CAM_CLOSE"));
		Assert.Equal(new Vector3(0.2f, -1.3f, 6.5f), Pos("Eraser"));
		Assert.Equal(1, Hero.CONFIG_CAMERA);
		Press("05_CAM_CLOSE");
		Assert.Equal(new Vector3(0.25f, -1.5f, 4f), Pos("Eraser"));
		Assert.Equal(-1, PlayerPrefs.GetInt("CONFIG_CAMERA"));
		Press("03_CONTROL_JOYSTICK");
		Assert.False(Checked("03_CONTROL_TOUCH"));
		Assert.True(Get<GUILayer>("CAMERA_MAIN").enabled && Get<JoystickCircle>("JoystickTouch").enabled && Get<JoystickCircleForWeb>("JoystickWeb").enabled);
		Assert.Equal(1, Hero.Joymode);
		Press("05_BARRES_UP");
		Assert.False(Checked("05_BARRES_LEFT"));
		Assert.Equal(new Vector3(398, -5, 0), Pos("HP_Current"));
		Assert.Equal(new Vector3(800, 0, 0), Pos("MP_Base"));
		Assert.Equal(90f, Obj("MP_Current").transform.eulerAngles.z);
		Assert.Equal(new[] { 1, -1, 1, 1 }, new[] { "CONFIG_QUALITY", "CONFIG_CAMERA", "CONFIG_CONTROL", "BARRE_POSITION" }.Select(k => PlayerPrefs.GetInt(k)));
		Play();
		Assert.True(Checked("04_QUALITY_HIGH") && Checked("05_CAM_CLOSE") && Checked("03_CONTROL_JOYSTICK") && Checked("05_BARRES_UP"));
		Assert.False(Checked("04_QUALITY_MED", "05_CAM_NORMAL", "03_CONTROL_TOUCH", "05_BARRES_LEFT"));
		Assert.Equal(-1, Hero.CONFIG_CAMERA);
		Assert.Equal(1, Hero.Joymode);
		Assert.Equal(new Vector3(400, 0, 0), Pos("HP_Base"));
		Press("03_CONTROL_TOUCH");
		Assert.False(Get<GUILayer>("CAMERA_MAIN").enabled || Get<JoystickCircle>("JoystickTouch").enabled);
		Assert.Equal(0, Hero.Joymode);
		Press("05_BARRES_LEFT");
		Assert.Equal(new Vector3(-5, -600, 0), Pos("MP_Current"));
		Assert.Equal(0f, Obj("MP_Current").transform.eulerAngles.z);
		NoErrors();
	}

	[Fact]	// J24 rule: on a screen under 1000 px, high quality is out of view and a saved high is refused: medium is checked, saved and applied instead.
	public void J24_QualityHigh_NarrowScreenFallsBackToMedium()
	{
		Play();
		Press("04_QUALITY_HIGH");
		Screen.width = 800;
		Play();
		Assert.Equal(-1000f, Pos("04_QUALITY_HIGH").x);
		Assert.False(Host.Press(Obj("04_QUALITY_HIGH")));
		Assert.True(Checked("04_QUALITY_MED"));
		Assert.False(Checked("04_QUALITY_HIGH", "04_QUALITY_LOW"));
		Assert.Equal(0, PlayerPrefs.GetInt("CONFIG_QUALITY"));
		Assert.Equal(3, QualitySettings.currentLevel);
		Assert.False(Calc.highDef);
		NoErrors();
	}
}
