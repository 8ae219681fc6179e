// Stand-in for the Unity player loop: object creation and destruction, the script messages found by name
// (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy, OnRenderImage), Invoke,
// coroutines and scene loading. The host drives it frame by frame. Not the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Frame hands this fixed step to Time.BeginFrame on every frame, however much real time
		/// passes; in Unity the length of a frame follows real time.
		/// </summary>
		public const float FrameTime = 0.02f;
		public static Action<string> Output = Console.WriteLine;
		public static string SceneName { get; private set; }

		static readonly List<GameObject> live = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static bool buildingAsset;
		static int batch;
		static readonly List<Component> pendingAwake = new List<Component>();
		static string sceneToLoad;
		static AsyncOperation asyncLoad;
		static float fixedTime;

		class Pending { public MonoBehaviour owner; public string method; public float at; public IEnumerator routine; public object wait; public Coroutine handle; }
		static readonly List<Pending> invokes = new List<Pending>(), routines = new List<Pending>();

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static IEnumerable<GameObject> LiveObjects() { return live.Where(g => !g.destroyed).ToList(); }
		public static IEnumerable<GameObject> Roots() { return LiveObjects().Where(g => g.transform.parent == null); }
		public static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform c in root.transform.children.ToList())
				foreach (GameObject g in Tree(c.owner)) yield return g;
		}

		// ---- creation -------------------------------------------------------------------------
		internal static void Created(GameObject go)
		{
			if (buildingAsset) return;
			go.live = true;
			live.Add(go);
		}

		internal static void Added(Component c)
		{
			if (!c.owner.live) return;
			if (batch > 0) { pendingAwake.Add(c); return; }
			Wake(c);
		}

		static void Wake(Component c)
		{
			if (!(c is MonoBehaviour mb) || mb.awoken || mb.destroyed || !mb.owner.activeInHierarchy) return;
			mb.awoken = true;
			Send(mb, "Awake");
			if (mb.enabledFlag && !mb.destroyed && mb.owner.activeInHierarchy) Send(mb, "OnEnable");
		}

		// Runs build with Awake held back until every object of the batch exists, as Unity loads a scene or prefab.
		internal static T Batch<T>(Func<T> build)
		{
			batch++;
			T result;
			try { result = build(); }
			finally { batch--; }
			if (batch == 0)
			{
				var list = pendingAwake.ToList();
				pendingAwake.Clear();
				foreach (Component c in list) Wake(c);
			}
			return result;
		}

		public static GameObject[] BuildScene(string text)
		{
			return Batch(() => Prefab.Build(text, SceneName ?? "scene", false).ToArray());
		}

		internal static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go) return Batch(() => Prefab.Copy(go));
			if (original is Component c) return Batch(() => Prefab.Copy(c.owner)).GetComponents<Component>()[c.owner.comps.IndexOf(c)];
			var clone = (Object)Activator.CreateInstance(original.GetType(), true);
			Prefab.CopyFields(original, clone, new Dictionary<Object, Object>());
			clone.name = original.name + "(Clone)";
			return clone;
		}

		internal static void ChangeActive(GameObject go, bool value, bool recursive)
		{
			var tree = Tree(go).ToList();
			var before = tree.Select(g => g.activeInHierarchy).ToList();
			if (recursive) foreach (GameObject g in tree) g.activeFlag = value;
			else go.activeFlag = value;
			if (!go.live) return;
			for (int i = 0; i < tree.Count; i++)
			{
				GameObject g = tree[i];
				if (g.destroyed || before[i] == g.activeInHierarchy) continue;
				foreach (MonoBehaviour mb in g.comps.OfType<MonoBehaviour>().ToList())
				{
					if (g.activeInHierarchy)
					{
						if (!mb.awoken) Wake(mb);
						else if (mb.enabledFlag) Send(mb, "OnEnable");
					}
					else if (mb.awoken && mb.enabledFlag) Send(mb, "OnDisable");
				}
			}
		}

		// ---- destruction ----------------------------------------------------------------------
		internal static void Destroy(Object obj)
		{
			if (obj != null && !toDestroy.Contains(obj)) toDestroy.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				var tree = Tree(go).ToList();
				foreach (GameObject g in tree)
					foreach (MonoBehaviour mb in g.comps.OfType<MonoBehaviour>().ToList())
						if (mb.awoken && mb.enabledFlag && g.activeInHierarchy && !mb.destroyed) Send(mb, "OnDisable");
				foreach (GameObject g in tree)
					foreach (Component c in g.comps.ToList()) Kill(c);
				go.transform.SetParent(null, false);
				foreach (GameObject g in tree) { g.destroyed = true; live.Remove(g); }
			}
			else if (obj is Transform) throw new InvalidOperationException("Can't destroy Transform component.");
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken && mb.enabledFlag && c.owner.activeInHierarchy && !mb.destroyed) Send(mb, "OnDisable");
				Kill(c);
				c.owner.comps.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Kill(Component c)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
			c.destroyed = true;
		}

		// ---- messages -------------------------------------------------------------------------
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int argc)
		{
			var key = (type, name, argc);
			if (methods.TryGetValue(key, out MethodInfo m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == argc);
			return methods[key] = m;
		}

		// Calls the script's method of that name if it has one; an exception is printed and the frame goes on.
		public static bool Send(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Find(mb.GetType(), name, args.Length);
			if (m == null) return false;
			try { m.Invoke(mb, args); }
			catch (TargetInvocationException e) { Report(e.InnerException, mb.GetType().Name + "." + name); }
			catch (ArgumentException e) { Report(e, mb.GetType().Name + "." + name); }
			return true;
		}

		public static void Report(Exception e, string where)
		{
			string frame = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			Output("Exception: " + e.GetType().Name + ": " + e.Message + " (" + where + ") " + frame);
		}

		public static void Log(string line) { Output(line); }

		// ---- Invoke and coroutines ------------------------------------------------------------
		internal static void AddInvoke(MonoBehaviour mb, string method, float delay)
		{
			invokes.Add(new Pending { owner = mb, method = method, at = Time.time + delay });
		}

		internal static void CancelInvokes(MonoBehaviour mb) { invokes.RemoveAll(p => p.owner == (Object)mb); }

		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
		{
			var p = new Pending { owner = mb, routine = routine, handle = new Coroutine() };
			Resume(p);
			if (!p.handle.done) routines.Add(p);
			return p.handle;
		}

		static void Resume(Pending p)
		{
			bool more;
			try { more = p.routine.MoveNext(); }
			catch (Exception e) { Report(e, p.owner.GetType().Name + " coroutine"); more = false; }
			if (!more) { p.handle.done = true; return; }
			p.wait = p.routine.Current;
			if (p.wait is WaitForSeconds w) p.at = Time.time + w.seconds;
		}

		static bool Ready(Pending p)
		{
			switch (p.wait)
			{
				case WaitForSeconds _: return Time.time >= p.at;
				case AsyncOperation op: return op.isDone;
				case Coroutine c: return c.done;
				default: return true;
			}
		}

		static void RunInvokesAndRoutines()
		{
			foreach (Pending p in invokes.Where(p => Time.time >= p.at - 1e-5f).OrderBy(p => p.at).ToList())
			{
				invokes.Remove(p);
				if (p.owner == null) continue;
				if (!Send(p.owner, p.method)) Debug.LogError("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
			}
			foreach (Pending p in routines.ToList())
			{
				if (p.owner == null || !p.owner.gameObject.activeInHierarchy) { routines.Remove(p); continue; }
				if (!Ready(p)) continue;
				Resume(p);
				if (p.handle.done) routines.Remove(p);
			}
		}

		// ---- the frame ------------------------------------------------------------------------
		static List<MonoBehaviour> Running()
		{
			return LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>())
				.Where(mb => mb.enabledFlag && mb.awoken && !mb.destroyed).ToList();
		}

		static void Each(string message, Func<MonoBehaviour, bool> when)
		{
			foreach (MonoBehaviour mb in Running())
				if (!mb.destroyed && mb.enabledFlag && mb.owner.activeInHierarchy && when(mb)) Send(mb, message);
		}

		public static void Frame()
		{
			Time.BeginFrame(FrameTime);
			foreach (MonoBehaviour mb in Running().Where(m => !m.started))
			{
				if (mb.destroyed || mb.started) continue;
				mb.started = true;
				Send(mb, "Start");
			}
			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Each("FixedUpdate", mb => mb.started);
				Time.inFixedStep = false;
			}
			Each("Update", mb => mb.started);
			RunInvokesAndRoutines();
			Each("LateUpdate", mb => mb.started);
			// No camera draws anything here: OnRenderImage gets two freshly made RenderTextures,
			// whereas Unity passes the camera's rendered image as the source and the target to
			// write into.
			foreach (Camera cam in LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).ToList())
				foreach (MonoBehaviour mb in cam.owner.comps.OfType<MonoBehaviour>().Where(m => m.enabledFlag && m.started).ToList())
					Send(mb, "OnRenderImage", new RenderTexture(), new RenderTexture());
			Input.EndFrame();
			EndFrame();
		}

		static void EndFrame()
		{
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			if (asyncLoad != null)
			{
				// A load started by LoadLevelAsync gains a fixed quarter of progress at the end of
				// each frame, whereas Unity's progress follows the real load. It goes 0.25, 0.5,
				// 0.75 and reaches 1.0 at the end of the fourth frame. It is then marked done and
				// the scene is loaded at the end of that same frame.
				asyncLoad.progress = Mathf.Min(1f, asyncLoad.progress + 0.25f);
				if (asyncLoad.progress >= 1f) { sceneToLoad = asyncLoad.scene; asyncLoad.isDone = true; asyncLoad = null; }
			}
			if (sceneToLoad != null)
			{
				string next = sceneToLoad;
				sceneToLoad = null;
				LoadNow(next);
			}
		}

		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames; i++) Frame();
		}

		// ---- scenes ---------------------------------------------------------------------------
		internal static void LoadLevel(string name) { sceneToLoad = name; }
		internal static AsyncOperation LoadLevelAsync(string name)
		{
			asyncLoad = new AsyncOperation { scene = name };
			return asyncLoad;
		}

		public static void LoadNow(string name)
		{
			if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Level '" + name + "' couldn't be loaded."); return; }
			foreach (GameObject root in Roots().ToList()) DestroyNow(root);
			invokes.Clear();
			routines.Clear();
			SceneName = name;
			Time.sinceLevelLoad = 0f;
			Output("scene: " + name);
			build();
		}

		// Clears every object and pending call and the engine's clocks and input (between tests).
		public static void Reset()
		{
			foreach (GameObject root in Roots().ToList()) DestroyNow(root);
			live.Clear(); toDestroy.Clear(); invokes.Clear(); routines.Clear(); pendingAwake.Clear();
			sceneToLoad = null; asyncLoad = null; SceneName = null; fixedTime = 0f; batch = 0;
			Time.Reset();
			Input.Reset();
			PlayerPrefs.Reload();
			Resources.cache.Clear();
		}
	}
}
