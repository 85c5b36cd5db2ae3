// Items and trade (J31..J37, J48): generateItem, selection, buy, sell, drop, upgrade, purchase grants, and their rules.
using UnityEngine;
using Xunit;

public class TradeTests : GameTest
{
	calculatrice c;

	void Town() { Load("CHAPTER_0_TYPE_0"); Host.Wait(1); c = Get<calculatrice>("Calculatrice"); }
	void Shop() { Town(); Press("BUTTON_MERCHANT"); }
	static itemStuff It(GameObject go) { return go.GetComponent<itemStuff>(); }
	static string L(string key) { return Localization.instance.Get(key); }
	static string Text(string name) { return Get<UILabel>(name).text; }
	static bool On(string button) { return Get<UIButton>(button).isEnabled; }
	static void Select(GameObject item) { Assert.True(Host.Press(item), "item cannot be pressed"); }
	GameObject Weapon(int quality) { foreach (GameObject w in c.Merchant_weapons) if (w != null && It(w).quality == quality) return w; return null; }
	GameObject NewItem(int slot, int level) {
		GameObject go = c.generateItem(level, level, 100, 100, 1, 12, level, 1, 0);
		It(go).invPosition = slot; It(go).Init();
		return go;
	}
	void AskBuy(GameObject item) { Select(item); Press("ButtonMerchant"); }

	[Fact]   // equipment, shield, potion and scroll rules: level, quality, damage, name, icon, visual, price
	public void J31_GenerateItem_EquipmentPotionScroll()
	{
		Town();
		itemStuff sword = It(c.generateItem(10, 10, 100, 100, 1, 12, 10, 4, 2));
		Assert.Equal(new[] { 12, 10, 2, 4, 8 }, new[] { sword.family, sword.LEVEL, sword.quality, sword.type, sword.stuffEquipable });
		Assert.Equal((int)Mathf.Floor(c.getWeaponMinDamage(10, 2, 12) * 1.4f), sword.DMGMin);   // type 4 adds 40%
		Assert.Equal((int)Mathf.Floor(c.getWeaponMaxDamage(10, 2, 12) * 1.4f), sword.DMGMax);
		Assert.StartsWith(L("STUFF_PREFIX_12") + " " + L("WEAPON_SWORD_T4") + " ", sword.stuffName);
		Assert.True(sword.PRICE >= 150 && sword.ARMOR == 0);
		Assert.Same(c.Representations[41], sword.Visual);
		Assert.Equal("f12", sword.transform.Find("Background").GetComponent<UISprite>().spriteName);
		Assert.Equal(new Vector3(70, 70, 0), sword.transform.Find("Background").localScale);
		Assert.Same(Obj("UITemp").transform, sword.transform.parent);
		itemStuff shield = It(c.generateItem(5, 5, 100, 100, 1, 3, 5, 2, 0));
		Assert.Equal(new[] { 0, 4 }, new[] { shield.quality, shield.stuffEquipable });
		Assert.True(shield.ARMOR >= 16 && shield.ARMOR <= 30 && shield.DMGMin == 0);
		Assert.StartsWith(L("STUFF_PREFIX_00") + " " + L("STUFF_SHIELD_T2"), shield.stuffName);
		Assert.Same(c.Representations[43], shield.Visual);
		Assert.Equal("f3_t2", shield.transform.Find("Background").GetComponent<UISprite>().spriteName);
		itemStuff pack = It(c.generateItem(1, 1, 0, 0, 2, 25, -1, -1, -1));
		Assert.Equal((int)Mathf.Ceil(Mathf.Pow(c.PlayerLevel, 1.1f) * 10) * 5, pack.PRICE);
		Assert.Equal(L("ITEM_POTION_HP5DETAIL"), pack.stuffName);
		itemStuff scroll = It(c.generateItem(1, 1, 0, 0, 3, 23, -1, -1, -1));
		Assert.Equal(new[] { 123, 2, 6, 672, 67 }, new[] { scroll.family, scroll.quality, scroll.LEVEL, scroll.PRICE, scroll.sellPrice });
		Assert.Equal(L("ITEM_SCROLL") + " " + L("SPELL_23"), scroll.stuffName);
		Assert.Equal("f121", scroll.transform.Find("Background").GetComponent<UISprite>().spriteName);
		NoErrors();
	}

