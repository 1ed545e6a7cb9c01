// Stand-in for Unity's engine core: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform. Plain objects kept in the host's scene list (Host.cs), which sends them Unity's
// messages. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Alive { get { return !destroyed; } }

		// Unity's truth test: false when null or destroyed; == null agrees with it.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && o.Alive; }

		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, null)) return !b;
			if (ReferenceEquals(b, null)) return !a;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Host.Destroy(obj); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Host.Instantiate(original, position, rotation);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			// Here a child passed in marks its root as kept across loads. Unity applies
			// DontDestroyOnLoad only to root objects and warns otherwise.
			Host.Root(g).persistent = true;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Host.Active().SelectMany(g => g.components).Where(c => c.Alive && type.IsInstanceOfType(c)).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool self = true, persistent, asset;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, false) { }

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			transform = Attach(new Transform());
			if (!asset) Host.scene.Add(this);
		}

		/// <summary>
		/// Any string is accepted as a tag here. Unity throws when the tag is not defined in the
		/// project.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public Transform transform { get; }

		public bool activeSelf { get { return self; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform parent = transform.parent;
				return self && !destroyed && !asset && (ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy);
			}
		}

		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public void SetActive(bool value)
		{
			if (value != self) Host.Apply(Host.Family(this).SelectMany(g => g.components).ToList(), () => self = value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Attach(new T());
			Host.Added(new List<Component> { c });
			return c;
		}

		internal T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found && !c.destroyed) return found;
			return default(T);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		// Calls the method on every component, private or public, with its parameter or without.
		public void SendMessage(string methodName) { foreach (Component c in components.ToArray()) Host.Send(c, methodName); }

		/// <summary>
		/// A method name no component has is silently ignored here. Unity's default for SendMessage
		/// logs an error when no receiver is found.
		/// </summary>
		public void SendMessage(string methodName, object value) { foreach (Component c in components.ToArray()) Host.Send(c, methodName, value, true); }

		/// <summary>
		/// Only an exact name matches here. Unity's Find also accepts a path with slashes.
		/// </summary>
		public static GameObject Find(string name) { return Host.Active().FirstOrDefault(g => g.name == name); }

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag) { return Host.Active().FirstOrDefault(g => g.tag == tag); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool Alive { get { return !destroyed && !gameObject.destroyed; } }

		// Receives messages now: alive, on an active object and, for a behaviour, enabled.
		internal virtual bool Live { get { return Alive && gameObject.activeInHierarchy; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set { if (value != on) Host.Apply(new List<Component> { this }, () => on = value); }
		}

		internal override bool Live { get { return on && base.Live; } }
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component
	{
		public Vector3 position { get; set; }

		public Quaternion rotation { get; set; } = Quaternion.identity;

		// For the hierarchy and activeInHierarchy only: children do not follow their parent.
		public Transform parent { get; set; }

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void Rotate(float xAngle, float yAngle, float zAngle) { rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle); }

		public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }

		public Vector3 TransformDirection(float x, float y, float z) { return rotation * new Vector3(x, y, z); }

		public Vector3 TransformPoint(float x, float y, float z) { return position + rotation * new Vector3(x, y, z); }

		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
	}
}
