// Stand-in for the Unity engine: the player loop. It builds scenes through builders that the host
// registers, runs Awake/OnEnable/Start/FixedUpdate/Update/OnGUI by method name, timers, deferred
// destruction and scene changes at the end of a frame. The host (example/) drives it frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Length of one host frame in seconds of unscaled time.</summary>
		public const float FrameTime = 0.02f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Component> components = new List<Component>();
		static List<Component> pendingAwake = new List<Component>();
		static readonly List<(Object obj, float due)> pendingDestroy = new List<(Object, float)>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		static string pendingScene;
		static bool building;
		static long invokeOrder;

		class InvokeEntry { public MonoBehaviour target; public string method; public float due, rate; public long order; }

		public static string CurrentScene { get; private set; }
		/// <summary>How many scenes have been loaded so far.</summary>
		public static int SceneLoads { get; private set; }
		/// <summary>The last scene that was asked for and is not part of the build; the host clears it once reported.</summary>
		public static string MissingScene { get; set; }
		public static bool QuitRequested { get; set; }

		public static void RegisterScene(string name, Action build) { builders[name] = build; }

		/// <summary>Marks an object built for a scene as a prefab: it gets no messages and is not found.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (GameObject g in go.SelfAndDescendants(false)) g.isPrefab = true;
			return go;
		}

		public static IEnumerable<GameObject> LiveObjects() => objects.Where(g => !g.destroyed && !g.isPrefab);
		internal static IEnumerable<Component> LiveComponents() => components.Where(Live);
		static bool Live(Component c) => !c.destroyed && !c.gameObject.destroyed && !c.gameObject.isPrefab;

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void RequestScene(string name) { pendingScene = name; }

		/// <summary>Unloads the current scene and builds the named one; an unknown name is reported.</summary>
		public static bool LoadScene(string name)
		{
			pendingScene = null;
			if (!builders.TryGetValue(name, out Action build))
			{
				MissingScene = name;
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
				return false;
			}
			foreach (GameObject g in objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
			}
			objects.Clear();
			components.Clear();
			pendingAwake.Clear();
			pendingDestroy.Clear();
			invokes.Clear();
			Physics.Reset();
			CurrentScene = name;
			SceneLoads++;
			building = true;
			try { build(); }
			finally { building = false; }
			List<Component> list = pendingAwake;
			pendingAwake = new List<Component>();
			foreach (Component c in list)
				if (Live(c) && !c.awoken && c.gameObject.activeInHierarchy) Awake(c);
			return true;
		}

		/// <summary>One frame: Start, FixedUpdate and physics (unless time is frozen), Update, timers, OnGUI, then the end of the frame.</summary>
		public static void Step()
		{
			// Each frame advances by a fixed 0.02 s times timeScale, unlike Unity, where deltaTime
			// is the measured length of the last frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			if (Time.timeScale > 0f)
			{
				// FixedUpdate and the physics step run exactly once per frame while timeScale is
				// above zero. Unity instead runs them as many times as whole fixed steps fit into
				// the elapsed time, possibly none in a frame.
				ForEach("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
			}
			ForEach("Update");
			RunInvokes();
			GUI.BeginPass();
			// OnGUI runs once per frame here, unlike Unity, which calls it several times a frame,
			// once for each GUI event such as layout and repaint.
			ForEach("OnGUI");
			GUI.EndPass();
			EndOfFrame();
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++) Step();
		}

		static void RunStarts()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				List<Component> list = components.Where(c => c is MonoBehaviour m && !m.started && m.awoken && m.enabled && Live(c) && c.gameObject.activeInHierarchy).ToList();
				if (list.Count == 0) return;
				foreach (Component c in list)
				{
					if (c.started || !Live(c)) continue;
					c.started = true;
					Call(c, "Start");
				}
			}
		}

		static void ForEach(string method)
		{
			foreach (Component c in components.ToList())
				if (c is Behaviour b && b.enabled && b.started && Live(c) && c.gameObject.activeInHierarchy)
					Call(c, method);
		}

		static void EndOfFrame()
		{
			foreach (var d in pendingDestroy.Where(d => d.due <= Time.time).ToList())
			{
				pendingDestroy.Remove(d);
				DestroyNow(d.obj);
			}
			objects.RemoveAll(g => g.destroyed);
			components.RemoveAll(c => c.destroyed || c.gameObject.destroyed);
			invokes.RemoveAll(e => !e.target);
			Input.EndFrame();
			if (pendingScene != null) LoadScene(pendingScene);
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj) pendingDestroy.Add((obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in go.SelfAndDescendants(false).ToList())
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
				}
				go.transform.parentT?.children.Remove(go.transform);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		internal static void Awaken(IEnumerable<Component> list)
		{
			foreach (Component c in list)
			{
				components.Add(c);
				if (building) pendingAwake.Add(c);
				else if (Live(c) && c.gameObject.activeInHierarchy) Awake(c);
			}
		}

		static void Awake(Component c)
		{
			c.awoken = true;
			Call(c, "Awake");
			if (c is Behaviour b && b.enabled && Live(c) && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (building || go.isPrefab) return;
			Walk(go, true, nowActive);
		}

		static void Walk(GameObject g, bool root, bool nowActive)
		{
			if (!root && !g.activeSelf) return;
			foreach (Component c in g.components.ToList())
			{
				if (!Live(c)) continue;
				bool on = !(c is Behaviour b) || b.enabled;
				if (nowActive)
				{
					if (!c.awoken) Awake(c);
					else if (on) Call(c, "OnEnable");
				}
				else if (c.awoken && on) Call(c, "OnDisable");
			}
			foreach (Transform child in g.transform.children.ToList()) Walk(child.gameObject, false, nowActive);
		}

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is Component comp)
			{
				GameObject copy = (GameObject)Instantiate(comp.gameObject, position, rotation);
				return copy.components[comp.gameObject.components.IndexOf(comp)];
			}
			if (!(original is GameObject source))
			{
				Object asset = original.ShallowCopy();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var copies = new List<Component>();
			GameObject root = Copy(source, null, map, copies);
			root.name = source.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			foreach (Component c in copies) Remap(c, map);
			Awaken(copies);
			return root;
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> copies)
		{
			GameObject g = new GameObject(src.name) { tag = src.tag };
			g.SetActiveQuietly(src.activeSelf);
			map[src] = g;
			map[src.transform] = g.transform;
			Transform t = g.transform, s = src.transform;
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			if (parent != null) { t.parentT = parent; parent.children.Add(t); }
			foreach (Component c in src.components.Skip(1).Where(c => !c.destroyed))
			{
				Component cc = (Component)c.ShallowCopy();
				cc.gameObject = g;
				cc.awoken = cc.started = false;
				g.components.Add(cc);
				map[c] = cc;
				copies.Add(cc);
			}
			foreach (Transform child in s.children) Copy(child.gameObject, t, map, copies);
			return g;
		}

		/// <summary>References that point inside the copied hierarchy are pointed at the copies.</summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type type = c.GetType(); type != typeof(Component) && type != null; type = type.BaseType)
				foreach (FieldInfo f in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					Type ft = f.FieldType;
					if (typeof(Object).IsAssignableFrom(ft))
					{
						if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object m)) f.SetValue(c, m);
					}
					else if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()) && f.GetValue(c) is Array a)
					{
						Array copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++)
							if (copy.GetValue(i) is Object v && map.TryGetValue(v, out Object m)) copy.SetValue(m, i);
						f.SetValue(c, copy);
					}
				}
		}

		internal static void Message(GameObject g, string method, object arg)
		{
			foreach (Component c in g.components.ToList())
				if (c is MonoBehaviour && Live(c)) Call(c, method, arg);
		}

		/// <summary>Calls a script method by name on the most-derived type that declares it, at any access level.</summary>
		internal static void Call(Component c, string method, object arg = null)
		{
			MethodInfo mi = Find(c.GetType(), method, arg != null);
			if (mi == null) return;
			// An exception from a script method is rethrown out of Step here and ends the frame,
			// unlike Unity, which logs it and goes on with the other scripts.
			try { mi.Invoke(c, mi.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		static MethodInfo Find(Type type, string name, bool withArg)
		{
			if (methods.TryGetValue((type, name, withArg), out MethodInfo found)) return found;
			MethodInfo mi = null;
			for (Type t = type; mi == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				MethodInfo[] all = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				mi = all.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (withArg ? 1 : 0));
			}
			methods[(type, name, withArg)] = mi;
			return mi;
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float rate)
		{
			invokes.Add(new InvokeEntry { target = target, method = method, due = Time.time + time, rate = rate, order = invokeOrder++ });
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.Where(e => e.due <= Time.time).OrderBy(e => e.due).ThenBy(e => e.order).ToList())
			{
				if (!e.target) { invokes.Remove(e); continue; }
				if (!e.target.gameObject.activeInHierarchy) continue;
				if (e.rate > 0f) e.due += e.rate;
				else invokes.Remove(e);
				Call(e.target, e.method);
			}
		}
	}
}