	[Fact]   // a merchant item, then an inventory item: selection, details, marker, buy/sell/drop buttons
	public void J32_Select_MerchantThenInventoryItem()
	{
		Shop();
		c.PlayerGold = 100000;
		GameObject w = c.Merchant_weapons[3];
		Select(w);
		Assert.Equal(new[] { 3, 4 }, new[] { c.activeItem, c.activeItemFamily });
		Assert.True(Get<UISprite>("MERCHANT_ACTIVE").enabled);
		Assert.Equal(w.transform.position, Obj("MERCHANT_ACTIVE").transform.position);
		Assert.Contains(It(w).stuffName, Text("merchantDetail"));
		Assert.True(On("ButtonMerchant"));
		Assert.Equal(L("MERCHANT_BUY"), Text("ButtonMerchant_label"));
		Assert.False(On("ButtonDrop"));
		c.PlayerGold = 0;
		Select(w);
		Assert.False(On("ButtonMerchant"));
		Select(c.Inventory[1]);
		Assert.Equal(new[] { 1, 1 }, new[] { c.activeItem, c.activeItemFamily });
		Assert.True(Get<UISprite>("INVENTORY_ACTIVE").enabled);
		Assert.False(Get<UISprite>("MERCHANT_ACTIVE").enabled);
		Assert.Contains(It(c.Inventory[1]).stuffName, Text("inventaireDetail"));
		Assert.True(On("ButtonDrop") && On("ButtonMerchant"));
		Assert.Equal(L("MERCHANT_SELL"), Text("ButtonMerchant_label"));
		NoErrors();
	}

	[Fact]   // 100 gold, a 50-gold item -> 50 left; the item moves to the first free slot
	public void J33_Buy_ItemMovesToFirstFreeSlotAndIsPaid()
	{
		Shop();
		GameObject w = Weapon(1);
		int pos = It(w).merchantPosition;
		It(w).PRICE = 50;
		c.PlayerGold = 100;
		AskBuy(w);
		Assert.Equal(L("GAME_BUY_TITLE"), Text("ConfirmTitle"));
		Press("ConfirmButtonYes");
		Assert.Equal(50, c.PlayerGold);
		Assert.Same(w, c.Inventory[2]);
		Assert.Null(c.Merchant_weapons[pos]);
		Assert.Equal(new[] { 2, 0 }, new[] { It(w).invPosition, It(w).merchantPosition });
		Assert.Same(c.UIInventory.transform, w.transform.parent);
		Assert.False(Obj("INV_EMPTY_2").GetComponent<Collider>().enabled);
		Assert.Equal(-170f, c.UIMerchant.transform.localPosition.x);
		NoErrors();
	}

	[Fact]   // quality-2 weapon without premium: the sorry box; its Yes is out of view and takes no press; closing it buys nothing (ConfirmButtonClose sends 2)
	public void J33_Buy_Quality2WeaponWithoutPremium_SorryBoxClosedBuysNothing()
	{
		Shop();
		c.PlayerGold = 100000;
		GameObject w = Weapon(2);
		AskBuy(w);
		Assert.Equal(L("GAME_SORRY_TITLE"), Text("ConfirmTitle"));
		Assert.Equal(L("GAME_SORRY_PREMIUM"), Text("ConfirmLabel"));
		Assert.Equal(0f, Obj("ConfirmButtonClose").transform.localPosition.x);
		Assert.False(Host.Press(Obj("ConfirmButtonYes")));
		Press("ConfirmButtonClose");
		Assert.Equal(100000, c.PlayerGold);
		Assert.Same(w, c.Merchant_weapons[It(w).merchantPosition]);
		Assert.Null(c.Inventory[2]);
		Assert.Equal(0, PlayerPrefs.GetInt("SOUNDMODE"));
		NoErrors();
	}

