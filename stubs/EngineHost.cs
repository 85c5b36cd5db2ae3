// Stand-in for the Unity 4 player: scene loading, the frame loop, coroutines, Invoke, delayed Destroy and the
// host input that NGUI's camera turns into OnPress/OnDrag (used by the example and the tests).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal float resumeAt;
		internal bool done;
	}

	public static class Host
	{
		public const float FrameTime = 0.02f;
		public static Func<string, bool> SceneBuilder;
		public static Action<string> Output = Console.WriteLine;
		public static readonly List<string> Lines = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static event Action OnReset;

		static List<GameObject> objects = new List<GameObject>();
		static List<Component> pendingAwake = new List<Component>();
		static bool building;
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(MonoBehaviour owner, string method, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
		static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static string pendingLevel;

		public static void Log(string line)
		{
			Lines.Add(line);
			Output?.Invoke(line);
		}

		internal static void Guard(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Errors.Add(e.ToString());
				Log("Exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}

		public static void Reset()
		{
			ClearScene();
			resources.Clear();
			Lines.Clear();
			Errors.Clear();
			pendingLevel = null;
			Application.loadedLevelName = "";
			Time.Reset();
			PlayerPrefs.Forget();
			WWW.Requests.Clear();
			Screen.width = 1280;
			QualitySettings.currentLevel = 0;
			OnReset?.Invoke();
		}

		static void ClearScene()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			objects.Clear();
			pendingAwake.Clear();
			coroutines.Clear();
			invokes.Clear();
			destroys.Clear();
		}

		public static void LoadScene(string name)
		{
			ClearScene();
			Application.loadedLevelName = name;
			building = true;
			bool known;
			try { known = SceneBuilder != null && SceneBuilder(name); }
			finally { building = false; }
			if (!known) Log("No scene named " + name);
			else Log("Loaded scene " + name);
			AwakePending();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb) StartBehaviour(mb);
		}

		internal static void Register(GameObject go) { if (!go.isPrefab) objects.Add(go); }

		public static GameObject MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			objects.Remove(go);
			pendingAwake.RemoveAll(c => c.gameObject == go);
			foreach (Transform child in go.transform) MakePrefab(child.gameObject);
			return go;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in objects) if (!go.destroyed && !go.isPrefab && go.name == name) return go;
			return null;
		}

		internal static void ComponentAdded(Component c)
		{
			if (c.gameObject.isPrefab || !(c is MonoBehaviour mb)) return;
			if (building) pendingAwake.Add(c);
			else Awake(mb);
		}

		static void AwakePending()
		{
			while (pendingAwake.Count > 0)
			{
				MonoBehaviour mb = (MonoBehaviour)pendingAwake[0];
				pendingAwake.RemoveAt(0);
				Awake(mb);
			}
		}

		static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			CallIfDefined(mb, "Awake");
		}

		static void StartBehaviour(MonoBehaviour mb)
		{
			if (mb.started || !mb.enabled || mb.destroyed || mb.gameObject.isPrefab) return;
			mb.started = true;
			CallIfDefined(mb, "Start");
		}

		static void CallIfDefined(MonoBehaviour mb, string method)
		{
			if (Messages.Find(mb.GetType(), method) == null) return;
			Guard(() =>
			{
				object result = Messages.Call(mb, method, null);
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			});
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed && !go.isPrefab) yield return mb;
		}

		public static void Step()
		{
			Time.Advance(FrameTime);
			foreach (MonoBehaviour mb in Behaviours()) StartBehaviour(mb);
			foreach (MonoBehaviour mb in Behaviours()) if (mb.enabled && mb.started) CallIfDefined(mb, "Update");
			if (Time.timeScale > 0)
				foreach (MonoBehaviour mb in Behaviours()) if (mb.enabled && mb.started) CallIfDefined(mb, "FixedUpdate");
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour mb in Behaviours()) if (mb.enabled && mb.started) CallIfDefined(mb, "LateUpdate");
			EndOfFrame();
		}

		public static void Wait(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++) Step();
		}

		static void EndOfFrame()
		{
			foreach (var d in destroys.ToArray())
			{
				if (d.at > Time.time) continue;
				destroys.Remove(d);
				DestroyNow(d.obj);
			}
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		internal static void ScheduleDestroy(Object obj, float at) { destroys.Add((obj, at)); }

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				go.destroyed = true;
				go.transform.SetParentKeepLocal(null);
				objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { c.destroyed = true; return; }
				if (c is MonoBehaviour mb && mb.awoken) CallIfDefined(mb, "OnDestroy");
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(r => r.owner == c);
				invokes.RemoveAll(i => i.owner == c);
			}
			else obj.destroyed = true;
		}

		// --- coroutines ---
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static bool Ready(Coroutine co)
		{
			switch (co.waiting)
			{
				case WaitForSeconds _: return Time.time >= co.resumeAt;
				case Coroutine inner: return inner.done;
				case WWW www: return www.isDone;
				default: return true;
			}
		}

		static void Advance(Coroutine co)
		{
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool moved = false;
				Guard(() => moved = top.MoveNext());
				if (!moved) { co.stack.Pop(); continue; }
				object current = top.Current;
				if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.waiting = current;
				if (current is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
				return;
			}
			co.done = true;
			coroutines.Remove(co);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.owner.destroyed || !coroutines.Contains(co) || !Ready(co)) continue;
				Advance(co);
			}
		}

		// --- Invoke ---
		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add((owner, method, Time.time + time, repeat));
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(inv => inv.owner == owner && inv.method == method);
		}

		static void RunInvokes()
		{
			foreach (var inv in invokes.ToArray())
			{
				if (inv.at > Time.time || inv.owner.destroyed || !invokes.Contains(inv)) continue;
				invokes.Remove(inv);
				if (inv.repeat >= 0) invokes.Add((inv.owner, inv.method, inv.at + Math.Max(inv.repeat, FrameTime), inv.repeat));
				// A method that does not exist is skipped silently, unlike Unity, which logs an
				// error for an Invoke it cannot call.
				CallIfDefined(inv.owner, inv.method);
			}
		}

		// --- host input ---
		// NGUI's camera hits only what is on screen: the game hides things by moving them 1000 or more away on x or y.
		static bool OnScreen(GameObject go)
		{
			Vector3 p = go.transform.position;
			return Math.Abs(p.x) < 1000 && Math.Abs(p.y) < 1000;
		}

		static bool Pressable(GameObject go)
		{
			Collider col = go ? go.GetComponent<Collider>() : null;
			return col != null && col.enabled && OnScreen(go);
		}

		public static bool Press(GameObject go)
		{
			if (!Pressable(go)) return false;
			Messages.SendQuiet(go, "OnPress", true);
			if (go) Messages.SendQuiet(go, "OnPress", false);
			if (go) Messages.SendQuiet(go, "OnClick", null);
			return true;
		}

		public static bool Drag(GameObject go, GameObject onto)
		{
			if (!Pressable(go)) return false;
			Messages.SendQuiet(go, "OnPress", true);
			// OnDrag is sent once with null, so a Vector2 parameter gets a zero delta, unlike
			// NGUI, which passes the pointer's movement.
			Messages.SendQuiet(go, "OnDrag", null);
			UICamera.lastHit = new RaycastHit { collider = onto && OnScreen(onto) ? onto.GetComponent<Collider>() : null };
			if (go) Messages.SendQuiet(go, "OnPress", false);
			return true;
		}

		public static void TriggerEnter(GameObject go, GameObject other) { Messages.SendQuiet(go, "OnTriggerEnter", other.GetComponent<Collider>()); }
		public static void TriggerExit(GameObject go, GameObject other) { Messages.SendQuiet(go, "OnTriggerExit", other.GetComponent<Collider>()); }

		// --- resources ---
		public static void AddResource(string path, Object asset) { resources[path] = asset; }

		internal static Object LoadResource(string path)
		{
			if (resources.TryGetValue(path, out Object asset)) return asset;
			string text = ReadText(path);
			// An asset not added through AddResource is looked for only as a .txt file under
			// Resources beside the program, and only as a TextAsset, whereas Unity loads any asset
			// type from the Resources folders built into the player.
			return text == null ? null : new TextAsset(text) { name = Path.GetFileName(path) };
		}

		public static string ReadText(string name)
		{
			if (resources.TryGetValue(name, out Object asset) && asset is TextAsset t) return t.text;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", name + ".txt");
			return File.Exists(file) ? File.ReadAllText(file) : null;
		}
	}

}
