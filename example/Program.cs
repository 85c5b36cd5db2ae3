// The engine player's part: builds the scenes (Scenes, GameScenes), runs the frame loop and takes host actions, one a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program {

	public static void Main(string[] args) {
		using (TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In) Run(input);
	}

	/// Plays every action of the input; PlayerPrefs are written at the end, as the player does on quit.
	public static void Run(TextReader input) {
		Host.SceneBuilder = Scenes.Build;
		string line;
		while ((line = input.ReadLine()) != null) Do(line);
		PlayerPrefs.Save();
	}

	/// One host action: load SCENE, wait SECONDS, press NAME, drag NAME ONTO, enter/exit NAME OTHER, move Hero X Y Z, show NAME, pref KEY.
	public static void Do(string line) {
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		Host.Log("> " + string.Join(" ", w));
		string act = w[0], arg = w.Length > 1 ? w[1] : "";
		switch (act) {
			case "load": Host.LoadScene(arg); return;
			case "wait": Host.Wait(Number(arg)); return;
			case "pref": Host.Log(arg + " = " + Pref(arg)); return;
			case "press": case "drag": case "enter": case "exit": case "move": case "show": break;
			default: Host.Log("Unknown action: " + act); return;
		}
		if (act == "move" && arg != "Hero") { Host.Log("move walks the hero only, not " + arg); return; }
		GameObject go = Named(arg);
		GameObject other = act == "drag" || act == "enter" || act == "exit" ? Named(w.Length > 2 ? w[2] : "") : go;
		if (go == null || other == null) return;
		switch (act) {
			case "press": if (!Host.Press(go)) Host.Log(go.name + " takes no press (no enabled collider on screen)"); break;
			case "drag": if (!Host.Drag(go, other)) Host.Log(go.name + " takes no press (no enabled collider on screen)"); break;
			case "enter": Host.TriggerEnter(go, other); break;
			case "exit": Host.TriggerExit(go, other); break;
			case "move": go.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4])); break;
			case "show": Show(go); break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// An object by name, or by path "PARENT/CHILD" (the first child of that name), as GameObject.Find takes it.
	static GameObject Named(string name) {
		string[] path = name.Split('/');
		GameObject go = Host.Find(path[0]);
		for (int i = 1; i < path.Length && go != null; i++) {
			Transform child = go.transform.Find(path[i]);
			go = child != null ? child.gameObject : null;
		}
		if (go == null) Host.Log("No object named " + name);
		return go;
	}

	static string Pref(string key) {
		if (!PlayerPrefs.HasKey(key)) return "(none)";
		int i = PlayerPrefs.GetInt(key, int.MinValue);
		if (i != int.MinValue) return i.ToString(CultureInfo.InvariantCulture);
		float f = PlayerPrefs.GetFloat(key, float.NaN);
		return float.IsNaN(f) ? "\"" + PlayerPrefs.GetString(key) + "\"" : f.ToString(CultureInfo.InvariantCulture);
	}

	static void Show(GameObject go) {
		Host.Log(go.name + " position " + go.transform.position + " local " + go.transform.localPosition + " angles " + go.transform.localEulerAngles);
		foreach (Component c in go.GetComponentsInChildren<Component>()) {
			if (c.gameObject != go || c is Transform) continue;
			string state = c is Behaviour b ? (b.enabled ? "on" : "off") : c is Collider col ? (col.enabled ? "on" : "off") : c is Renderer r ? (r.enabled ? "on" : "off") : "";
			if (c is Renderer rend && rend.material.mainTexture is MovieTexture movie) state += " movie " + (movie.isPlaying ? "playing" : "stopped");
			if (c is UILabel label) state += " text \"" + label.text + "\"";
			if (c is UISprite sprite) state += " sprite " + sprite.spriteName;
			if (c is UITexture texture) state += " texture " + (texture.mainTexture ? texture.mainTexture.name : "none");
			if (c is UIButton button) state += " isEnabled " + button.isEnabled;
			if (c is UICheckbox box) state += " isChecked " + box.isChecked;
			Host.Log("  " + c.GetType().Name + " " + state.Trim());
		}
	}
}