	[Fact]   // full inventory (slots 1..18 taken): "no room", no gold taken, the item stays with the merchant
	public void J33_Buy_FullInventoryBuysNothing()
	{
		Shop();
		for (int i = 2; i < 19; i++) NewItem(i, 1);
		c.PlayerGold = 100000;
		GameObject w = Weapon(1);
		AskBuy(w);
		Press("ConfirmButtonYes");
		Assert.Contains("no room", Host.Lines);
		Assert.Equal(100000, c.PlayerGold);
		Assert.Same(w, c.Merchant_weapons[It(w).merchantPosition]);
		Assert.Equal(0, It(w).invPosition);
		NoErrors();
	}

	[Theory]   // potions are counted, not placed: family 20 adds 1, family 25 adds 5; the stock keeps them
	[InlineData(1, 1)]
	[InlineData(6, 5)]
	public void J33_Buy_PotionsAreCounted(int slot, int added)
	{
		Shop();
		c.PlayerGold = 1000;
		GameObject p = c.Merchant_Potions[slot], scroll = c.Merchant_Magic[slot];
		AskBuy(p);
		Press("ConfirmButtonYes");
		Assert.Same(scroll, c.Merchant_Magic[slot]);
		Assert.Equal(2 + added, c.PotionHP);
		Assert.Equal(2, c.PotionMP);
		Assert.Equal(1000 - It(p).PRICE, c.PlayerGold);
		Assert.Same(p, c.Merchant_Potions[slot]);
		Assert.Null(c.Inventory[2]);
		NoErrors();
	}

	[Fact]   // a town portal (family 24) leaves the potion list; the scroll at its index stays for sale
	public void J33_Buy_PlacedPotionLeavesItsOwnList()
	{
		Shop();
		c.PlayerGold = 1000;
		GameObject p = c.Merchant_Potions[5], scroll = c.Merchant_Magic[5];
		AskBuy(p);
		Press("ConfirmButtonYes");
		Assert.Same(p, c.Inventory[2]);
		Assert.Null(c.Merchant_Potions[5]);
		AskBuy(scroll);
		Assert.Equal(L("GAME_BUY_TITLE"), Text("ConfirmTitle"));
		NoErrors();
	}

	[Theory]   // the buy box names the pack bought: family 25 health, family 26 mana
	[InlineData(6, "ITEM_POTION_HP5", "ITEM_POTION_MP5")]
	[InlineData(7, "ITEM_POTION_MP5", "ITEM_POTION_HP5")]
	public void J33_Buy_PotionPackBoxText(int slot, string shown, string notShown)
	{
		Shop();
		c.PlayerGold = 1000;
		AskBuy(c.Merchant_Potions[slot]);
		Assert.Contains(L(shown), Text("ConfirmLabel"));
		Assert.DoesNotContain(L(notShown), Text("ConfirmLabel"));
		NoErrors();
	}

	[Fact]   // sell with the merchant open: gold, totalGold, maxGold rise by sellPrice, the slot is freed
	public void J34_Sell_GoldRisesSlotFreed()
	{
		Shop();
		GameObject item = NewItem(2, 5);
		int price = It(item).sellPrice;
		Assert.True(price > 0);
		c.PlayerGold = 10;
		AskBuy(item);
		Assert.Equal(L("GAME_SELL_TITLE"), Text("ConfirmTitle"));
		Press("ConfirmButtonYes");
		Assert.Equal(new[] { 10 + price, price, 10 + price }, new[] { c.PlayerGold, c.totalGold, c.maxGold });
		Assert.Null(c.Inventory[2]);
		Assert.True(Obj("INV_EMPTY_2").GetComponent<Collider>().enabled);
		Host.Step();
		Assert.True(item == null);
		NoErrors();
	}

