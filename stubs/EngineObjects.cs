// Stand-in for the Unity 4 engine (UnityEngine.dll): objects, components and transforms, as the scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && IsNull(this)); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static Object Instantiate(Object original) { return Cloner.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Clone(original, position, rotation); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Host.ScheduleDestroy(obj, Time.time + t);
		}
	}

	/// <summary>
	/// This GameObject has no active flag or SetActive, so every object that is not destroyed
	/// counts as active; Unity's Find and GetComponentsInChildren() pass over inactive ones.
	/// </summary>
	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool isPrefab;
		[NonSerialized] public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			Host.Register(this);
		}
		internal GameObject(string name, bool prefab)
		{
			this.name = name;
			isPrefab = prefab;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			if (!prefab) Host.Register(this);
		}

		public GameObject gameObject { get { return this; } }

		public static GameObject Find(string name) { return Host.Find(name); }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components) if (!c.destroyed && c is T t) return t;
			return null;
		}
		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}
		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(true); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> list = new List<T>();
			Collect(transform, list);
			return list.ToArray();
		}
		static void Collect<T>(Transform t, List<T> list) where T : class
		{
			foreach (Component c in t.gameObject.components) if (!c.destroyed && c is T x) list.Add(x);
			foreach (Transform child in t) Collect(child, list);
		}

		public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			Host.ComponentAdded(c);
			return c;
		}

		public void SendMessage(string methodName) { Messages.Send(this, methodName, null); }
		public void SendMessage(string methodName, object value) { Messages.Send(this, methodName, value); }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;
		internal virtual void Attach(GameObject go) { owner = go; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		public Collider collider { get { return owner.collider; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Animation animation { get { return owner.animation; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine); }

		public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Host.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				SetParentKeepLocal(value);
				position = world;
			}
		}
		internal void SetParentKeepLocal(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}

		public Vector3 position
		{
			// World position is the parent's position plus localPosition, so parent rotation and
			// scale are ignored, unlike Unity, which applies both.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Vector3 eulerAngles
		{
			// Angles are added component by component, whereas Unity composes the parent and local
			// rotations.
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}
		public Quaternion localRotation
		{
			get { return Quaternion.Euler(localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Transform Find(string childName)
		{
			// Only direct children with the exact name match, while Unity's Transform.Find also
			// accepts a slash-separated path to deeper children.
			foreach (Transform child in children) if (!child.destroyed && child.name == childName) return child;
			return null;
		}
		public IEnumerator GetEnumerator() { return children.FindAll(c => !c.destroyed).GetEnumerator(); }
	}

	/// <summary>Instantiate: clones a GameObject tree with its components' serialized fields.</summary>
	static class Cloner
	{
		public static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			// Only GameObjects can be cloned here; a Component passed in throws
			// InvalidCastException, while Unity clones its GameObject and returns the matching
			// component.
			GameObject source = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<(Component from, Component to)> pairs = new List<(Component, Component)>();
			GameObject copy = CloneTree(source, null, map, pairs);
			copy.name = source.name + "(Clone)";
			foreach (var (from, to) in pairs) CopyFields(from, to, map);
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localEulerAngles = rotation.HasValue ? rotation.Value.eulerAngles : source.transform.eulerAngles;
			foreach (var (from, to) in pairs) Host.ComponentAdded(to);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject copy = new GameObject(source.name, false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.SetParentKeepLocal(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.Attach(copy);
				copy.components.Add(n);
				map[c] = n;
				pairs.Add((c, n));
			}
			foreach (Transform child in source.transform) CloneTree(child.gameObject, copy.transform, map, pairs);
			return copy;
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != null && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
					bool engineField = f.DeclaringType.Assembly == typeof(Object).Assembly;
					// Private fields of game scripts are not copied even when marked
					// SerializeField, unlike Unity's Instantiate, so the clone keeps the values
					// its constructor gave them.
					if (!engineField && !engineType && !f.IsPublic) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			// Any other reference, such as a Dictionary or a plain class instance, ends up shared
			// by original and clone, whereas Unity copies a serializable class by value and leaves
			// unsupported types out.
			return value;
		}
	}

	/// <summary>SendMessage and the engine's calls by method name (Awake, Start, Update, OnPress...).</summary>
	static class Messages
	{
		public static MethodInfo Find(Type type, string methodName)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == methodName && m.GetParameters().Length <= 1) return m;
			}
			return null;
		}

		public static object Call(MonoBehaviour target, string methodName, object value)
		{
			MethodInfo m = Find(target.GetType(), methodName);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return m.Invoke(target, args);
		}

		public static void SendQuiet(GameObject go, string methodName, object value) { Send(go, methodName, value, false); }

		public static void Send(GameObject go, string methodName, object value, bool requireReceiver = true)
		{
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour mb) || Find(mb.GetType(), methodName) == null) continue;
				received = true;
				Host.Guard(() =>
				{
					object result = Call(mb, methodName, value);
					if (result is IEnumerator routine) mb.StartCoroutine(routine);
				});
			}
			if (!received && requireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}
}
