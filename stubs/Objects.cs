// Stand-in for Unity's object model: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour (messages, Invoke), written from the scripts' calls. Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's GameObject, Component and MonoBehaviour for the tests and keeps the scene
	/// as a list in Engine.objects; the comments below mark where it acts unlike Unity.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>Removes a component from its object at once (Unity waits for the frame's end).</summary>
		public static void Destroy(Object obj)
		{
			// Only components can be destroyed here. A GameObject fails this cast with an
			// InvalidCastException, whereas Unity's Destroy accepts a whole GameObject and removes
			// it along with its children.
			var c = (Component)obj;
			c.destroyed = true;
			c.gameObject.components.Remove(c);
		}

		public static Object Instantiate(Object original) => Instantiate(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Instantiate(original, position, (Quaternion?)rotation);
		static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			// Only a GameObject can be the original here. Unity also accepts a component and then
			// returns the matching component on the copy.
			var go = ((GameObject)original).Copy(null);
			if (position != null) { go.transform.position = position.Value; go.transform.rotation = rotation.Value; }
			Engine.Awaken(go);
			return go;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene, activeSelf_ = true;
		public string tag = "Untagged";

		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			if (inScene) Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => activeSelf_;
		public bool activeInHierarchy => activeSelf_ && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value == activeSelf_) return;
			bool was = activeInHierarchy;
			activeSelf_ = value;
			// Deactivating calls nothing here, while Unity sends OnDisable to the object's enabled
			// behaviours.
			if (!was && activeInHierarchy) Engine.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null) f.SetValue(c, new GUIStyle());
			if (c is Behaviour b && inScene) Engine.Awaken(b);
			return c;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public Component[] GetComponentsInChildren(Type t) => Tree().SelectMany(g => g.components).Where(t.IsInstanceOfType).ToArray();
		public T[] GetComponentsInChildren<T>() where T : class => Tree().SelectMany(g => g.components).OfType<T>().ToArray();
		/// <summary>This object and its descendants, the active ones only.</summary>
		internal IEnumerable<GameObject> Tree()
		{
			if (!activeInHierarchy) yield break;
			yield return this;
			foreach (var c in transform.children.ToList())
				foreach (var g in c.gameObject.Tree()) yield return g;
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Camera camera => GetComponent<Camera>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Animation animation => GetComponent<Animation>();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && !g.destroyed && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && !g.destroyed && g.activeInHierarchy);

		/// <summary>Calls the named method on every behaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no behaviour defines is skipped silently here; by default Unity's
			// SendMessage reports an error when nothing receives the message.
			foreach (var c in components.ToList())
				if (c is MonoBehaviour m) m.Call(methodName, value);
		}

		internal GameObject Copy(Transform parent)
		{
			var go = new GameObject(name + (parent == null ? "(Clone)" : ""), true) { tag = tag, activeSelf_ = activeSelf_ };
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localRotation = transform.localRotation;
			foreach (var c in components.Skip(1))
			{
				var copy = c.Clone();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			foreach (var child in transform.children.ToList()) child.gameObject.Copy(go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public T[] GetComponentsInChildren<T>() where T : class => gameObject.GetComponentsInChildren<T>();
		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public Renderer renderer => gameObject.renderer;
		public Camera camera => gameObject.camera;
		public GUITexture guiTexture => gameObject.guiTexture;
		public Animation animation => gameObject.animation;
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		Transform parent_;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting the parent keeps the world pose, as Unity does.</summary>
		public Transform parent
		{
			get => parent_;
			set
			{
				var p = position; var r = rotation;
				parent_?.children.Remove(this);
				parent_ = value;
				value?.children.Add(this);
				position = p; rotation = r;
			}
		}
		public Vector3 position
		{
			get => parent_ == null ? localPosition : parent_.rotation * localPosition + parent_.position;
			set => localPosition = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * (value - parent_.position);
		}
		public Quaternion rotation
		{
			get => parent_ == null ? localRotation : parent_.rotation * localRotation;
			set => localRotation = parent_ == null ? value : Quaternion.Inverse(parent_.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
		public void Translate(Vector3 v) => position += rotation * v;
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
		public Vector3 InverseTransformDirection(Vector3 v) => Quaternion.Inverse(rotation) * v;
		internal override Component Clone() => throw new InvalidOperationException();
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// This is a plain field, so setting it calls neither OnEnable nor OnDisable, which Unity's
		/// enabled property does.
		/// </summary>
		public bool enabled = true;
		internal bool awoken, startDone;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo Method(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out var m)) return m;
			for (var k = t; k != null && m == null; k = k.BaseType)
				m = k.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			return methods[(t, name)] = m;
		}

		internal void Call(string name, object arg = null)
		{
			var m = Method(GetType(), name);
			if (m == null) return;
			try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Pending(this, methodName, Engine.time + time, -1));
		public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.invokes.Add(new Engine.Pending(this, methodName, Engine.time + time, repeatRate));
		public bool IsInvoking(string methodName) => Engine.invokes.Any(p => p.target == this && p.method == methodName);
		public static void print(object message) => Debug.Log(message);
	}
}