	[Fact]   // drop: No keeps the item, Yes destroys it and frees the slot; the inventory window comes back
	public void J35_Drop_NoKeepsYesDestroys()
	{
		Town();
		Press("BUTTON_INVENTORY");
		GameObject potion = c.Inventory[1];
		Select(potion);
		Press("ButtonDrop");
		Assert.Equal(L("GAME_DROP_TITLE"), Text("ConfirmTitle"));
		Press("ConfirmButtonNo");
		Host.Step();
		Assert.Same(potion, c.Inventory[1]);
		Assert.True(potion != null);
		Select(potion);
		Press("ButtonDrop");
		Press("ConfirmButtonYes");
		Host.Step();
		Assert.True(potion == null);
		Assert.Null(c.Inventory[1]);
		Assert.True(Obj("INV_EMPTY_1").GetComponent<Collider>().enabled);
		Assert.False(On("ButtonDrop"));
		Assert.Equal(569f, c.UIInventory.transform.localPosition.x);
		Assert.Equal(-3000f, c.UIConfirmBox.transform.localPosition.x);
		NoErrors();
	}

	[Fact]   // the merchant's close button sends checkRetour(3): main window back, hero state 0, selection cleared
	public void J48_CloseMerchant_BackToMainWindow()
	{
		Shop();
		Assert.False(Host.Press(Obj("BUTTON_CHARACTER")));
		c.PlayerGold = 100000;   // the buy label, under which checkRetour clears the selection
		Select(c.Merchant_weapons[3]);
		Press("ButtonCloseMerchant");
		Assert.Equal(0f, c.UIMainPanel.transform.localPosition.x);
		Assert.Equal(new[] { -3000f, -3000f }, new[] { c.UIMerchant.transform.localPosition.x, c.UIInventory.transform.localPosition.x });
		Assert.False(Get<UISprite>("MERCHANT_ACTIVE").enabled);
		Assert.Equal("", Text("merchantDetail"));
		Assert.Equal(0, Get<characterControl>("Hero").currentState);
		Press("BUTTON_CHARACTER");
		NoErrors();
	}

	[Fact]   // upgrade at the minimum price ceil(LEVEL/3): GEM_PLUS up to the gems held, GEM_MINUS off at the minimum,
	         // ButtonEnchant (level, damage, gems), too few gems, cancel resets the panel, level 39 costs 1
	public void J36_Upgrade_PriceBoundsEnchantCancel()
	{
		Town();
		GameObject item = NewItem(2, 10);
		c.PlayerGems = 5;
		c.showWindow("upgrade");
		Select(item);
		Assert.Equal("4", Text("GEM_PRICE"));
		Assert.Equal(new[] { false, true, true }, new[] { On("GEM_MINUS"), On("GEM_PLUS"), On("ButtonEnchant") });
		Press("GEM_PLUS");
		Assert.Equal("5", Text("GEM_PRICE"));
		Assert.Equal(new[] { true, false, true }, new[] { On("GEM_MINUS"), On("GEM_PLUS"), On("ButtonEnchant") });
		Press("GEM_MINUS");
		Assert.Equal("4", Text("GEM_PRICE"));
		Assert.False(On("GEM_MINUS"));
		Press("GEM_PLUS");
		Assert.StartsWith(L("NEW_ITEM"), Text("UPGRADE_RESULT"));
		Press("ButtonEnchant");
		// ceil(5 * 0.75) = 4 level changes -> ceil(4 / 1.5) = 3 levels
		Assert.Equal(13, It(item).LEVEL);
		Assert.Equal(c.getWeaponMinDamage(13, 0, 12), It(item).DMGMin);
		Assert.Equal(0, c.PlayerGems);
		Assert.Equal("--", Text("GEM_PRICE"));
		Assert.False(On("ButtonEnchant") || On("GEM_PLUS") || On("GEM_MINUS"));
		Select(item);   // 0 gems against the price 5
		Assert.Equal(new[] { false, false, false }, new[] { On("GEM_MINUS"), On("GEM_PLUS"), On("ButtonEnchant") });
		c.PlayerGems = 20;
		Select(item);
		Assert.True(On("ButtonEnchant") && On("GEM_PLUS"));
		Press("ButtonCancelEnchant");
		Assert.Equal("--", Text("GEM_PRICE"));
		Assert.Equal("", Text("UPGRADE_RESULT"));
		Assert.False(On("ButtonEnchant") || On("GEM_PLUS") || On("GEM_MINUS"));
		Assert.Equal(13, It(item).LEVEL);
		// LEVEL 39: one gem already reaches level 40
		It(item).LEVEL = 39;
		Select(item);
		Assert.Equal("1", Text("GEM_PRICE"));
		Press("ButtonEnchant");
		Assert.Equal(new[] { 40, 19 }, new[] { It(item).LEVEL, c.PlayerGems });
		NoErrors();
	}

