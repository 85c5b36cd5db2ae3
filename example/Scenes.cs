// The scenes the engine's player loads outside play: title (intro, links, language, decor), preloader and the
// chapter maps CHAPTER_n, with the objects, components and inspector values their scripts find, get or are handed.
using System.Text.RegularExpressions;
using UnityEngine;

public static class Scenes {

	public static bool Build(string name) {
		// The loading pictures are assets of the build (Resources), there for every scene.
		for (int i = 1; i <= 4; i++) Host.AddResource("Loader/test" + i, new Texture2D { name = "test" + i });
		if (name == "title") Title();
		else if (name == "preloader") Obj("preloader").AddComponent<preloader>();
		else if (Regex.IsMatch(name, @"^CHAPTER_\d+$")) ChapterMap();
		else return GameScenes.Build(name);
		return true;
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}
	// A pressable object: NGUI's camera sends presses to its collider.
	static GameObject Pressable(string name, GameObject parent, float x, float y) {
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<BoxCollider>();
		return go;
	}
	static Light Lamp(string name, GameObject parent) { Light l = Obj(name, parent).AddComponent<Light>(); l.enabled = false; return l; }
	static TweenPosition Slide(GameObject go, Vector3 from, Vector3 to, float duration) {
		TweenPosition t = go.AddComponent<TweenPosition>();
		t.from = from; t.to = to; t.duration = duration; t.enabled = false;
		return t;
	}
	static Animation Clips(GameObject go, params string[] clips) {
		Animation a = go.AddComponent<Animation>();
		foreach (string c in clips) a[c].wrapMode = WrapMode.Default;
		return a;
	}

	// Pieces of the intro (video.cs) that fade in when their TweenAlpha is enabled; all wait out of view at x -10000.
	static readonly string[] faded = { "Renroto", "Theclea", "Message01", "Message01a", "Message02", "Message02a", "Message03",
		"Message03a", "Message04", "Message04a", "Message06", "Message06a", "Message07", "Message07a", "Message08", "Message08a",
		"Message09", "Message09a", "Title" };
	static readonly string[] links = { "ButtonWebsite", "ButtonFacebook", "ButtonTwitter", "ButtonBuy", "ButtonLanguage" };
	static readonly string[] stores = { "StoreGoogle", "StoreAmazon", "StoreApple" };

	static void Title() {
		GameObject ui = Obj("UI Root");
		Obj("Intro", ui).AddComponent<video>();
		foreach (string name in faded) {
			GameObject go = Obj(name, ui, -10000);
			if (name.StartsWith("Message")) go.AddComponent<UILabel>().text = name;
			else go.AddComponent<UISprite>().spriteName = name;
			TweenAlpha t = go.AddComponent<TweenAlpha>();
			t.from = 0; t.to = 1; t.enabled = false;
		}
		GameObject boss = Obj("Boss1", null, -10000);
		Slide(Lamp("Boss1Light", boss).gameObject, new Vector3(-3, 2, -2), new Vector3(3, 2, -2), 3);
		Lamp("MapLight", Obj("Map", null, -10000));
		GameObject characters = Obj("Characters", null, -10000);
		Lamp("CharactersLight", characters);
		Slide(Obj("ruins", characters), new Vector3(0, -2, 0), new Vector3(0, 0, 0), 2);
		GameObject enchant = Obj("Enchant", ui, -10000);
		foreach (string name in new[] { "videoEnchant", "videoEnchant2" }) {
			GameObject video = Obj(name, enchant);
			video.AddComponent<Renderer>().material.mainTexture = new MovieTexture { name = name };
			video.AddComponent<playvideo>();
		}
		// The title fight: a hero and a skeleton trading blows (titleAttack).
		GameObject skeletton = Obj("Skeletton", null, -10000);
		Lamp("SkelettonLight", skeletton);
		titleAttack fight = skeletton.AddComponent<titleAttack>();
		fight.character = Clips(Obj("hero", skeletton, -1), "idleSword", "swordStrike1", "swordStrike2", "swordStrike3", "swordStrike4", "strafeLeftSword");
		fight.monster = Clips(Obj("skeleton", skeletton, 1), "idle", "attack", "attack_b", "gethit");
		// The store badges: each stays only for its "support" value (0 Google Play, 1 Amazon, 2 App Store).
		GameObject playStore = Obj("PlayStore", ui, -10000);
		for (int i = 0; i < stores.Length; i++) {
			GameObject store = Obj(stores[i], playStore, i * 200 - 200);
			store.AddComponent<UISprite>().spriteName = stores[i];
			store.AddComponent<checkSupport>().supportToStay = i;
		}
		// Links: typeLink 0 website, 1 Facebook, 2 Twitter, 3 store, 4 language (its flag sprite).
		for (int i = 0; i < links.Length; i++) {
			GameObject link = Pressable(links[i], ui, 500, 300 - i * 100);
			UISprite sprite = link.AddComponent<UISprite>();
			sprite.spriteName = i == 4 ? "drapeau_anglais" : links[i];
			websiteButton button = link.AddComponent<websiteButton>();
			button.typeLink = i;
			button.bouton = sprite;
		}
		Pressable("website_bitgem_button", ui, -500, -300).AddComponent<website_bitgem_button>();
		Pressable("website_renroto_button", ui, -500, -200).AddComponent<website_renroto_button>();
		Obj("titleRotate").AddComponent<titleRotate>();
		Obj("rotate").AddComponent<rotate>();
		Obj("rotatePathMaker").AddComponent<rotatePathMaker>();
		Obj("BlackMarket").AddComponent<checkBlackMarket>();
		// animationPlay: legacy clips, an Animator, and one shown only once fight 1 is won.
		string[] clips = { "idle", "run", "attack", "attack2", "gethit", "die" };
		Clips(Obj("AnimationChar", null, -2, 0, 4), clips).gameObject.AddComponent<animationPlay>();
		GameObject animator = Obj("AnimatorChar", null, 2, 0, 4);
		animator.AddComponent<animationPlay>().charAnimator = animator.AddComponent<Animator>();
		GameObject fight1 = Obj("FightChar1", null, 0, 0, 6);
		Clips(fight1, clips);
		fight1.AddComponent<animationPlay>().required = 1;
		GameObject pic = Obj("loaderpic", ui);
		pic.AddComponent<loaderpic>().loader = pic.AddComponent<UITexture>();
	}

	// A chapter map: chapters 1 to 3 open, chapter 4 not yet (button_chapter's inspector value "available").
	static void ChapterMap() {
		GameObject ui = Obj("UI Root");
		for (int chapter = 1; chapter <= 4; chapter++) {
			GameObject go = Pressable("button_chapter_" + chapter, ui, chapter * 200 - 500, 0);
			go.AddComponent<UISprite>().spriteName = "chapter" + chapter;
			go.AddComponent<UIButton>();
			button_chapter button = go.AddComponent<button_chapter>();
			button.chapter = chapter;
			button.available = chapter <= 3;
		}
		Pressable("button_back", ui, -500, -300).AddComponent<button_back>();
	}
}
