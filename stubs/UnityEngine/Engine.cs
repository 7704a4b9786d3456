// Stand-in for the Unity engine (not Unity's code): the host's side of it. The program that hosts the
// scripts (play, the tests) registers a builder for each scene, then runs frames; the stand-in sends
// the scripts' messages as Unity does and reports what a player would see through Print.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static bool building;
		static int? pendingScene;
		public static int sceneIndex = -1;
		public static string sceneName = "";

		/// <summary>What a player would see, a line at a time (the host prefixes the game time).</summary>
		public static Action<string> Print = Console.WriteLine;
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		public static void RegisterScene(int index, string name, Action build) => scenes[index] = (name, build);
		/// <summary>Host side: an object by name (else by tag), active or not.</summary>
		public static GameObject FindAny(string name) => objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? objects.FirstOrDefault(g => g.name == name) ?? objects.FirstOrDefault(g => g.tag == name && g.activeInHierarchy);
		public static int SceneIndexOf(string name) => scenes.First(s => s.Value.name == name).Key;

		/// <summary>Drops every object, coroutine and scene: a fresh engine for a test.</summary>
		public static void Reset()
		{
			foreach (var g in objects) MarkDestroyed(g);
			objects.Clear(); coroutines.Clear(); doomed.Clear(); scenes.Clear();
			pendingScene = null; sceneIndex = -1; sceneName = ""; quit = false;
			Time.Reset(); Input.Reset(); Resources.assets.Clear();
		}

		/// <summary>Loads a scene now: the old scene's objects go, the scene's builder runs, then Awake.</summary>
		public static void LoadNow(int index)
		{
			foreach (var g in objects) MarkDestroyed(g);
			objects.Clear();
			coroutines.RemoveAll(c => c.owner.isDestroyed);
			doomed.Clear();
			sceneIndex = index; sceneName = scenes[index].name;
			Time.timeSinceLevelLoad = 0;
			Print($"scene {index} {sceneName} loaded");
			building = true;
			try { scenes[index].build(); }
			finally { building = false; }
			foreach (var g in objects.ToList()) if (g.transform.parent is null && g.activeInHierarchy) Awaken(g);
		}
		internal static void RequestLoad(int index) { if (!scenes.ContainsKey(index)) throw new ArgumentException($"Scene {index} couldn't be loaded"); pendingScene = index; }

		/// <summary>One frame of 1/60 s: Start, triggers, Update, coroutines, animations, LateUpdate, destroys, scene load.</summary>
		public static void Frame()
		{
			Time.BeginFrame();
			Input.BeginFrame();
			foreach (var b in Behaviours()) if (!b.started && b.awoken) { b.started = true; Call(b, "Start", null); }
			// As in Unity's loop: physics (triggers), input events, Update, coroutines, animation, LateUpdate.
			Physics.Triggers();
			Input.MouseMessages();
			foreach (var b in Behaviours()) if (b.started) Call(b, "Update", null);
			RunCoroutines();
			foreach (var a in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Animator>().ToList()) a.Advance();
			foreach (var b in Behaviours()) if (b.started) Call(b, "LateUpdate", null);
			float now = Time.time;
			foreach (var d in doomed.Where(d => d.at <= now).ToList()) { doomed.Remove(d); DestroyNow(d.obj); }
			Time.EndFrame();
			if (pendingScene is int s) { pendingScene = null; LoadNow(s); }
		}

		static List<MonoBehaviour> Behaviours() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled && !b.isDestroyed).ToList();

		internal static void Awaken(GameObject g)
		{
			if (!g.activeInHierarchy) return;
			foreach (var c in g.components.ToList()) Awake(c);
			foreach (Transform ch in g.transform.children.ToList()) Awaken(ch.gameObject);
		}
		internal static void Awake(Component c)
		{
			if (c is MonoBehaviour b && !b.awoken) { b.awoken = true; Call(b, "Awake", null); }
		}

		internal static MethodInfo Find(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out var m)) return m;
			for (Type x = t; x != null && m == null; x = x.BaseType)
				m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(mi => mi.Name == name);
			return methods[(t, name)] = m;
		}

		/// <summary>Calls a message by name; an exception is reported and the frame goes on, as in Unity.</summary>
		internal static bool Call(MonoBehaviour b, string name, object arg)
		{
			MethodInfo m = Find(b.GetType(), name);
			if (m == null) return false;
			try
			{
				object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
				object r = m.Invoke(b, args);
				if (r is IEnumerator e) StartCoroutine(b, e);
			}
			catch (TargetInvocationException ex) { Report(ex.InnerException); }
			catch (ArgumentException ex) { Report(ex); }
			return true;
		}
		internal static void Report(Exception ex) => Print($"error: {ex.GetType().Name}: {ex.Message}\n{ex.StackTrace}");

		internal static void SendTo(GameObject g, string name, object arg)
		{
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) if (b.enabled) Call(b, name, arg);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			Step(c);
			return c;
		}
		internal static void StopCoroutinesUnder(GameObject g)
		{
			foreach (var c in coroutines) if (c.owner.gameObject.transform.IsChildOf(g.transform)) c.done = true;
		}

		static bool Ready(Coroutine c)
		{
			switch (c.wait)
			{
				case WaitForSeconds _: return Time.time >= c.until;
				case WaitForSecondsRealtime _: return Time.unscaledTime >= c.until;
				case Coroutine inner: return inner.done;
				default: return true;
			}
		}
		static void Step(Coroutine c)
		{
			c.wait = null;
			c.frame = Time.frameCount;
			while (c.stack.Count > 0 && !c.done)
			{
				IEnumerator e = c.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Report(ex); c.done = true; break; }
				if (!more) { c.stack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				c.wait = y;
				if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
				if (y is WaitForSecondsRealtime r) c.until = Time.unscaledTime + r.seconds;
				return;
			}
			c.done = true;
		}
		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToList())
			{
				if (c.owner.isDestroyed) c.done = true;
				// A coroutine that ran this frame (just started) goes on in the next one, as in Unity.
				if (!c.done && c.frame != Time.frameCount && Ready(c)) Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Destroy(Object o, float t) { if (o) doomed.Add((o, Time.time + t)); }
		static void DestroyNow(Object o)
		{
			if (!o) return;
			if (o is GameObject g)
			{
				g.transform.parent = null;
				MarkDestroyed(g);
				objects.RemoveAll(x => x.isDestroyed);
			}
			else if (o is Component c) { c.gameObject.components.Remove(c); c.isDestroyed = true; }
		}
		static void MarkDestroyed(GameObject g)
		{
			g.isDestroyed = true;
			foreach (var c in g.components) c.isDestroyed = true;
			foreach (Transform ch in g.transform.children) MarkDestroyed(ch.gameObject);
		}

		/// <summary>Instantiate: copies the object's hierarchy with its components, and points the copies'
		/// references inside the hierarchy at the copies, as Unity does.</summary>
		internal static Object Clone(Object original)
		{
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject Copy(GameObject g, Transform p)
			{
				var n = new GameObject(g.name) { tag = g.tag, layer = g.layer };
				n.selfActive = g.selfActive;
				map[g] = n; map[g.transform] = n.transform;
				n.transform.localPosition = g.transform.localPosition;
				n.transform.localRotation = g.transform.localRotation;
				n.transform.localScale = g.transform.localScale;
				if (p) n.transform.SetParent(p, false);
				foreach (var c in g.components.Where(c => !(c is Transform)))
				{
					var copy = (Component)c.Copy();
					if (copy is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
					n.Attach(copy);
					map[c] = copy;
				}
				foreach (Transform ch in g.transform.children) Copy(ch.gameObject, n.transform);
				return n;
			}
			GameObject root = Copy(src, null);
			root.name = src.name + "(Clone)";
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				Remap(c, map);
			if (!building && root.activeInHierarchy) Awaken(root);
			return map[original];
		}
		static void Remap(object o, Dictionary<Object, Object> map)
		{
			for (Type t = o.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(o);
					if (v is Object ov && map.TryGetValue(ov, out var nv)) f.SetValue(o, nv);
					else if (v is Array a && !f.FieldType.GetElementType().IsPrimitive)
					{
						var na = (Array)a.Clone();
						for (int i = 0; i < na.Length; i++) if (na.GetValue(i) is Object e && map.TryGetValue(e, out var ne)) na.SetValue(ne, i);
						f.SetValue(o, na);
					}
					else if (v is Array pa) f.SetValue(o, pa.Clone());
				}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float timeSinceLevelLoad { get; internal set; }
		/// <summary>
		/// fixedDeltaTime is a fixed 0.02 here and can't be set; in Unity 0.02 is only the default
		/// and the property is writable.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		internal static void Reset() { deltaTime = 0; time = 0; unscaledTime = 0; timeSinceLevelLoad = 0; timeScale = 1; frameCount = 0; }
		/// <summary>
		/// deltaTime is always timeScale / 60, so every frame lasts exactly 1/60 s (0.5 / 60 at
		/// timeScale 0.5); Unity measures the real time each frame took.
		/// </summary>
		internal static void BeginFrame() { deltaTime = timeScale / 60f; frameCount++; }
		internal static void EndFrame() { time += deltaTime; unscaledTime += 1f / 60f; timeSinceLevelLoad += deltaTime; }
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
		/// <summary>
		/// DrawRay does nothing in this stub; Unity draws the ray as a line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum RuntimePlatform { IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>
		/// The platform is always Android in this stub; Unity reports the platform the player
		/// actually runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		/// <summary>
		/// OpenURL only prints the address here; Unity opens it in the device's browser or handler.
		/// </summary>
		public static void OpenURL(string url) => Engine.Print("open URL " + url);
		/// <summary>
		/// Quit only prints and sets Engine.quit, so frames go on until the host checks the flag;
		/// Unity closes the player, and ignores Quit in the editor.
		/// </summary>
		public static void Quit() { Engine.Print("Application.Quit"); Engine.quit = true; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		/// <summary>Host side: the prefab or asset that a path gives. A GameObject becomes an asset, out of the scene.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject g) { void Out(GameObject x) { Engine.objects.Remove(x); foreach (Transform c in x.transform.children) Out(c.gameObject); } Out(g); }
			assets[path] = asset;
		}
		public static Object Load(string path) => assets.TryGetValue(path, out var a) ? a : null;
		public static Object Load(string path, System.Type type) => Load(path) is Object o && type.IsInstanceOfType(o) ? o : null;
		/// <summary>
		/// UnloadUnusedAssets does nothing and returns nothing here; Unity frees unreferenced
		/// assets and returns an AsyncOperation to wait on.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}
	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { buildIndex = Engine.sceneIndex };
		public static void LoadScene(int index) => Engine.RequestLoad(index);
		public static void LoadScene(string name) => Engine.RequestLoad(Engine.SceneIndexOf(name));
	}
}

namespace UnityEngine.UI { internal class Namespace { } }
namespace UnityEngine.Video { internal class Namespace { } }
namespace UnityEngine.U2D { internal class Namespace { } }