	[Fact]   // GoldItemPack, GenerateAnItem, RespecPlayer (public calls of the billing callback)
	public void J37_Grants_ItemPackItemRespec()
	{
		Town();
		c.GoldItemPack(3);
		int[] slots = new int[9];
		for (int i = 2; i < 5; i++) {
			Assert.Equal(new[] { 2, c.PlayerLevel, i }, new[] { It(c.Inventory[i]).quality, It(c.Inventory[i]).LEVEL, It(c.Inventory[i]).invPosition });
			slots[It(c.Inventory[i]).stuffEquipable]++;
		}
		Assert.All(slots, n => Assert.True(n < 2));
		Assert.Equal(L("IAP_TITLE_EPIC"), Text("ConfirmTitle"));
		Assert.Equal(2, Get<buttonConfirm>("ConfirmButtonClose").value);
		string name = c.GenerateAnItem(1);
		Assert.Equal(It(c.Inventory[5]).stuffName, name);
		Assert.Equal(1, It(c.Inventory[5]).quality);
		c.PlayerSpells[21] = 3;
		c.PlayerSpellsLearnt = 4;
		c.RespecPlayer();
		Assert.Equal(new[] { 1, 0, 1 }, new[] { c.PlayerSpells[11], c.PlayerSpells[21], c.PlayerSpellsLearnt });
		Assert.Equal(0, PlayerPrefs.GetInt("SAVE" + PlayerPrefs.GetInt("LOADCHAR") + "_72"));
		Assert.Equal("0", Text("level_spell_21"));
		Assert.Equal(11, Get<characterControl>("Hero").attackSpell);
		Assert.Equal(L("IAP_TITLE_RESPECT"), Text("ConfirmTitle"));
		Assert.Equal(0, PlayerPrefs.GetInt("SOUNDMODE"));
		NoErrors();
	}

	[Fact]   // GetPremiumPackage (this test's own call): flag, ads hidden, autoloot on, restore sent; a quality-2 weapon is then for sale
	public void J37_PremiumPackage_UnlocksQuality2Weapons()
	{
		Shop();
		Assert.False(On("06_AUTOLOOT_BLUE"));
		c.GetPremiumPackage();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("SOUNDMODE"));
		Assert.False(Get<adsControl>("Calculatrice").shown);
		Assert.True(On("06_AUTOLOOT_BLUE") && On("06_AUTOLOOT_COMMON") && On("06_AUTOLOOT_POTIONS") && On("06_AUTOLOOT_SCROLLS"));
		Assert.Contains(WWW.Requests, u => u.StartsWith("http://www.game-server.example/") && !u.Contains("/save?"));
		c.PlayerGold = 100000;
		GameObject w = Weapon(2);
		AskBuy(w);
		Assert.Equal(L("GAME_BUY_TITLE"), Text("ConfirmTitle"));
		Press("ConfirmButtonYes");
		Assert.Same(w, c.Inventory[2]);
		Assert.Equal(100000 - It(w).PRICE, c.PlayerGold);
		NoErrors();
	}

	[Fact]   // a family 500+ merchant item only records the purchase request: no box, no gold, no item, no premium
	public void J37_InAppItem_OnlyRecordsTheRequest()
	{
		Shop();
		GameObject iap = c.generateItem(1, 1, 100, 100, 1, 12, 1, 1, 0);
		It(iap).family = 500;
		It(iap).PRICE = 0;
		It(iap).merchantPosition = 1;
		It(iap).Init();
		AskBuy(iap);
		Assert.Contains("purchase request: premiumpackage", Host.Lines);
		Assert.Equal(-3000f, c.UIConfirmBox.transform.localPosition.x);
		Assert.Equal(0, c.PlayerGold);
		Assert.Same(iap, c.Merchant_Random[1]);
		Assert.Null(c.Inventory[2]);
		Assert.Equal(0, PlayerPrefs.GetInt("SOUNDMODE"));
		NoErrors();
	}
}
