// Stand-in for Unity 3's UnityEngine (not Unity's code): objects, components, the scene, messages and coroutines,
// written from Unity's documented behaviour so that Hobo Heli's scripts run on plain .NET.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public Type m_Type0;
		/// <summary>
		/// Only the one-type constructor exists here, whereas Unity's attribute also takes two or
		/// three types.
		/// </summary>
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}

	public class Object {
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Scene.Clone(source);
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		public static void Destroy(Object obj) {
			if (IsNull(obj)) return;
			if (Scene.inFrame) Scene.pendingDestroy.Add(obj); else Scene.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			Scene.kept.Add(go);
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool isActive = true, prefab;
		public string tag = "Untagged";
		public Transform transform { get; internal set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Scene.objects.Add(this);
		}

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (c is Behaviour b && Scene.inFrame && !prefab) Scene.Wake(b);
			return c;
		}

		public bool active {
			get { return isActive; }
			set {
				if (isActive == value) return;
				isActive = value;
				if (prefab || destroyed) return;
				if (!value) Scene.coroutines.RemoveAll(r => r.owner.gameObject == this);
				foreach (Behaviour b in components.OfType<Behaviour>().ToList())
					if (value) Scene.Wake(b); else if (b.awoken && b.enabled) Scene.Call(b, "OnDisable", null);
			}
		}

		public void SetActiveRecursively(bool state) {
			active = state;
			foreach (Transform child in transform.children.ToList()) child.gameObject.SetActiveRecursively(state);
		}

		/// <summary>
		/// An undefined tag is simply unequal here, whereas Unity reports that the tag is not
		/// defined.
		/// </summary>
		public bool CompareTag(string tag) { return this.tag == tag; }

		public Component AddComponent(Type componentType) {
			foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			return Attach((Component)Activator.CreateInstance(componentType));
		}
		/// <summary>
		/// A class name that no loaded type has throws here, from First, whereas Unity logs an
		/// error and returns null.
		/// </summary>
		public Component AddComponent(string className) { return AddComponent(Scene.FindType(className)); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) {
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GameObject gameObject { get { return this; } }

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Scene.Send(new[] { this }, methodName, value, options);
		}
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			var chain = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent) chain.Add(t.gameObject);
			Scene.Send(chain, methodName, value, options);
		}
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Scene.Send(transform.Descendants().Select(t => t.gameObject), methodName, value, options);
		}
		public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

		public static GameObject Find(string name) {
			bool root = name.StartsWith("/");
			if (root) name = name.Substring(1);
			// Only a leading slash is understood here, and the whole name must match. Unity also
			// finds a child by a path such as "Parent/Child".
			return Scene.Active().FirstOrDefault(g => g.name == name && (!root || g.transform.parent == null));
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return Scene.Active().FirstOrDefault(g => g.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessageUpwards(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.BroadcastMessage(methodName, value, options); }
	}

	public class Behaviour : Component {
		internal bool awoken, started, isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.isActive && !gameObject.prefab) Scene.Call(this, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingOn;
		internal float resumeAt;
		internal int frame;
		internal bool done;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine) {
			if (!gameObject.isActive) {
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = this };
			c.stack.Push(routine);
			Scene.coroutines.Add(c);
			Scene.Step(c);
			return c;
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	// The scene: every live object, the events Unity calls by name, coroutines and level loads.
	internal static class Scene {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> pendingDestroy = new List<Object>();
		internal static HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool inFrame;
		internal static int frame;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// The scene's active objects (prefabs and destroyed objects are not in the scene).
		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.isActive).ToList(); }

		internal static IEnumerable<Behaviour> Behaviours() {
			return Active().SelectMany(g => g.components.OfType<Behaviour>()).Where(b => !b.destroyed).ToList();
		}

		internal static Type FindType(string name) {
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
				.First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}

		internal static MethodInfo Method(Type type, string name) {
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = found;
		}

		// Calls a method by name as Unity does: with its argument or none; an IEnumerator result runs as a coroutine.
		internal static bool Call(Component target, string name, object value) {
			if (!(target is MonoBehaviour mb)) return false;
			MethodInfo m = Method(target.GetType(), name);
			if (m == null) return false;
			try {
				ParameterInfo[] ps = m.GetParameters();
				object arg = ps.Length == 0 ? null : value ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null);
				if (arg != null && ps.Length == 1 && !ps[0].ParameterType.IsInstanceOfType(arg)) arg = Convert.ChangeType(arg, ps[0].ParameterType);
				object result = m.Invoke(target, ps.Length == 0 ? null : new[] { arg });
				if (result is IEnumerator routine) mb.StartCoroutine(routine);
			} catch (Exception e) {
				Report(target, name, e);
			}
			return true;
		}

		internal static void Report(Component target, string name, Exception e) {
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			Console.Error.WriteLine(target.GetType().Name + "." + name + " on '" + target.name + "': " + e);
		}

		internal static void Send(IEnumerable<GameObject> targets, string name, object value, SendMessageOptions options) {
			bool received = false;
			foreach (GameObject g in targets.ToList())
				if (g.isActive && !g.destroyed)
					foreach (Component c in g.components.ToList())
						received |= Call(c, name, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		// Awake once, then OnEnable, when a behaviour's object is active.
		internal static void Wake(Behaviour b) {
			if (b.destroyed || !b.gameObject.isActive || b.gameObject.prefab) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
			if (b.enabled && !b.destroyed) Call(b, "OnEnable", null);
		}

		internal static void Broadcast(string name) {
			foreach (Behaviour b in Behaviours())
				if (b.enabled && b.started && b.gameObject.isActive && !b.destroyed) Call(b, name, null);
		}

		internal static void StartPending() {
			foreach (Behaviour b in Behaviours().Where(b => !b.awoken)) Wake(b);
			// Objects instantiated by a Start get their own Start in the same frame, before any Update, as in Unity.
			for (bool more = true; more; ) {
				more = false;
				foreach (Behaviour b in Behaviours().Where(b => b.awoken && !b.started && b.enabled && b.gameObject.isActive && !b.destroyed)) {
					b.started = more = true;
					Call(b, "Start", null);
				}
			}
		}

		// Runs a coroutine up to its next yield.
		internal static void Step(Coroutine c) {
			while (c.stack.Count > 0) {
				IEnumerator top = c.stack.Peek();
				bool more;
				try { more = top.MoveNext(); } catch (Exception e) { Report(c.owner, "coroutine", e); more = false; c.stack.Clear(); }
				if (!more) { if (c.stack.Count > 0) c.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.waitingOn = y;
				c.frame = frame;
				if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}

		static bool Ready(Coroutine c) {
			switch (c.waitingOn) {
				case WaitForSeconds _: return Time.time >= c.resumeAt;
				case WWW www: return www.isDone;
				case Coroutine other: return other.done;
				default: return c.frame < frame;
			}
		}

		internal static void ResumeCoroutines() {
			foreach (Coroutine c in coroutines.ToList())
				if (coroutines.Contains(c) && !c.owner.destroyed && Ready(c)) Step(c);
			coroutines.RemoveAll(c => c.owner.destroyed || c.done);
		}

		internal static GameObject Clone(GameObject source) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			foreach (Component c in map.Values.OfType<Component>().ToList()) Remap(c, map);
			if (inFrame) foreach (Behaviour b in map.Values.OfType<Behaviour>()) Wake(b);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			var copy = new GameObject(source.name) { tag = source.tag, isActive = source.isActive };
			copy.components.Clear();
			map[source] = copy;
			foreach (Component c in source.components.Where(c => !c.destroyed)) {
				// The copy here is shallow and takes every field, private ones too. Lists and
				// arrays of plain values stay shared between the original and the clone. Unity
				// instead copies only serialized fields into the clone, and fields that are not
				// serialized keep their initial values.
				var clone = (Component)c.Copy();
				clone.gameObject = copy;
				if (clone is Behaviour b) { b.awoken = false; b.started = false; }
				if (clone is Transform t) {
					t.children = new List<Transform>();
					t.parentTransform = parent;
					copy.transform = t;
					parent?.children.Add(t);
				}
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (Transform child in source.transform.children.ToList()) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		// References among the copied objects point at the copies, as Unity does.
		static void Remap(Component c, Dictionary<Object, Object> map) {
			for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
					else if (v is Object[] array && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())) {
						var fresh = (Object[])array.Clone();
						for (int i = 0; i < fresh.Length; i++)
							if (fresh[i] != null && map.TryGetValue(fresh[i], out Object m)) fresh[i] = m;
						f.SetValue(c, fresh);
					}
				}
		}

		internal static void DestroyNow(Object obj) {
			if (obj.destroyed) return;
			if (obj is GameObject g) {
				foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
				g.transform.parentTransform?.children.Remove(g.transform);
				foreach (Component c in g.components) c.destroyed = true;
				g.destroyed = true;
				objects.Remove(g);
				kept.Remove(g);
				coroutines.RemoveAll(c => c.owner.gameObject == g);
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(r => r.owner == c);
			} else obj.destroyed = true;
		}

		internal static void LoadLevel() {
			var keep = new HashSet<GameObject>(kept.SelectMany(g => g.transform.Descendants().Select(t => t.gameObject)));
			foreach (GameObject g in objects.ToList())
				if (!keep.Contains(g) && g.transform.parent == null) DestroyNow(g);
		}
	}

}
