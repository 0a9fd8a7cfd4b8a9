// Stand-in for the Unity player loop: the scene registry, scene loads, the lifecycle order
// (Awake/OnEnable of a whole scene, then OnLevelWasLoaded, before any Start; Start before the first Update), the frame loop
// with Invoke and coroutines on scaled time, and Instantiate's deep copy. The console host and the
// tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class SceneRunner
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<GameObject> objects = new List<GameObject>();
		static List<GameObject> building;
		static string pendingScene;
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static string ActiveScene = "";
		public static readonly List<string> History = new List<string>();
		/// <summary>Called after a scene's builder, before any Awake (the host fills placeholders here).</summary>
		public static Action<List<GameObject>> AfterBuild;

		class InvokeEntry { public MonoBehaviour mb; public string method; public float due, rate; }

		public static void Register(string sceneName, Action build) { scenes[sceneName] = build; }
		public static bool HasScene(string sceneName) { return scenes.ContainsKey(sceneName); }

		public static void Print(string line)
		{
			History.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>Destroys every object, kept ones too, and resets time and the printed history, for a new start.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToList()) Object.Destroy(go);
			objects.Clear(); invokes.Clear(); coroutines.Clear(); History.Clear();
			pendingScene = null; ActiveScene = "";
			Time.Reset();
			AudioListener.pause = false; AudioListener.volume = 1;
			Input.Reset();
		}

		internal static void Track(GameObject go)
		{
			objects.Add(go);
			if (building != null) building.Add(go);
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return objects.Where(g => !g.__destroyed && !g.transform.root.gameObject.__prefab);
		}

		/// <summary>Every object of the loaded and kept scenes, inactive ones too (prefabs aside).</summary>
		public static List<GameObject> AllObjects() { return SceneObjects().ToList(); }

		public static void Prefab(GameObject go) { go.__prefab = true; }

		internal static void RequestLoad(string sceneName) { pendingScene = sceneName; }

		public static void LoadScene(string sceneName)
		{
			pendingScene = null;
			Action build;
			if (!scenes.TryGetValue(sceneName, out build))
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (var go in objects.ToList())
				if (!go.__destroyed && go.transform.parent == null && !go.__keep) Object.Destroy(go);
			objects = objects.Where(g => !g.__destroyed).ToList();
			ActiveScene = sceneName;
			Print("[scene] " + sceneName);
			Build(build);
			Broadcast("OnLevelWasLoaded", scenes.Keys.ToList().IndexOf(sceneName));
		}

		/// <summary>Runs a builder the way a scene loads: objects first, then Awake/OnEnable of all.</summary>
		public static void Build(Action build)
		{
			var created = new List<GameObject>();
			building = created;
			try { build(); }
			finally { building = null; }
			if (AfterBuild != null) AfterBuild(created);
			foreach (var go in created.ToList())
				if (!go.__destroyed && go.activeInHierarchy && !go.transform.root.gameObject.__prefab)
					foreach (var c in go.__components.ToList()) Activate(c);
		}

		internal static void Added(Component c)
		{
			if (building != null) return;
			if (c.gameObject.activeInHierarchy && !c.gameObject.transform.root.gameObject.__prefab) Activate(c);
		}

		internal static void Activate(Component c)
		{
			var b = c as Behaviour;
			if (b == null || b.__destroyed || building != null) return;
			if (!b.gameObject.activeInHierarchy || b.gameObject.transform.root.gameObject.__prefab) return;
			if (!b.__awoken)
			{
				b.__awoken = true;
				CallByName(b, "Awake");
			}
			if (b.enabled && !b.__enableNotified && !b.__destroyed)
			{
				b.__enableNotified = true;
				CallByName(b, "OnEnable");
			}
		}

		internal static void Deactivate(Component c)
		{
			var b = c as Behaviour;
			if (b == null) return;
			NotifyDisable(b);
			foreach (var co in coroutines.Where(x => x.owner == c)) co.done = true;
		}

		internal static void NotifyDisable(Behaviour b)
		{
			if (!b.__enableNotified) return;
			b.__enableNotified = false;
			CallByName(b, "OnDisable");
		}

		internal static void Remove(Component c)
		{
			if (c.__destroyed) return;
			if (c is Behaviour) Deactivate(c);
			if (c is Behaviour && ((Behaviour)c).__awoken) CallByName(c, "OnDestroy");
			c.__destroyed = true;
			c.gameObject.__components.Remove(c);
			invokes.RemoveAll(i => i.mb == c);
		}

		// ---- the frame loop ----

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / 0.02f);
			for (int i = 0; i < frames; i++) Frame();
		}

		static List<MonoBehaviour> Live()
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.__components)
				.OfType<MonoBehaviour>().Where(m => !m.__destroyed && m.enabled && m.__awoken).ToList();
		}

		public static void Frame()
		{
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			foreach (var mb in Live().Where(m => !m.__started))
			{
				if (mb.__destroyed || !mb.isActiveAndEnabled) continue;
				mb.__started = true;
				var r = CallByName(mb, "Start");
				if (r is IEnumerator) mb.StartCoroutine((IEnumerator)r);
			}
			if (Time.timeScale > 0) Each("FixedUpdate");
			Each("Update");
			RunInvokes();
			RunCoroutines();
			Each("LateUpdate");
			if (pendingScene != null) LoadScene(pendingScene);
		}

		static void Each(string message)
		{
			foreach (var mb in Live())
				if (mb.__started && !mb.__destroyed && mb.isActiveAndEnabled) CallByName(mb, message);
		}

		/// <summary>Sends a message (OnApplicationPause, ...) to every live script, as the player does.</summary>
		public static void Broadcast(string message, params object[] args)
		{
			foreach (var mb in Live()) CallByName(mb, message, args);
		}

		internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
		{
			invokes.Add(new InvokeEntry { mb = mb, method = method, due = Time.time + time, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string method)
		{
			invokes.RemoveAll(i => i.mb == mb && (method == null || i.method == method));
		}
		internal static bool IsInvoking(MonoBehaviour mb, string method)
		{
			return invokes.Any(i => i.mb == mb && i.method == method);
		}

		static void RunInvokes()
		{
			foreach (var i in invokes.ToList())
			{
				if (i.due > Time.time + 1e-5f || !invokes.Contains(i)) continue;
				if (i.mb.__destroyed) { invokes.Remove(i); continue; }
				if (i.rate > 0) i.due = Math.Max(i.due + i.rate, Time.time + 1e-4f);
				else invokes.Remove(i);
				var m = FindMethod(i.mb.GetType(), i.method, 0);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.method + " couldn't be called.");
				else Call(i.mb, m, null);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (var co in coroutines.Where(c => c.owner == owner)) co.done = true;
		}

		static void RunCoroutines()
		{
			foreach (var co in coroutines.ToList())
			{
				if (co.done || co.owner.__destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
				if (co.stepFrame == Time.frameCount || co.waitUntil > Time.time + 1e-5f) continue;
				if (co.waitFor != null && !co.waitFor.done) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		static void Step(Coroutine co)
		{
			co.stepFrame = Time.frameCount;
			co.waitFor = null;
			while (co.stack.Count > 0)
			{
				var e = co.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { LogException(co.owner, "coroutine", ex); co.done = true; return; }
				if (!more) { co.stack.Pop(); continue; }
				var y = e.Current;
				if (y is WaitForSeconds) co.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
				else if (y is WWW) ((WWW)y).WaitDone();
				else if (y is Coroutine) co.waitFor = (Coroutine)y;
				else if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				return;
			}
			co.done = true;
		}

		// ---- reflection helpers ----

		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			string key = type.FullName + "." + name + "/" + argCount;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && (argCount < 0 ? m.GetParameters().Length <= 1 : m.GetParameters().Length == argCount || (argCount == 1 && m.GetParameters().Length == 0)))
					.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			methods[key] = found;
			return found;
		}

		internal static object CallByName(Component c, string name, params object[] args)
		{
			var m = FindMethod(c.GetType(), name, args.Length);
			if (m == null) return null;
			return Call(c, m, m.GetParameters().Length == 0 ? null : args);
		}

		internal static object Call(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException ex) { LogException(target, m.Name, ex.InnerException); return null; }
		}

		static void LogException(object target, string where, Exception ex)
		{
			var frame = (ex.StackTrace ?? "").Split('\n').FirstOrDefault() ?? "";
			Debug.LogError("[error] " + target.GetType().Name + "." + where + ": " + ex.GetType().Name + ": " + ex.Message + " " + frame.Trim());
		}

		/// <summary>Converts a message argument to the receiver's parameter type, as Unity's messages do.</summary>
		public static object Convert(object value, Type to)
		{
			if (value == null) return to.IsValueType ? Activator.CreateInstance(to) : null;
			if (to.IsInstanceOfType(value)) return value;
			if (to.IsEnum) return value is string ? Enum.Parse(to, (string)value, true) : Enum.ToObject(to, System.Convert.ToInt32(value));
			if (to == typeof(int) && !(value is string)) return (int)Math.Round(System.Convert.ToDouble(value, CultureInfo.InvariantCulture));
			return System.Convert.ChangeType(value, to, CultureInfo.InvariantCulture);
		}

		// ---- Instantiate ----

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			var srcGo = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var go = CloneTree(srcGo, null, map);
			go.name = srcGo.name + "(Clone)";
			if (position.HasValue) go.transform.position = position.Value;
			if (rotation.HasValue) go.transform.rotation = rotation.Value;
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				CopyFields(pair.Key, pair.Value, map);
			if (building == null && go.activeInHierarchy)
				foreach (var t in go.transform.Subtree().ToList())
					foreach (var c in t.gameObject.__components.ToList()) Activate(c);
			return original is GameObject ? (Object)go : map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			go.__active = src.__active;
			map[src] = go; map[src.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (var c in src.__components.Where(c => !(c is Transform)))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.__components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in src.transform.__children.ToList()) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map)
		{
			for (var t = src.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.Name.StartsWith("__")) f.SetValue(dst, Remap(f.GetValue(src), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object mapped;
			if (value is Object && map.TryGetValue((Object)value, out mapped)) return mapped;
			if (value is Array && typeof(Object).IsAssignableFrom(value.GetType().GetElementType()))
			{
				var a = (Array)((Array)value).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (value is IList && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
			{
				var l = (IList)Activator.CreateInstance(value.GetType());
				foreach (var x in (IList)value) l.Add(Remap(x, map));
				return l;
			}
			return value;
		}
	}
}
