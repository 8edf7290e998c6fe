// Stand-in for the Unity engine (UnityEngine), which these machines lack: objects, components,
// the scene hierarchy, messages, Instantiate and Destroy. Written from what src/ calls; no editor,
// no renderer, no physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// false once destroyed, as in Unity
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static void Destroy (Object o) { Destroy(o, 0); }

		public static void Destroy (Object o, float t) { Host.destroys.Add(new KeyValuePair<float, Object>(Time.time + t, o)); }

		/// <summary>
		/// Only a GameObject can be copied here: passing a component or another Object kind throws
		/// InvalidCastException. Unity's Instantiate also accepts a component (copying its whole
		/// object) and other Object kinds.
		/// </summary>
		public static Object Instantiate (Object original) { return Clone((GameObject)original, null, null); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return Clone((GameObject)original, position, rotation);
		}

		public static Object[] FindObjectsOfType (Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Host.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
			return found.ToArray();
		}

		internal Object Copy () { return (Object)MemberwiseClone(); }

		// Copies the hierarchy, then points every field that pointed into the original's hierarchy
		// at its counterpart in the copy.
		static GameObject Clone (GameObject original, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject go = CopyTree(original, null, map);
			go.name = original.name + "(Clone)";
			if (position.HasValue) { go.transform.position = position.Value; go.transform.rotation = rotation.Value; }
			foreach (Object o in map.Values) {
				if (!(o is Component c) || c is Transform) continue;
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object copy)) f.SetValue(c, copy);
			}
			Host.Wake(go);
			return go;
		}

		static GameObject CopyTree (GameObject o, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(o.name) { tag = o.tag, active = o.active };
			map[o] = go;
			map[o.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = o.transform.localPosition;
			go.transform.localRotation = o.transform.localRotation;
			go.transform.localScale = o.transform.localScale;
			foreach (Component c in o.components) {
				if (c is Transform) continue;
				var k = (Component)c.Copy();
				k.gameObject = go;
				k.awoken = k.started = false;
				k.Cloned();
				go.components.Add(k);
				map[c] = k;
			}
			foreach (Transform child in o.transform.children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return gameObject.Get<Collider>(); } }
		public AudioSource audio { get { return gameObject.Get<AudioSource>(); } }
		public Light light { get { return gameObject.Get<Light>(); } }
		public ParticleEmitter particleEmitter { get { return gameObject.Get<ParticleEmitter>(); } }
		public Animation animation { get { return gameObject.Get<Animation>(); } }
		public Renderer renderer { get { return gameObject.Get<Renderer>(); } }
		public GUIText guiText { get { return gameObject.Get<GUIText>(); } }
		public GUITexture guiTexture { get { return gameObject.Get<GUITexture>(); } }

		public Component GetComponent (Type type) { return gameObject.GetComponent(type); }

		internal virtual void Cloned () {}

		// Calls the named method if this component has it; a method that returns IEnumerator runs as
		// a coroutine of this component.
		internal void Call (string method, object arg)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			object r;
			try { r = m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (r is IEnumerator routine) ((MonoBehaviour)this).StartCoroutine(routine);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine)
		{
			var co = new Host.Coroutine { routine = routine, owner = this };
			if (co.Advance()) Host.coroutines.Add(co);
		}

		public void InvokeRepeating (string method, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invoke { owner = this, method = method, next = Time.time + time, rate = repeatRate });
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		// A new object belongs to the scene; the host takes prefabs out of it (Host.Prefab).
		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return Get<AudioSource>(); } }
		public Light light { get { return Get<Light>(); } }
		public ParticleEmitter particleEmitter { get { return Get<ParticleEmitter>(); } }

		/// <summary>
		/// Activation runs only Awake, through Host.Wake, and OnEnable and OnDisable are never
		/// called. Unity calls them when an object is activated or deactivated.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
			if (value) Host.Wake(this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			// The added component gets no Awake here, even on an active object. Unity runs Awake
			// at once when a component is added to an active object.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return Get<T>(); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		internal T Get<T> () where T : Component { return (T)GetComponent(typeof(T)); }

		public void SendMessage (string method) { SendMessage(method, null); }

		/// <summary>
		/// A message that no component handles is silently dropped. Unity's SendMessage by default
		/// requires a receiver and logs an error when there is none.
		/// </summary>
		public void SendMessage (string method, object arg)
		{
			foreach (Component c in components.ToArray()) if (!c.destroyed) c.Call(method, arg);
		}

		public void SendMessageUpwards (string method, object arg = null)
		{
			for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(method, arg);
		}

		public void BroadcastMessage (string method)
		{
			SendMessage(method);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(method);
		}

		public static GameObject Find (string name) { return Host.Find(go => go.name == name); }
		public static GameObject FindWithTag (string tag) { return Host.Find(go => go.tag == tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Host.FindAll(go => go.tag == tag); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		Quaternion local = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// The host builds scenes in local coordinates: setting the parent keeps the local values.
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		// Scripts write x, y, z and w one by one; the engine keeps the rotation normalized.
		public Quaternion localRotation {
			get { return local; }
			set { local = value.Normalized(); }
		}

		public Quaternion rotation {
			get { return parent == null ? local : parent.rotation * local; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if (parent == null) { localPosition = value; return; }
				Vector3 v = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
				localPosition = new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
			}
		}

		public Vector3 localEulerAngles { get { return local.eulerAngles; } }

		public void Translate (Vector3 translation) { position = position + rotation * translation; }
		public void Translate (float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate (Vector3 eulerAngles) { localRotation = local * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
		public void Rotate (Vector3 axis, float angle) { localRotation = local * Quaternion.AngleAxis(angle, axis); }
	}
}
