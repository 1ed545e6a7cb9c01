// The host's handle on the engine stand-in, doing the part of Unity's player: it keeps the scene,
// builds the registered scenes by build index, runs frames (Start, FixedUpdate, the physics step,
// Update, LateUpdate; destructions and a requested scene load at the frame's end) and holds the
// device input and the sounds played.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Host
{
	internal static readonly List<GameObject> scene = new List<GameObject>();
	internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	internal static int? requested;
	static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
	static readonly List<Object> doomed = new List<Object>();
	static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
	static List<Component> building;

	public static int LoadedScene { get; private set; } = -1;

	public static bool Quitting { get; internal set; }

	public static Touch[] Touches = new Touch[0];

	// Every clip played, by PlayOneShot or PlayClipAtPoint, in order.
	public static readonly List<AudioClip> Sounds = new List<AudioClip>();

	internal static int SceneCount { get { return builders.Count == 0 ? 0 : builders.Keys.Max() + 1; } }

	public static void Register(int index, Action build) { builders[index] = build; }

	public static void SetAxis(string name, float value) { axes[name] = value; }

	// An object outside the scene, such as a prefab, for Instantiate to copy.
	public static GameObject Asset(string name) { return new GameObject(name, true); }

	// Clears the scene but for DontDestroyOnLoad objects and builds scene index; the scripts are
	// sent Awake and OnEnable once the whole scene stands.
	public static void Load(int index)
	{
		Action build;
		if (!builders.TryGetValue(index, out build))
		{
			Debug.Log("Scene " + index + " couldn't be loaded: it is not in the build");
			return;
		}
		doomed.AddRange(scene.Where(g => !Root(g).persistent));
		Flush();
		LoadedScene = index;
		building = new List<Component>();
		try { build(); }
		finally
		{
			List<Component> built = building;
			building = null;
			Added(built);
		}
		Flush();
	}

	public static void Frame(float seconds)
	{
		Time.unscaledDeltaTime = seconds;
		Time.deltaTime = seconds * Time.timeScale;
		Time.time += Time.deltaTime;
		List<Component> comps = scene.SelectMany(g => g.components).ToList();
		foreach (Component c in comps)
		{
			if (c is MonoBehaviour && !c.started && c.Live)
			{
				c.started = true;
				Send(c, "Start");
			}
		}
		Phase(comps, "FixedUpdate");
		foreach (Rigidbody body in comps.OfType<Rigidbody>())
			if (body.Live) body.Step(Time.deltaTime);
		Phase(comps, "Update");
		Phase(comps, "LateUpdate");
		Flush();
		if (requested.HasValue)
		{
			int index = requested.Value;
			requested = null;
			Load(index);
		}
	}

	// Frames of step seconds until seconds have passed or the game quits.
	public static void Run(float seconds, float step = 0.02f)
	{
		for (float t = step / 2; t < seconds && !Quitting; t += step) Frame(step);
	}

	// Leaves no object, request, input or sound behind: a clean device for the next session.
	public static void Reset()
	{
		doomed.AddRange(scene);
		Flush();
		requested = null;
		LoadedScene = -1;
		Quitting = false;
		Time.time = 0;
		Time.timeScale = 1;
		axes.Clear();
		Touches = new Touch[0];
		Sounds.Clear();
	}

	static void Phase(List<Component> comps, string message)
	{
		foreach (Component c in comps)
			if (c.started && c.Live) Send(c, message);
	}

	internal static IEnumerable<GameObject> Active() { return scene.Where(g => g.activeInHierarchy); }

	internal static GameObject Root(GameObject g)
	{
		while (!ReferenceEquals(g.transform.parent, null)) g = g.transform.parent.gameObject;
		return g;
	}

	// g and every scene object below it.
	internal static List<GameObject> Family(GameObject g)
	{
		return scene.Where(o =>
		{
			for (Transform t = o.transform; !ReferenceEquals(t, null); t = t.parent)
				if (ReferenceEquals(t.gameObject, g)) return true;
			return false;
		}).ToList();
	}

	// Runs a change of activity, then sends Awake to what became active for the first time, and
	// OnEnable or OnDisable to what started or stopped receiving messages.
	internal static void Apply(List<Component> comps, Action change, bool added = false)
	{
		if (building != null)
		{
			change();
			return;
		}
		bool[] was = comps.Select(c => !added && c.Live).ToArray();
		change();
		for (int i = 0; i < comps.Count; i++)
		{
			Component c = comps[i];
			if (!c.awoken && c.Alive && c.gameObject.activeInHierarchy)
			{
				c.awoken = true;
				Send(c, "Awake");
			}
			if (c.Live && !was[i]) Send(c, "OnEnable");
			else if (!c.Live && was[i]) Send(c, "OnDisable");
		}
	}

	internal static void Added(List<Component> comps)
	{
		if (building != null) building.AddRange(comps);
		else Apply(comps, () => { }, true);
	}

	internal static void Destroy(Object obj)
	{
		if (obj && !doomed.Contains(obj)) doomed.Add(obj);
	}

	static void Flush()
	{
		while (doomed.Count > 0)
		{
			Object o = doomed[0];
			doomed.RemoveAt(0);
			if (o.destroyed) continue;
			GameObject g = o as GameObject;
			if (g != null)
			{
				List<GameObject> family = Family(g);
				Apply(family.SelectMany(x => x.components).ToList(), () => family.ForEach(x => x.destroyed = true));
				scene.RemoveAll(family.Contains);
			}
			else
			{
				Component c = (Component)o;
				Apply(new List<Component> { c }, () => c.destroyed = true);
				c.gameObject.components.Remove(c);
			}
		}
	}

	internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
	{
		GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
		GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag, self = source.self };
		clone.transform.position = position;
		clone.transform.rotation = rotation;
		foreach (Component c in source.components.Skip(1))
		{
			Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(copy, f.GetValue(c));
			clone.Attach(copy);
		}
		Added(clone.components.Skip(1).ToList());
		if (original is GameObject) return (T)(Object)clone;
		return (T)(Object)clone.components[source.components.IndexOf((Component)(Object)original)];
	}

	// Sends a message as Unity does, by name, to a private or public method, with the value when
	// the method takes one and without it when it takes none.
	internal static void Send(Component c, string message, object value = null, bool withValue = false)
	{
		MethodInfo[] found;
		if (!methods.TryGetValue((c.GetType(), message), out found))
		{
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = c.GetType(); t != null; t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == message && m.GetParameters().Length < 2));
			methods[(c.GetType(), message)] = found = list.OrderByDescending(m => m.GetParameters().Length).ToArray();
		}
		foreach (MethodInfo m in found)
		{
			ParameterInfo[] p = m.GetParameters();
			if (p.Length == 1 && !(withValue && (value == null || p[0].ParameterType.IsInstanceOfType(value)))) continue;
			try { m.Invoke(c, p.Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return;
		}
	}
}
