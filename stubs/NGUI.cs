// Stand-in for NGUI 2 (Tasharen) and its HUD text add-on: the widgets, button, checkbox, tweens, tools and localization the scripts use.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public int depth;
	public Color color = new Color(1f,1f,1f,1f);
	public float alpha {
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UILabel : UIWidget {
	public string text = "";
}

public class UITexture : UIWidget {
	public Texture mainTexture;
}

public class UIPanel : MonoBehaviour {
	public bool widgetsAreStatic;
}

/// <summary>
/// A button is enabled while its collider is: the camera only sends presses to enabled colliders.
/// </summary>
public class UIButton : MonoBehaviour {
	public GameObject tweenTarget;
	public bool isEnabled {
		get { Collider col = collider; return col && col.enabled; }
		set { Collider col = collider; if (col) col.enabled = value; }
	}
	void Awake () {
		if (tweenTarget == null) tweenTarget = gameObject;
	}
}

/// <summary>
/// A click toggles it; a radio box (radioButtonRoot set) that is checked stays checked. Checking one
/// unchecks the other checkboxes under the same root. Every change sends functionName to eventReceiver
/// (both set by the scene).
/// </summary>
public class UICheckbox : MonoBehaviour {
	public GameObject eventReceiver;
	public string functionName;
	public Transform radioButtonRoot;
	bool checkedNow;
	public bool isChecked {
		get { return checkedNow; }
		set { SetChecked(value); }
	}
	void OnClick () {
		if (radioButtonRoot != null && checkedNow) return;
		if (enabled) isChecked = !checkedNow;
	}
	void SetChecked (bool state) {
		if (checkedNow == state) return;
		checkedNow = state;
		if (state && radioButtonRoot != null) {
			foreach (UICheckbox cb in radioButtonRoot.gameObject.GetComponentsInChildren<UICheckbox>()) {
				if (cb != this) cb.SetChecked(false);
			}
		}
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, checkedNow);
	}
}

public class UIDragObject : MonoBehaviour {
}

public class UIAnchor : MonoBehaviour {
}

public class IgnoreTimeScale : MonoBehaviour {
}

/// <summary>
/// While enabled, runs from its start to its end over duration seconds of game time, after delay;
/// then disables itself. Reset starts it over.
/// </summary>
public abstract class UITweener : MonoBehaviour {
	public float delay;
	public float duration = 1f;
	float elapsed;
	public void Reset () {
		elapsed = 0f;
	}
	void Update () {
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		float f = duration > 0f ? (elapsed - delay) / duration : 1f;
		if (f > 1f) f = 1f;
		OnUpdate(f);
		if (f >= 1f) enabled = false;
	}
	protected abstract void OnUpdate (float factor);
}

/// <summary>
/// Moves transform.localPosition from `from` to `to`.
/// </summary>
public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;
	protected override void OnUpdate (float f) {
		transform.localPosition = from + (to - from) * f;
	}
}

/// <summary>
/// Fades the alpha of the widget on its object from `from` to `to`.
/// </summary>
public class TweenAlpha : UITweener {
	public float from = 1f;
	public float to = 1f;
	protected override void OnUpdate (float f) {
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = from + (to - from) * f;
	}
}

public static class NGUITools {
	public static float soundVolume = 1f;
	static NGUITools () {
		Host.OnReset += () => { soundVolume = 1f; };
	}
	/// <summary>
	/// Instantiates prefab under parent, at the parent's origin.
	/// </summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab) {
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(0f,0f,0f);
		return go;
	}
}

/// <summary>
/// Texts of the current language, read from the language file's "KEY = value" lines ("\n" in a
/// value is a line break). Setting currentLanguage loads that file; an empty name keeps the
/// current language; without a file every text shows its key. English at first.
/// </summary>
public class Localization {
	static Localization current;
	static Localization () {
		Host.OnReset += () => { current = null; };
	}
	public static Localization instance {
		get {
			if (current == null) {
				current = new Localization();
				current.currentLanguage = "english";
			}
			return current;
		}
	}
	string language;
	Dictionary<string,string> texts = new Dictionary<string,string>();
	public string currentLanguage {
		get { return language; }
		set {
			if (string.IsNullOrEmpty(value)) return;
			language = value;
			string text = Host.ReadText(value);
			texts.Clear();
			if (text == null) return;
			foreach (string line in text.Split('\n')) {
				int eq = line.IndexOf('=');
				if (eq < 1) continue;
				texts[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			}
		}
	}
	public string Get (string key) {
		string val;
		return texts.TryGetValue(key, out val) ? val : key;
	}
}

/// <summary>
/// Floating texts; what it shows is kept in `shown`.
/// </summary>
public class HUDText : MonoBehaviour {
	public List<string> shown = new List<string>();
	public void Add (object text, Color color, float stay) {
		shown.Add(text.ToString());
	}
}

public class HUDRoot : MonoBehaviour {
	public static GameObject go;
	static HUDRoot () {
		Host.OnReset += () => { go = null; };
	}
	void Awake () {
		go = gameObject;
	}
}

public class UIFollowTarget : MonoBehaviour {
	public Transform target;
}
