// Stand-in for the Unity engine (not rebuilt here): Host, the engine's player loop and scene list, driven by the
// start and the tests (Unity itself runs these). It keeps every live object, pending invokes, coroutines and destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Call { public MonoBehaviour target; public string method; public float due, rate; }

		const float Eps = 1e-4f;
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static bool building, inFrame;
		internal static int frameCount;
		static int? pendingLoad;

		/// <summary>Raised last by Reset: other stand-ins clear their static state on it.</summary>
		public static event Action Resetting;

		/// <summary>Destroys every object without messages and forgets scenes, invokes, coroutines and loads; time 0.</summary>
		public static void Reset()
		{
			foreach (var go in all.ToList()) Kill(go);
			all.Clear(); destroys.Clear(); invokes.Clear(); coroutines.Clear(); scenes.Clear();
			building = inFrame = false;
			frameCount = 0;
			pendingLoad = null;
			Application.loadedLevel = -1;
			Application.runInBackground = false;
			Application.targetFrameRate = -1;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			Input.next = Input.touches = new Touch[0];
			Random.rng = new System.Random(0);
			Resetting?.Invoke();
		}

		public static void RegisterScene(int index, string name, Action build) => scenes[index] = (name, build);

		/// <summary>One frame: Start, FixedUpdate, Update, due invokes, coroutines, LateUpdate, physics, destroys, a pending load.</summary>
		public static void Frame()
		{
			inFrame = true;
			frameCount++;
			Input.touches = Input.next;
			Input.next = new Touch[0];
			foreach (var b in Behaviours(false)) if (!b.started && Runs(b)) { b.started = true; SendMessageTo(b, "Start", null); }
			foreach (var message in new[] { "FixedUpdate", "Update" })
				foreach (var b in Behaviours(true)) if (Runs(b)) SendMessageTo(b, message, null);
			foreach (var call in invokes.Where(c => c.due <= Time.time + Eps).OrderBy(c => c.due).ToList())
			{
				if (!invokes.Contains(call)) continue;
				if (call.rate > 0 && call.target) call.due += call.rate; else invokes.Remove(call);
				if (call.target && !SendMessageTo(call.target, call.method, null))
					Debug.LogError("Trying to Invoke method: " + call.target.GetType().Name + "." + call.method + " couldn't be called.");
			}
			foreach (var co in coroutines.ToList()) if (co.startFrame < frameCount) co.Step();
			coroutines.RemoveAll(c => c.done);
			foreach (var b in Behaviours(true)) if (Runs(b)) SendMessageTo(b, "LateUpdate", null);
			Physics.Step();
			var due = destroys.FindAll(d => d.time <= Time.time + Eps);
			destroys.RemoveAll(d => d.time <= Time.time + Eps);
			foreach (var d in due) DestroyNow(d.obj, true);
			inFrame = false;
			Input.touches = new Touch[0];
			if (pendingLoad is int level) { pendingLoad = null; Load(level); }
		}

		public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

		static IEnumerable<MonoBehaviour> Behaviours(bool started) =>
			all.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().Where(b => b.started == started);

		static bool Runs(MonoBehaviour b) => b && b.awake && b.isEnabled && b.gameObject.activeInHierarchy;

		/// <summary>Marks go and its children as an asset: no lifecycle, unseen by Find and Objects; returns go.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.isPrefab = true;
			all.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		/// <summary>The live scene objects, active or not.</summary>
		public static IEnumerable<GameObject> Objects => all.ToList();

		/// <summary>Sends the message to every component of every live active object.</summary>
		public static void Broadcast(string message, params object[] args)
		{
			foreach (var go in all.ToList())
				if (go && go.activeInHierarchy)
					foreach (var c in go.components.ToList()) if (c) SendMessageTo(c, message, args);
		}

		/// <summary>One finger moving by (dx, dy) pixels during the next frame.</summary>
		public static void Touch(float dx, float dy) => Input.next = new[] { new Touch(TouchPhase.Moved, new Vector2(dx, dy)) };

		/// <summary>Calls the named method (private or inherited, an override once) with args; false when there is none.</summary>
		internal static bool SendMessageTo(Component c, string name, object[] args)
		{
			args = args ?? new object[0];
			var key = (c.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out var m))
			{
				for (var t = c.GetType(); t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == name && (x.GetParameters().Length == args.Length || x.GetParameters().Length == 0))
						.OrderBy(x => x.GetParameters().Length == args.Length ? 0 : 1).FirstOrDefault();
				methods[key] = m;
			}
			if (m == null) return false;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			catch (ArgumentException e) { Debug.LogError(name + ": " + e.Message); }
			return true;
		}

		/// <summary>Awake, then OnEnable when enabled.</summary>
		internal static void Wake(MonoBehaviour b)
		{
			b.awake = true;
			SendMessageTo(b, "Awake", null);
			if (Runs(b)) SendMessageTo(b, "OnEnable", null);
		}

		/// <summary>The first Awake or else OnEnable for the behaviours of an object just made active and its active children.</summary>
		internal static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy || go.isPrefab) return;
			foreach (var g in GameObject.ActiveTree(go).ToList())
				foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
					if (!b.awake) Wake(b);
					else if (Runs(b)) SendMessageTo(b, "OnEnable", null);
		}

		internal static void LoadLevel(int index) { if (inFrame) pendingLoad = index; else Load(index); }

		internal static void LoadLevel(string name)
		{
			var s = scenes.Where(p => p.Value.name == name).Select(p => (int?)p.Key).FirstOrDefault();
			if (s is int index) LoadLevel(index); else Debug.LogError("Level '" + name + "' is not registered");
		}

		/// <summary>Destroys what DontDestroyOnLoad doesn't keep, builds the scene, then wakes its active objects in creation order.</summary>
		static void Load(int index)
		{
			if (!scenes.TryGetValue(index, out var scene)) { Debug.LogError("Level " + index + " is not registered"); return; }
			foreach (var go in all.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(go, true);
			Application.loadedLevel = index;
			building = true;
			try { scene.build(); }
			finally { building = false; }
			foreach (var go in all.ToList())
				if (go && go.activeInHierarchy)
					foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) if (b && !b.awake) Wake(b);
		}

		internal static void DestroyNow(Object o, bool messages)
		{
			if (!o) return;
			if (o is GameObject go)
			{
				if (messages && go.activeInHierarchy && !go.isPrefab)
					foreach (var b in GameObject.ActiveTree(go).ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
						if (Runs(b)) SendMessageTo(b, "OnDisable", null);
				go.transform.SetParentLocal(null);
				Kill(go);
			}
			else if (o is Transform) Debug.LogError("Can't destroy Transform component of '" + o.name + "'.");
			else if (o is Component c)
			{
				if (messages && c is MonoBehaviour b && Runs(b)) SendMessageTo(b, "OnDisable", null);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
			else o.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
			foreach (var c in go.components) c.destroyed = true;
			go.destroyed = true;
			all.Remove(go);
		}
	}
}
