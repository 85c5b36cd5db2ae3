// Stand-in for the Unity 4 engine (UnityEngine.dll): value types, Time, Random, Mathf, PlayerPrefs, Application,
// Resources, Screen, Debug, WWW and the yield instructions.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-9f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		/// <summary>
		/// Unity prints one decimal per axis, as (1.0, 2.5, 0.0); this stub prints at most two and
		/// drops trailing zeros, as (1, 2.5, 0).
		/// </summary>
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	/// <summary>A rotation kept as Euler angles; y is the matching unit quaternion's y.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
		static double Half(float degrees) { return degrees * Math.PI / 360.0; }
		// Unity's order: Z, then X, then Y.
		public float y { get { return (float)(Math.Sin(Half(eulerAngles.y)) * Math.Cos(Half(eulerAngles.x)) * Math.Cos(Half(eulerAngles.z)) - Math.Cos(Half(eulerAngles.y)) * Math.Sin(Half(eulerAngles.x)) * Math.Sin(Half(eulerAngles.z))); } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a); }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float timeScale = 1f;
		internal static void Advance(float frame)
		{
			deltaTime = frame * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { time = deltaTime = 0; timeScale = 1f; }
	}

	public static class Random
	{
		/// <summary>
		/// Draws come from System.Random, seeded with 0 until seed is set. Unity picks its own seed
		/// at startup, and the same seed gives different numbers here than in Unity.
		/// </summary>
		static System.Random rng = new System.Random(0);
		static int currentSeed;
		public static int seed { get { return currentSeed; } set { currentSeed = value; rng = new System.Random(value); } }
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min > max) { int t = min; min = max; max = t; }
			return rng.Next(min, max);
		}
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static float value { get { return (float)(rng.Next(0, (1 << 24) + 1) / (double)(1 << 24)); } }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Ceil(float f) { return (float)Math.Ceiling(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	}

	/// <summary>Typed preferences kept in the text file named by PLAYERPREFS_PATH, read when first used, written by Save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(FilePath))
				{
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Unescape(p[1]), v = Unescape(p[2]);
						if (p[0] == "i") values[key] = int.Parse(v, CultureInfo.InvariantCulture);
						else if (p[0] == "f") values[key] = float.Parse(v, CultureInfo.InvariantCulture);
						else values[key] = v;
					}
				}
				return values;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}

		internal static void Forget() { values = null; }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (var kv in Values)
			{
				string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(v)).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString());
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		/// <summary>
		/// Unlike Unity, no scene is loaded here: the name is only logged and left in
		/// Host.pendingLevel.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Host.Log("LoadLevel " + name);
			Host.pendingLevel = name;
		}
		/// <summary>
		/// Only logs the address, whereas Unity opens it in a browser.
		/// </summary>
		public static void OpenURL(string url) { Host.Log("OpenURL " + url); }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Host.LoadResource(path); }
		/// <summary>
		/// The body is empty here, while Unity frees assets that are no longer referenced.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	public static class Screen
	{
		/// <summary>
		/// A settable field fixed at 1280, whereas Unity's width is a read-only property that gives
		/// the real screen width.
		/// </summary>
		public static int width = 1280;
	}

	public static class QualitySettings
	{
		public static int currentLevel;
		/// <summary>
		/// Only records the index; Unity also applies that level's graphics settings.
		/// </summary>
		public static void SetQualityLevel(int index) { currentLevel = index; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Log(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogError(object message) { Host.Log("Error: " + message); }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>No network here: a request records its address and prints it, and is done at once; it carries no data
	/// (the server is not rebuilt).</summary>
	public sealed class WWW
	{
		public static readonly List<string> Requests = new List<string>();
		public readonly string url;
		public WWW(string url)
		{
			this.url = url;
			Requests.Add(url);
			Host.Log("WWW " + url);
		}
		public bool isDone { get { return true; } }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
