/*
 * Tests of the world outside the shop: the spellbook, buff bar, loot drops, chests, monster
 * spawners, the story boss, the arena, town NPCs, doors, and the calculatrice formulas. Each test
 * builds a scene with Load and then drives time with Host.Wait (seconds) or Host.Step (frames),
 * presses or drags UI objects, and asserts on scene objects, PlayerPrefs and the sound and
 * animation logs. Tests that need a character write save slot 1 into PlayerPrefs with Saved before
 * Load, so the scene reads it on start. Tests that compare rolls across loads set
 * UnityEngine.Random.seed before each Load.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
	/// <summary>
	/// Calc and Hero look up their object on every access rather than caching it, so they stay
	/// valid after a later Load replaces the scene.
	/// </summary>
	static calculatrice Calc { get { return Get<calculatrice>("Calculatrice"); } }
	static characterControl Hero { get { return Get<characterControl>("Hero"); } }
	/// <summary>
	/// Every text the hero's HUD has shown, used to check pickup amounts and refusal messages such
	/// as a full inventory.
	/// </summary>
	static List<string> Hud() { return Obj("HUD_HERO").GetComponentInChildren<HUDText>().shown; }
	/// <summary>
	/// Clip names played on the effects source; tests count entries to check that a sound played
	/// exactly once.
	/// </summary>
	static List<string> Sounds() { return Get<AudioSource>("AUDIO_EFFECTS").played.Select(c => c.name).ToList(); }
	/// <summary>
	/// Tests read Last() of this list to get the most recent clip.
	/// </summary>
	static List<string> Anims(string name) { return Get<Animation>(name).played; }
	static void Steps(int n) { for (int i = 0; i < n; i++) Host.Step(); }
	/// A saved character in slot 1: its level, the level it stands on (slot 25), then slot/value pairs.
	static void Saved(int level, int current, params int[] kv)
	{
		// Selecting slot 1 makes the scene read the SAVE1_ keys written below.
		PlayerPrefs.SetInt("LOADCHAR", 1);
		PlayerPrefs.SetInt("SAVE1_0", level);
		PlayerPrefs.SetInt("SAVE1_6", 50);
		PlayerPrefs.SetInt("SAVE1_25", current);
		// Pairs are written after the fixed keys, so a pair can override them. For example,
		// Saved(5, 1, 84, 1) also writes SAVE1_84 = 1. An odd-length list throws on its last
		// index.
		for (int i = 0; i < kv.Length; i += 2) PlayerPrefs.SetInt("SAVE1_" + kv[i], kv[i + 1]);
	}
	/// Every live object of that name.
	static List<GameObject> All(string name)
	{
		List<GameObject> all = new List<GameObject>();
		GameObject go;
		// GameObject.Find returns a single match, so each hit is renamed to "#" to expose the next
		// one. Without the rename the loop would find the same object forever.
		while ((go = GameObject.Find(name)) != null) { all.Add(go); go.name = "#"; }
		// The original names are restored, so later Find calls and KillAll still see these
		// objects.
		foreach (GameObject g in all) g.name = name;
		return all;
	}
	/// What the missing combat code does to a wave: every "monster" dies.
	static int KillAll() { List<GameObject> all = All("monster"); foreach (GameObject m in all) { m.name = "dead"; Object.Destroy(m); } return all.Count; }
	/// <summary>
	/// Only objects still named "monster" count. KillAll renames its victims to "dead" because
	/// Destroy only takes effect at the end of the frame.
	/// </summary>
	static List<monster> Children(string parent) { return Obj(parent).GetComponentsInChildren<monster>().Where(m => m.gameObject.name == "monster").ToList(); }

	[Fact]
	public void J38_Spellbook_TabsClampAndSpellInfo()
	{
		Load("CHAPTER_0_TYPE_0");
		// The spell label is already filled before any wait or press.
		Assert.StartsWith("[FFD700]Spear Strike", Get<UILabel>("SPELL_NAME").text);
		Host.Wait(1);
		calculatrice c = Calc;
		// Level 9 is written directly so the clamp can be seen: once the void tab is shown, spell
		// 22 reads 1 and so does its label.
		c.PlayerSpells[22] = 9;
		Press("BUTTON_SKILLS");
		Assert.Contains("Level 1", Get<UILabel>("SPELL_NAME").text);
		Press("Button_voidmagic");
		Assert.Equal(1, c.PlayerSpells[22]);
		Assert.Equal("1", Get<UILabel>("level_spell_22").text);
		// The open tab sits at y 0, while the hidden melee tab is moved up by 1000.
		Assert.Equal(new Vector3(-500, 0, 0), Obj("Panel_VOIDMAGIC").transform.localPosition);
		Assert.Equal(new Vector3(-500, 1000, 0), Obj("Panel_MELEE").transform.localPosition);
		// Spell 22 has a level and can be dragged; spell 23 cannot.
		Assert.True(Get<UIDragObject>("spell_22").enabled);
		Assert.False(Get<UIDragObject>("spell_23").enabled);
		Assert.StartsWith("[FFD700]Void Bolt", Get<UILabel>("SPELL_NAME").text);
		// Pressing a spell makes it the one looked at, and the label switches from the tab's
		// default entry to that spell's own info.
		Press("spell_22");
		Assert.Equal(22, c.LookingSpell);
		Assert.StartsWith("[FFD700]Void Orb", Get<UILabel>("SPELL_NAME").text);
		Assert.Contains("Level 1", Get<UILabel>("SPELL_NAME").text);
		NoErrors();
	}

	[Fact]
	public void J38_IronSkinInfo_ManaFromItsOwnLevel()
	{
		Load("CHAPTER_0_TYPE_0"); Host.Wait(1);
		// Spell 12 is set to 0 while spell 13 is 5, so the two expected mana figures, 17 and 20,
		// can only follow from spell 13's level.
		Calc.PlayerSpells[13] = 5; Calc.PlayerSpells[12] = 0;
		Press("BUTTON_SKILLS");
		Press("spell_13");
		string text = Get<UILabel>("SPELL_NAME").text;
		Assert.StartsWith("[FFD700]Iron Skin", text);
		Assert.Contains("Mana: [FFFFFF]17\r\n", text);
		Assert.Contains("Mana: [FFFFFF]20\r\n", text);
	}

	[Fact]
	public void J39_EquipSpell_DragOntoBox()
	{
		Load("CHAPTER_0_TYPE_0"); Host.Wait(1);
		Press("BUTTON_SKILLS");
		// Dropping a spell on a box makes a SPELLCAST object under SPELLBAR at scale 0.7 and makes
		// that spell the attack spell.
		Assert.True(Host.Drag(Obj("spell_11"), Obj("BOXBG1")));
		GameObject cast = Obj("SPELLCAST1");
		Assert.Equal(Obj("SPELLBAR").transform, cast.transform.parent);
		Assert.Equal(new Vector3(0.7f, 0.7f, 0.7f), cast.transform.localScale);
		Assert.Equal(11, Hero.SPELL1);
		Assert.Equal(11, Hero.attackSpell);
		Assert.True(Get<UISprite>("ACTIVE_SPELL_SELECTOR").enabled);
		// Host.Drag reports the drag itself. Spell 11 is already in box 1 and spell 12 is also
		// refused, so no SPELLCAST2 exists and SPELL2 stays 0.
		Assert.True(Host.Drag(Obj("spell_11"), Obj("BOXBG2")));
		Assert.True(Host.Drag(Obj("spell_12"), Obj("BOXBG2")));
		Assert.Null(GameObject.Find("SPELLCAST2"));
		Assert.Equal(0, Hero.SPELL2);
		// The filled box stops taking drops, while the refused spell icon stays draggable.
		Assert.False(Obj("BOXBG1").collider.enabled);
		Assert.True(Obj("spell_12").collider.enabled);
		NoErrors();
	}

	[Fact]
	public void J40_BuffBar_ButtonsFromSaveAndSlide()
	{
		Saved(5, 1, 84, 1);
		Load("CHAPTER_1_TYPE_1");
		// With SAVE1_84 = 1, only BUFF_33 is enabled.
		Assert.True(Get<UIButton>("BUFF_33").isEnabled);
		Assert.False(Get<UIButton>("BUFF_32").isEnabled);
		Transform bar = Obj("BUFFBAR").transform;
		Host.Wait(5.5f);
		// After 5.5 seconds the bar has slid in to x 0.
		Assert.Equal(0f, bar.localPosition.x);
		Press("BUFFBAR_BUTTON");
		// While the bar slides out the hero is put in state -1, and it is back at 0 once the bar
		// reaches -550.
		Assert.Equal(-1, Hero.currentState);
		Host.Wait(1.5f);
		Assert.Equal(-550f, bar.localPosition.x);
		Assert.Equal("button_left", Get<UISprite>("BUFFBAR_BUTTON").spriteName);
		Assert.Equal(0, Hero.currentState);
		// The bar returns to x 0 without a press, and its arrow flips back to button_right.
		Host.Wait(4);
		Assert.Equal(0f, bar.localPosition.x);
		Assert.Equal("button_right", Get<UISprite>("BUFFBAR_BUTTON").spriteName);
		NoErrors();
	}

	[Fact]
	public void J41_Loot_BobSpinOneSoundAndCredit()
	{
		Saved(5, 100);
		Load("CHAPTER_1_TYPE_1");
		calculatrice c = Calc;
		Host.Wait(1);
		Get<chestLoot>("bookshelf").Loot();
		Transform scroll = Obj("lootScroll").transform;
		float y = scroll.localPosition.y;
		// The dropped scroll first rises and turns, then comes down again; the bob plays sound_56
		// only once.
		Steps(11);
		Assert.True(scroll.localPosition.y > y);
		Assert.True(scroll.localEulerAngles.y > 0);
		float top = scroll.localPosition.y;
		Steps(15);
		Assert.True(scroll.localPosition.y < top);
		Assert.Equal(1, Sounds().Count(s => s == "sound_56"));
		scroll.GetComponent<lootDrop>().Loot();
		// Item names may contain line breaks, but the HUD shows them with spaces after a colour
		// tag ending in "]".
		string name = c.Inventory[1].GetComponent<itemStuff>().stuffName.Replace("\n", " ");
		Assert.Contains(Hud(), t => t.EndsWith("]" + name));
		Transform spawn = Obj("POTION_SPAWN").transform;
		spawn.GetChild(0).GetComponent<lootDrop>().Loot();
		Assert.Equal(1, c.PotionHP + c.PotionMP);
		Assert.Contains("sound_25", Sounds());
		// One step lets the deferred Destroy calls finish for the scroll and the potion.
		Host.Step();
		Assert.Null(GameObject.Find("lootScroll"));
		Assert.Equal(0, spawn.childCount);
		NoErrors();
	}

	[Fact]
	public void J41_LootRules_PotionCapFullInventoryGoldAndGems()
	{
		// Seed 3 fixes what chest_4 drops, but the NotEmpty checks still guard that each drop kind
		// appears.
		UnityEngine.Random.seed = 3;
		Saved(5, 100, 21, 20, 22, 20);
		Load("CHAPTER_1_TYPE_1");
		calculatrice c = Calc;
		Host.Wait(1);
		lootDrop potion = Obj("POTION_SPAWN").transform.GetChild(0).GetComponent<lootDrop>();
		// Slots 21 and 22 at 20 each load as 40 potions, the cap. The drop refuses the pickup,
		// stays in the scene unlooted, and plays one of the five grunt sounds.
		potion.Loot();
		Host.Step();
		Assert.True(potion != null && !potion.looted);
		Assert.Equal(40, c.PotionHP + c.PotionMP);
		Assert.Contains("[FF0000]Too many potions", Hud());
		Assert.Contains(Sounds(), s => new[] { "sound_6", "sound_7", "sound_8", "sound_9", "sound_10" }.Contains(s));
		// At 19 + 19 the same drop is taken and adds exactly one potion, giving 39.
		c.PotionHP = c.PotionMP = 19;
		potion.Loot();
		Assert.Equal(39, c.PotionHP + c.PotionMP);

		Get<chestLoot>("chest_4").Loot();
		List<GameObject> gems = All("lootGem"), golds = All("lootGold"), bags = All("lootBag");
		Assert.NotEmpty(gems); Assert.NotEmpty(golds); Assert.NotEmpty(bags);
		foreach (GameObject g in gems) g.GetComponent<lootDrop>().Loot();
		Assert.Equal(gems.Count, c.PlayerGems);
		Assert.Contains("+1 gem", Hud());
		int gold = 0;
		// A gold drop's forceLevel is its amount. The sum equals gold, totalGold and maxGold
		// because all three start at 0 here.
		foreach (GameObject g in golds) { gold += g.GetComponent<lootDrop>().forceLevel; g.GetComponent<lootDrop>().Loot(); }
		Assert.Equal(gold, c.PlayerGold);
		Assert.Equal(gold, c.totalGold);
		Assert.Equal(gold, c.maxGold);
		Assert.Contains("+" + golds[0].GetComponent<lootDrop>().forceLevel + " gold", Hud());

		// GetInventoryRoom gives the first free slot, or -1 when none is left. Each filler is put
		// into that slot, so the loop ends once every slot is taken.
		while (c.GetInventoryRoom() > -1) {
			GameObject filler = c.generateItem(1, 1, 100, 100, 2, 24, 1, 0, 0);
			filler.GetComponent<itemStuff>().invPosition = c.GetInventoryRoom();
			filler.GetComponent<itemStuff>().Init();
		}
		lootDrop bag = bags[0].GetComponent<lootDrop>();
		bag.Loot();
		Host.Step();
		// A refused bag stays in the scene unlooted and reports a full inventory.
		Assert.True(bag != null && !bag.looted);
		Assert.Contains("[FF0000]Inventory full", Hud());
		NoErrors();
	}

	[Fact]
	public void J42_Chest_OpensLootsAndSinks()
	{
		Saved(5, 100);
		Load("CHAPTER_1_TYPE_1"); Host.Wait(1);
		// The chest marker is replaced on load by chest_4 at (20, 0, 60).
		Assert.Null(GameObject.Find("CHEST_SPAWN"));
		GameObject chest = Obj("chest_4");
		Assert.Equal(new Vector3(20, 0, 60), chest.transform.position);
		Get<chestLoot>("chest_4").Loot();
		// Looting renames the chest to LOOTED, so Anims must look it up under its new name.
		Assert.Equal("LOOTED", chest.name);
		Assert.Equal("open", Anims("LOOTED").Last());
		Assert.Contains("sound_53", Sounds());
		int loots = All("lootBag").Count + All("lootGold").Count + All("lootGem").Count;
		Assert.InRange(loots, 3, 5);
		// The opened chest sinks below ground within 5 seconds and is destroyed within 3.5 more.
		Host.Wait(5);
		Assert.True(chest.transform.position.y < 0);
		Host.Wait(3.5f);
		Assert.True(chest == null);
		Transform spawn = Obj("POTION_SPAWN").transform;
		Assert.Equal(1, spawn.childCount);
		// Looting the generator replaces its potion rather than adding one, so it keeps a single
		// lootPotion child.
		Get<potiongenerator>("POTION_SPAWN").Loot();
		Host.Step();
		Assert.Equal(1, spawn.childCount);
		Assert.StartsWith("lootPotion", spawn.GetChild(0).name);
		NoErrors();
	}

	[Fact]
	public void J42_ChestRules_TiersBagLevelsQualityAndGold()
	{
		// With the current level at -51, no chest or bookshelf spawns at all.
		Saved(20, -51);
		Load("CHAPTER_1_TYPE_1"); Host.Step();
		Assert.Null(GameObject.Find("CHEST_SPAWN"));
		Assert.Null(GameObject.Find("BOOKSHELF_SPAWN"));
		Assert.DoesNotContain(Enumerable.Range(0, 5), i => GameObject.Find("chest_" + i) != null);
		Assert.Null(GameObject.Find("bookshelf"));
		for (int seed = 1; seed <= 6; seed++) {
			UnityEngine.Random.seed = seed;
			// The save is rewritten before each load, so every seed starts from the same state.
			// Chests 0 to 3 never spawn, but the bookshelf does.
			Saved(20, 100);
			Load("CHAPTER_1_TYPE_1");
			Assert.DoesNotContain(Enumerable.Range(0, 4), i => GameObject.Find("chest_" + i) != null);
			Assert.NotNull(GameObject.Find("bookshelf"));
			Host.Wait(1);
			Get<chestLoot>("chest_4").Loot();
			foreach (GameObject bag in All("lootBag")) {
				lootDrop l = bag.GetComponent<lootDrop>();
				// For a level 20 character, bags roll level 19 or 20 and quality 0 or 1.
				Assert.InRange(l.forceLevel, 19, 20);
				Assert.InRange(l.forceQuality, 0, 1);
			}
			foreach (GameObject g in All("lootGold"))
				Assert.InRange(g.GetComponent<lootDrop>().forceLevel, 8000, 14401);   // quality 0..1, type 0..2 adds up to 20%
		}
	}

	[Fact]
	public void J43_MonsterGroup_SpawnsOnceInRangeWithStats()
	{
		Saved(10, 6);
		Load("CHAPTER_1_TYPE_1");
		// The spawner holds its group for about a second, spawning between 0.9 and 1.1 seconds.
		Host.Wait(0.9f);
		Assert.Empty(Children("SPAWNER_1"));
		Host.Wait(0.2f);
		List<monster> group = Children("SPAWNER_1");
		Assert.Equal(6, group.Count);
		// Only non-elite monsters have these fixed stats: level 8 for a level 10 character on
		// current level 6. They are placed within 10 units of the spawner.
		foreach (monster m in group.Where(m => !m.isElite)) {
			Assert.Equal(8, m.Level);
			Assert.InRange(m.HP, 140, 211);
			Assert.Equal(1663, m.XP);
			Assert.Equal(11, m.damageLow);
			Assert.Equal(13, m.damageHi);
			Assert.InRange(m.transform.localPosition.x, -10, 10);
			Assert.InRange(m.transform.localPosition.z, -10, 10);
			Assert.Same(Calc, m.myCalc);
		}
		// Two more seconds bring no second group.
		Host.Wait(2);
		Assert.Equal(6, Children("SPAWNER_1").Count);
		NoErrors();
	}

	[Theory]
	[InlineData(1, 1, 0, "14", 4, 4, 2)]
	[InlineData(10, 6, 1, "12346789", 7, 8, 24)]
	[InlineData(40, 3, 2, "123456789", 9, 10, 42)]
	public void J43_SpawnerRules_FamilyByLevelCountAndOneElite(int playerLevel, int current, int mode, string families, int min, int max, int level)
	{
		int elites = 0;
		for (int seed = 1; seed <= 8; seed++) {
			UnityEngine.Random.seed = seed;
			Saved(playerLevel, current, 24, mode);
			Load("CHAPTER_1_TYPE_1");
			spawner s = Get<spawner>("SPAWNER_1");
			GameObject[][] f = { s.family1, s.family2, s.family3, s.family4, s.family5, s.elite1, s.elite2, s.elite3, s.elite4 };
			// agrooRange tags each prefab list: 1 to 5 for the families and 6 to 9 for the elite
			// lists. The group's shared range then names the list it came from, and families holds
			// the allowed digits.
			for (int i = 0; i < 9; i++) f[i][0].GetComponent<monster>().agrooRange = i + 1;
			Host.Wait(1.1f);
			List<monster> group = Children("SPAWNER_1");
			Assert.InRange(group.Count, min, max);
			Assert.Single(group.Select(m => m.agrooRange).Distinct());
			Assert.Contains(((int)group[0].agrooRange).ToString(), families);
			Assert.True(group.Count(m => m.isElite) <= 1);
			foreach (monster m in group) {
				// Elites are one level above the group and are the only ones with a groundGlow.
				// With player 10 on current level 6, slot 24 at 1 gives level 24, where the
				// spawner test above saw 8.
				Assert.Equal(m.isElite ? level + 1 : level, m.Level);
				Assert.Equal(m.isElite, m.transform.Find("groundGlow") != null);
			}
			// A group drawn from an elite list holds exactly one elite. At level 40, at least one
			// of the eight seeds must draw such a list.
			if (group[0].agrooRange > 5) { elites++; Assert.Single(group, m => m.isElite); }
		}
		if (playerLevel == 40) Assert.True(elites > 0);
	}

	[Theory]
	[InlineData(4, 0, true)]
	[InlineData(4, 1, false)]
	[InlineData(5, 0, false)]
	public void J44_StoryBoss_SpawnsOnceOnItsLevelUnlessBeaten(int current, int beaten, bool spawns)
	{
		Saved(5, current, 37, beaten);
		Load("CHAPTER_1_TYPE_1"); Host.Wait(1);
		// Moving the hero to this point is what triggers the boss spawn.
		Obj("Hero").transform.position = new Vector3(80, 0, 82);
		Host.Wait(3);
		// The boss appears only on current level 4, and SAVE1_37 = 1 stops it.
		Assert.Equal(spawns, GameObject.Find("SPAWN_BOSS") != null);
		if (!spawns) return;
		List<monster> boss = Children("SPAWN_BOSS");
		Assert.Single(boss);
		Assert.Equal(3, boss[0].Level);
		Assert.Equal(24, boss[0].damageLow);
		Assert.Equal(28, boss[0].damageHi);
		// HP is checked between twice 612 and twice 919.
		Assert.InRange(boss[0].HP, 2 * 612, 2 * 919);
		Assert.Equal(Vector3.zero, boss[0].transform.localPosition);
	}

	[Fact]
	public void J45_Arena_WavesBossThenChest()
	{
		Load("CHAPTER_0_TYPE_1");
		// Two phases keep the run short; the countdown label reads "Wave 1 / 2".
		Get<arena>("ARENA").phases = 2;
		UILabel msg = Get<UILabel>("ARENA_MESSAGE");
		Assert.StartsWith("You entered\nArena", msg.text);
		// The reward chest waits out of view at -1000 until the arena is won.
		Assert.Equal(new Vector3(-1000, -1000, -1000), Obj("ARENA_CHEST").transform.localPosition);
		Host.Wait(5.5f);
		Assert.Equal("Wave 1 / 2\n\n[4169E1]5", msg.text);
		Host.Wait(7);
		Assert.Equal(2, Children("ARENA_SPAWNER_1").Count);
		Assert.All(Children("ARENA_SPAWNER_2"), m => Assert.Equal(2, m.Level));
		Host.Wait(5);
		Assert.NotNull(GameObject.Find("monster"));
		// Both spawners together held four monsters; clearing them ends the wave and spawns a
		// potion.
		Assert.Equal(4, KillAll());
		Host.Wait(1);
		Assert.Equal("Wave over !", msg.text);
		Assert.True(PlayerPrefs.GetFloat("SAVE0_26") > 0);
		Assert.Equal(1, Obj("ARENA_POTION_1").transform.childCount);
		Host.Wait(3.5f);
		Assert.StartsWith("[FFD700]Final wave !", msg.text);
		Host.Wait(8);
		List<monster> boss = Children("ARENA_BOSS_SPAWNER");
		Assert.Single(boss);
		Assert.True(boss[0].isElite);
		// The boss level is 1 + 2 + 1 for two phases. The caps test below expects 1 + 10 + 1 for
		// twelve phases.
		Assert.Equal(1 + 2 + 1, boss[0].Level);
		Assert.Equal(1, KillAll());
		Host.Wait(4);
		Assert.StartsWith("[4169E1]Congratulations !", msg.text);
		// Winning moves the chest into view and shifts the arena itself to z -10.
		Assert.Equal(new Vector3(0, 0, 20), Obj("ARENA_CHEST").transform.localPosition);
		Assert.Equal(new Vector3(0, 0, -10), Obj("ARENA").transform.localPosition);
		NoErrors();
	}

	[Fact]
	public void J45_ArenaRules_WaveAndBossCaps()
	{
		Load("CHAPTER_0_TYPE_1");
		arena a = Get<arena>("ARENA");
		// Starting at wave 11 of 12 reaches the caps: 10 monsters per spawner, level 1 + 7, and at
		// most one elite.
		a.phases = 12; a.wave = 11;
		arenaSpawner s2 = Get<arenaSpawner>("ARENA_SPAWNER_2");
		s2.family1 = s2.family2 = s2.family3 = s2.family4 = s2.family5 = s2.elite1;   // every roll picks elite prefabs
		Host.Wait(13);
		Assert.Equal("", Get<UILabel>("ARENA_MESSAGE").text);
		foreach (string s in new[] { "ARENA_SPAWNER_1", "ARENA_SPAWNER_2" }) {
			List<monster> wave = Children(s);
			Assert.Equal(10, wave.Count);
			Assert.True(wave.Count(m => m.isElite) <= 1);
			// Every arena monster gets an aggro range of 80 whatever prefab it came from.
			Assert.All(wave, m => { Assert.Equal(m.isElite ? 1 + 7 + 1 : 1 + 7, m.Level); Assert.Equal(m.isElite, m.transform.Find("groundGlow") != null); Assert.Equal(80f, m.agrooRange); });
		}
		Assert.Single(Children("ARENA_SPAWNER_2"), m => m.isElite);
		KillAll();
		Host.Wait(16);
		List<monster> boss = Children("ARENA_BOSS_SPAWNER");
		Assert.Single(boss);
		Assert.Equal(1 + 10 + 1, boss[0].Level);
	}

	[Fact]
	public void J46_TownNpcsNamesAndMapSections()
	{
		Saved(5, 0, 23, 3);
		Load("CHAPTER_0_TYPE_0");
		// Map section 1 starts at y -10, rises to -1.11 after 3.1 seconds, and section 5 never
		// appears with SAVE1_23 = 3.
		Assert.Equal(-10f, Obj("MAP_SECTION_1").transform.localPosition.y);
		Assert.Equal("Armourer", Obj("HUD_ARMOR").GetComponentInChildren<UILabel>().text);
		Assert.Contains("Wizard", Obj("HUD_NPC_wizard").GetComponent<HUDText>().shown);
		// Entering an NPC trigger plays a greeting and leaving it plays the idle clip; the stash
		// opens and closes the same way.
		Host.TriggerEnter(Obj("ARMOR"), Obj("Hero"));
		Assert.Equal("salute", Anims("ARMOR").Last());
		Host.TriggerExit(Obj("ARMOR"), Obj("Hero"));
		Assert.Equal("talk", Anims("ARMOR").Last());
		Host.TriggerEnter(Obj("NPC_wizard"), Obj("Hero"));
		Assert.Equal("Staff Spell Circle", Anims("NPC_wizard").Last());
		Host.TriggerEnter(Obj("Stash"), Obj("Hero"));
		Assert.Equal("open", Anims("Stash").Last());
		Host.TriggerExit(Obj("Stash"), Obj("Hero"));
		Assert.Equal("close", Anims("Stash").Last());
		// Across these triggers sound_43 plays twice.
		Assert.Equal(2, Sounds().Count(s => s == "sound_43"));
		Host.Wait(3.1f);
		Assert.Equal(-1.11f, Obj("MAP_SECTION_1").transform.localPosition.y);
		Assert.Null(GameObject.Find("MAP_SECTION_5"));
		NoErrors();
	}

	[Fact]
	public void J46_DoorsAndEraser()
	{
		Saved(5, 1);
		Load("CHAPTER_1_TYPE_1"); Host.Wait(1.1f);
		Host.TriggerEnter(Obj("DOOR_1"), Obj("Hero"));
		// A second entry leaves the open door alone, with no new animation and no new sound.
		Host.TriggerEnter(Obj("DOOR_1"), Obj("Hero"));
		Assert.Equal(new[] { "Open" }, Anims("DOOR_1"));
		Assert.Equal(1, Sounds().Count(s => s == "sound_72"));
		// A monster bursts a door open without the door sound.
		Host.TriggerEnter(Obj("DOOR_2"), Obj("monster"));
		Assert.Equal(new[] { "burst_open" }, Anims("DOOR_2"));
		Assert.Equal(1, Sounds().Count(s => s == "sound_72"));
		Renderer wall = Obj("wall").GetComponentInChildren<Renderer>(), ceil = Obj("ceil").GetComponentInChildren<Renderer>();
		// The eraser hides the renderers it touches. The wall shows again after 0.6 seconds by
		// itself, while the ceiling stays hidden until the eraser leaves it.
		Host.TriggerEnter(Obj("Eraser"), Obj("wall"));
		Host.TriggerEnter(Obj("Eraser"), Obj("ceil"));
		Assert.False(wall.enabled);
		Host.Wait(0.6f);
		Assert.True(wall.enabled);
		Assert.False(ceil.enabled);
		Host.TriggerExit(Obj("Eraser"), Obj("ceil"));
		Assert.True(ceil.enabled);
		NoErrors();
	}

	[Fact]
	public void J47_Formulas_PublicCalls()
	{
		Load("CHAPTER_0_TYPE_0"); Host.Wait(1);
		calculatrice c = Calc;
		Assert.Equal(400, c.getNextLevel(1));
		Assert.Equal(999999999, c.getNextLevel(40));
		Assert.Equal(19, c.getMonsterMinDamage(10, 0));
		Assert.Equal(3, c.getMonsterMaxDamage(1, 0));
		Assert.InRange(c.getMonsterHP(10, 0), 175, 263);
		Assert.Equal(40, c.getMonsterXP(2, 0));
		Assert.Equal(new[] { 7, 7, 6, 6, 0 }, new[] { c.getDexArmorBonus(10), c.getStrWeaponBonus(10), c.getIntSpellBonus(10), c.getVitResistBonus(10), c.getStrWeaponBonus(5) });
		c.PlayerSTR = 10; c.PlayerMinDMG = 5; c.PlayerMaxDMG = 10;
		// With STR 10 the weapon bonus is 7, so the minimum 5 becomes 12 and the maximum 10
		// becomes 17.
		Assert.Equal(12, c.getMinDMG());
		Assert.Equal(17, c.getMaxDMG());
		c.PlayerDEX = 30;
		Assert.Equal(40, c.getPlayerSpeed());
		Assert.InRange(c.getLootGold(10, 0, 0), 20, 28);
		Assert.InRange(c.getPrice(1, true, 1, 0), 5, 17);
		Assert.Equal(2, c.sort21_mp(1));
		Assert.Equal(21, c.sort21_damages(1, 1));
		Assert.Equal(24, c.sort21_damages(1, 2));
	}

	[Fact]
	public void J47_PlayerDamage_PhysicalRollsWeaponMinToMax()
	{
		Load("CHAPTER_0_TYPE_0"); Host.Wait(1);
		calculatrice c = Calc;
		c.PlayerArmor = 0; c.BoostArmor = false; c.PlayerMode = 0;
		HashSet<int> seen = new HashSet<int>();
		// Armour, armour boost and mode are zeroed so that only the weapon roll is left. Over 300
		// draws, both 5 and 10 must appear; the minimum may be 4 or 5, and the maximum is exactly
		// 10.
		for (int i = 0; i < 300; i++) seen.Add(c.getPlayerDamage(5, 10, false));
		Assert.Contains(5, seen);
		Assert.Contains(10, seen);
		Assert.InRange(seen.Min(), 4, 5);
		Assert.Equal(10, seen.Max());
	}
}
