// Title, menus and loading jobs J1..J11: intro, links, language, chapter map, back, decor, gated objects, animationPlay, preloader, loader picture and tips.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
	static readonly string[] pieces = { "Renroto", "Theclea", "Message01", "Message01a", "Boss1", "Message02", "Message02a", "Map", "Message03",
		"Message03a", "Characters", "Message04", "Message04a", "Enchant", "Message06", "Message06a", "Message07", "Message07a", "Message08",
		"Message08a", "Message09", "Message09a", "Title" };
	const string Town = "CHAPTER_0_TYPE_0";
	static Vector3 Pos(string name) { return Obj(name).transform.localPosition; }
	static bool Gone(string name) { return GameObject.Find(name) == null; }
	static List<string> Said() { return Host.Lines.Where(l => l.StartsWith("OpenURL") || l.StartsWith("Apsalar") || l.StartsWith("LoadLevel")).ToList(); }
	static bool Playing(string name) { return ((MovieTexture)Obj(name).renderer.material.mainTexture).isPlaying; }
	static List<string> Blows(Animation a, string idle) { return a.played.Where(p => p != idle).ToList(); }
	static void AssertTip(string tip) {
		Assert.StartsWith("Tip:", tip);
		Assert.Contains(tip, Enumerable.Range(1, 20).Select(i => Localization.instance.Get("LOADER_TIPS_" + i)));
	}
	// Where video.videoRun puts each piece in view (messages from 06 on sit at y 350, from 08 on at z -20).
	static Vector3 Place(string n) {
		if (n == "Title") return new Vector3(140, 0, 0);
		if (n == "Map") return new Vector3(0, -1.3f, -2);
		if (n == "Enchant") return new Vector3(0, -42, 0);
		if (!n.StartsWith("Message") || n[8] < '6') return Vector3.zero;
		return new Vector3(0, 350, n[8] < '8' ? 0 : -20);
	}

	[Fact]	// J1: every intro step places its piece, fades it in and sends it back (the last "a" messages and Title stay), plays both videos, PlayStore last.
	public void J1_Intro_WalksEveryStep()
	{
		Load("title");
		var seen = new Dictionary<string, Vector3>();
		for (int f = 0; f < 4450; f++) {
			Host.Step();
			foreach (string n in pieces) if (!seen.ContainsKey(n) && Pos(n).x != -10000) seen[n] = Pos(n);
		}
		Assert.Equal(-10000f, Pos("PlayStore").x);
		Host.Wait(6);
		Assert.Equal(Vector3.zero, Pos("PlayStore"));
		foreach (string n in pieces) {
			Assert.Equal(Place(n), seen[n]);
			bool stays = n == "Title" || n.StartsWith("Message") && n.EndsWith("a") && n[8] >= '6';
			Assert.True(stays ? Pos(n) == Place(n) : Pos(n).x == -10000, n);
			if (Obj(n).GetComponent<TweenAlpha>() != null) Assert.Equal(1f, Get<UIWidget>(n).alpha);
		}
		Assert.True(Playing("videoEnchant") && Playing("videoEnchant2"));
		Assert.Equal(new Vector3(3, 2, -2), Pos("Boss1Light"));
		Assert.Equal(Vector3.zero, Pos("ruins"));
		Assert.True(Get<Light>("Boss1Light").enabled && Get<Light>("SkelettonLight").enabled);
		Assert.False(Get<Light>("MapLight").enabled || Get<Light>("CharactersLight").enabled);
		Assert.Equal(Vector3.zero, Pos("Skeletton"));
		NoErrors();
	}

	[Fact]	// J2: each link opens its address on press-down only; the two partner links send their event first; support 0 buys on Google Play.
	public void J2_Links_OpenTheirAddresses()
	{
		Load("title");
		Obj("ButtonWebsite").SendMessage("OnPress", false);
		foreach (string b in new[] { "ButtonWebsite", "ButtonFacebook", "ButtonTwitter", "ButtonBuy", "website_bitgem_button", "website_renroto_button" }) Press(b);
		string[] starts = { "OpenURL http://www.", "OpenURL https://www.facebook.com/", "OpenURL https://twitter.com/",
			"OpenURL https://play.google.com/store/apps/", "Apsalar event: TITLE_ClickBitgem", "OpenURL http://bitgem3d.com/",
			"Apsalar event: TITLE_ClickWebsite", "OpenURL http://www." };
		List<string> said = Said();
		Assert.Equal(starts.Length, said.Count);
		for (int i = 0; i < starts.Length; i++) Assert.StartsWith(starts[i], said[i]);
		Assert.NotEqual(said[0], said[7]);
		NoErrors();
	}

	[Theory]	// J2 rule: the buy link opens the Amazon or App Store page for support 1 or 2, nothing for another value.
	[InlineData(1, "OpenURL http://www.amazon.com/gp/product/")]
	[InlineData(2, "OpenURL https://itunes.apple.com/us/app/")]
	[InlineData(3, null)]
	public void J2_BuyLink_StoreBySupport(int support, string url)
	{
		PlayerPrefs.SetInt("support", support);
		Load("title");
		Press("ButtonBuy");
		List<string> said = Said();
		Assert.Equal(url == null ? 0 : 1, said.Count);
		if (url != null) Assert.StartsWith(url, said[0]);
	}

	[Fact]	// J3: the flag cycles five languages, saving "Langue" with sprite and Localization following; a restart restores it; each language's texts come from its file.
	public void J3_Language_CyclesSavesAndRestores()
	{
		Load("title");
		Assert.Equal("Entering level", Localization.instance.Get("GAME_ENTERING"));
		string[] langs = { "french", "spanish", "portugais", "russian", "english", "french", "spanish" };
		string[] flags = { "drapeau_france", "drapeau_espagne", "drapeau_portugal", "drapeau_russian", "drapeau_anglais", "drapeau_france", "drapeau_espagne" };
		for (int i = 0; i < langs.Length; i++) {
			Press("ButtonLanguage");
			Assert.Equal(langs[i], PlayerPrefs.GetString("Langue"));
			Assert.Equal(langs[i], Localization.instance.currentLanguage);
			Assert.Equal(flags[i], Get<UISprite>("ButtonLanguage").spriteName);
			Assert.NotEqual("GAME_ENTERING", Localization.instance.Get("GAME_ENTERING"));
		}
		Assert.Equal("Entrando en el nivel", Localization.instance.Get("GAME_ENTERING"));   // from spanish.txt
		PlayerPrefs.Save();
		Host.Reset();
		Load("title");
		Assert.Equal("spanish", Localization.instance.currentLanguage);
		Assert.Equal("drapeau_espagne", Get<UISprite>("ButtonLanguage").spriteName);
		NoErrors();
	}

	[Fact]	// J4: an open chapter reports its look and loads CHAPTER_n; a locked one is disabled at Start and loads nothing even if pressed.
	public void J4_ChapterSelect_OpenLoadsLockedDoesNot()
	{
		Load("CHAPTER_1");
		Assert.True(Get<UIButton>("button_chapter_3").isEnabled);
		Assert.False(Get<UIButton>("button_chapter_4").isEnabled);
		Assert.False(Host.Press(Obj("button_chapter_4")));
		Obj("button_chapter_4").SendMessage("OnPress", true);
		Host.Step();
		Assert.Empty(Said());
		Press("button_chapter_2");
		Host.Step();
		Assert.Equal(new[] { "Apsalar event: Chapter_Look_2", "LoadLevel CHAPTER_2" }, Said());
		Assert.Equal("CHAPTER_2", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]	// J5: the back button applies the saved language at Start and loads the title when pressed.
	public void J5_Back_AppliesLanguageAndLoadsTitle()
	{
		PlayerPrefs.SetString("Langue", "portugais");
		Load("CHAPTER_2");
		Assert.Equal("portugais", Localization.instance.currentLanguage);
		Press("button_back");
		Host.Step();
		Assert.Equal(new[] { "LoadLevel title" }, Said());
		Assert.Equal("title", Application.loadedLevelName);
		NoErrors();
	}

	[Fact]	// J6: titleAttack loops idle and trades a blow every 0.5..1.5 s (strike/gethit or attack/strafe); titleRotate, rotate, rotatePathMaker turn.
	public void J6_TitleDecor_AnimatesAndTurns()
	{
		Load("title");
		titleAttack fight = Get<titleAttack>("Skeletton");
		Transform path = Obj("rotatePathMaker").transform;
		Assert.Equal(WrapMode.Loop, fight.character["idleSword"].wrapMode);
		Assert.Equal(2, fight.character["swordStrike1"].layer);
		Assert.Equal(1, fight.monster["gethit"].layer);
		Assert.Equal(new[] { "idleSword" }, fight.character.played);
		Assert.Equal(new[] { "idle" }, fight.monster.played);
		var times = new List<float>();
		var turns = new List<float>();
		float pathY = 0;
		for (int f = 0; f < 1000; f++) {
			int blows = Blows(fight.character, "idleSword").Count;
			Host.Step();
			if (Blows(fight.character, "idleSword").Count > blows) times.Add(Time.time);
			if (path.localEulerAngles.y != pathY) {
				float d = path.localEulerAngles.y - pathY;
				Assert.True(d == Mathf.Round(d) && d > 0 && d < 180);
				turns.Add(Time.time);
				pathY = path.localEulerAngles.y;
			}
		}
		Assert.InRange(times[0], 0.49f, 0.53f);
		for (int i = 1; i < times.Count; i++) Assert.InRange(times[i] - times[i - 1], 0.49f, 1.53f);
		List<string> hero = Blows(fight.character, "idleSword"), skeleton = Blows(fight.monster, "idle");
		Assert.Equal(times.Count, hero.Count);
		Assert.Equal(hero.Count, skeleton.Count);
		for (int i = 0; i < hero.Count; i++)
			Assert.True(hero[i] == "strafeLeftSword" ? skeleton[i] == "attack" || skeleton[i] == "attack_b" : hero[i] != "swordStrike4" && skeleton[i] == "gethit");
		Assert.Contains("strafeLeftSword", hero);
		Assert.Contains("gethit", skeleton);
		Assert.Equal(new Vector3(280, 0, 90), Obj("titleRotate").transform.localEulerAngles);
		Assert.InRange(Obj("rotate").transform.localEulerAngles.y, 399.9f, 400.1f);
		Assert.True(turns.Count >= 5);
		foreach (float t in turns) Assert.InRange((t - 1) % 3, -0.01f, 0.03f);
		Get<rotatePathMaker>("rotatePathMaker").activated = false;
		Host.Wait(3);
		Assert.Equal(Vector3.zero, path.localEulerAngles);
		NoErrors();
	}

	[Fact]	// J7: with no save only the Google Play badge stays, the black market stays and the fight-1 character is removed.
	public void J7_GatedObjects_NoSave()
	{
		Load("title");
		Host.Step();
		Assert.False(Gone("StoreGoogle"));
		Assert.True(Gone("StoreAmazon") && Gone("StoreApple"));
		Assert.False(Gone("BlackMarket"));
		Assert.True(Gone("FightChar1"));
		NoErrors();
	}

	[Theory]	// J7 rules: the badge kept is the one for "support"; BlackMarket goes when the loaded character's slot 34 is 1; FightChar1 stays while fight_1 is nonzero.
	[InlineData(1, 2, 2, 1, 1, "StoreAmazon FightChar1")]
	[InlineData(2, 2, 1, 1, -1, "StoreApple BlackMarket FightChar1")]
	[InlineData(3, 0, 0, 2, 0, "BlackMarket")]
	public void J7_GatedObjects_KeepOrDestroy(int support, int loadChar, int slotChar, int slot34, int fight1, string kept)
	{
		PlayerPrefs.SetInt("support", support);
		PlayerPrefs.SetInt("LOADCHAR", loadChar);
		PlayerPrefs.SetInt("SAVE" + slotChar + "_34", slot34);
		PlayerPrefs.SetInt("fight_1", fight1);
		Load("title");
		Host.Step();
		string[] gated = { "StoreGoogle", "StoreAmazon", "StoreApple", "BlackMarket", "FightChar1" };
		Assert.Equal(kept.Split(' '), gated.Where(n => !Gone(n)));
	}

	[Fact]	// J8: animationPlay sets its layers and loops idle, then at most every 2 s cross-fades a hit/attack, or sets the Animator's hit/attack for 0.5 s.
	public void J8_AnimationPlay_IdleThenRandomActions()
	{
		Load("title");
		Animation anim = Get<Animation>("AnimationChar");
		Animator animator = Get<Animator>("AnimatorChar");
		Assert.Equal(new[] { "idle" }, anim.played);
		Assert.Equal(WrapMode.Loop, anim["idle"].wrapMode);
		Assert.Equal(1, anim["run"].layer);
		Assert.Equal(2, anim["attack2"].layer);
		Assert.Equal(WrapMode.Once, anim["die"].wrapMode);
		Assert.Equal(new[] { "attack", "dead", "hit", "move" }, animator.floats.Keys.OrderBy(k => k));
		float lastAnim = -5, lastSet = -5, setAt = -1;
		int sets = 0;
		for (int f = 0; f < 10000; f++) {
			int count = anim.played.Count;
			Host.Step();
			if (anim.played.Count > count) {
				Assert.Contains(anim.played.Last(), new[] { "gethit", "attack", "attack2" });
				Assert.True(Time.time - lastAnim >= 1.98f);
				lastAnim = Time.time;
			}
			bool on = animator.GetFloat("hit") > 0 || animator.GetFloat("attack") > 0;
			if (on && setAt < 0) {
				Assert.True(Time.time - lastSet >= 1.98f);
				setAt = lastSet = Time.time;
				sets++;
			}
			if (!on && setAt >= 0) {
				Assert.InRange(Time.time - setAt, 0.49f, 0.53f);
				setAt = -1;
			}
		}
		Assert.True(anim.played.Count > 5 && sets > 5);
		Assert.True(anim.played.Count < 101 && sets < 101);
		NoErrors();
	}

	[Fact]	// J9: a character saved in chapter 1 level 3 (slot 25 = 3) enters LEVELS_1_3's level.
	public void J9_Preloader_LoadsSavedLevel()
	{
		PlayerPrefs.SetInt("LOADCHAR", 1);
		PlayerPrefs.SetInt("SAVE1_25", 3);
		PlayerPrefs.SetInt("LEVELS_1_3", 1);
		Load("preloader");
		Host.Step();
		Assert.Equal("CHAPTER_1_TYPE_1", Application.loadedLevelName);
		Assert.Equal("LoadLevel CHAPTER_1_TYPE_1", Said()[0]);
	}

	[Theory]	// J9 rules: slot 25 of the loaded character picks the town, chapters 1..3 by LEVELS_n_i (i rebased per chapter), chapter 4 level 1, or nothing past 13.
	[InlineData(0, Town)]
	[InlineData(8, "CHAPTER_2_TYPE_24")]
	[InlineData(12, "CHAPTER_3_TYPE_34")]
	[InlineData(13, "CHAPTER_4_TYPE_1")]
	[InlineData(14, null)]
	public void J9_Preloader_SlotBranches(int idx, string level)
	{
		PlayerPrefs.SetInt("LOADCHAR", 2);
		PlayerPrefs.SetInt("SAVE0_25", 13);
		PlayerPrefs.SetInt("SAVE2_25", idx);
		for (int n = 1; n <= 4; n++) for (int i = 1; i <= 4; i++) PlayerPrefs.SetInt("LEVELS_" + n + "_" + i, n * 10 + i);
		Load("preloader");
		Assert.Equal(level == null ? new string[0] : new[] { "LoadLevel " + level }, Said());
	}

	[Fact]	// J10: the loader picture is one of Loader/test1..4, drawn at random (all four show up over twenty loads).
	public void J10_LoaderPic_RandomTestTexture()
	{
		var names = new HashSet<string>();
		for (int s = 1; s <= 20; s++) {
			UnityEngine.Random.seed = s;
			Load("title");
			Texture t = Get<UITexture>("loaderpic").mainTexture;
			Assert.Same(Resources.Load("Loader/test" + t.name.Substring(4)), t);
			names.Add(t.name);
		}
		Assert.Equal(new[] { "test1", "test2", "test3", "test4" }, names.OrderBy(n => n));
	}

	[Fact]	// J11: showLoader(n) brings the loader into view with "Entering level n" and a tip from the language file.
	public void J11_LoaderTips_EnteringLevel()
	{
		Load(Town);
		Host.Wait(1);
		Obj("Loader").transform.localPosition = new Vector3(-3000, 0, 0);
		Get<calculatrice>("Calculatrice").showLoader(7);
		Assert.Equal(Vector3.zero, Pos("Loader"));
		string text = Get<UILabel>("loaderTips").text;
		string head = "[FFD700]Entering level [4169E1]7[FFFFFF]\r\n\r\n";
		Assert.StartsWith(head, text);
		AssertTip(text.Substring(head.Length));
		NoErrors();
	}

	[Theory]	// J11 rules: level 0 says "Entering the town", a negative level shows the tip alone.
	[InlineData(0, "[FFD700]Entering the town[FFFFFF]\r\n\r\n")]
	[InlineData(-1, "")]
	public void J11_LoaderTips_TownOrTipOnly(int level, string head)
	{
		Load(Town);
		Host.Wait(1);
		Get<calculatrice>("Calculatrice").showLoader(level);
		string text = Get<UILabel>("loaderTips").text;
		Assert.StartsWith(head, text);
		AssertTip(text.Substring(head.Length));
	}
}
