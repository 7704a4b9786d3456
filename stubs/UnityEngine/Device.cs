// Stand-in for the Unity engine (not Unity's code): the device. Fingers and keys are set by the host
// (play's commands); a finger is put on a named object, and that is what a screen ray at it meets.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum KeyCode { Escape, Space }

	public struct Touch
	{
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input
	{
		class Finger { public int id; public Vector2 pos, delta; public TouchPhase phase; public GameObject over; public bool lifted, began, slid; }
		static readonly List<Finger> fingers = new List<Finger>();
		static readonly Dictionary<GameObject, Vector2> spots = new Dictionary<GameObject, Vector2>();
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysPressed = new HashSet<KeyCode>();
		static Vector3 mouse;
		static GameObject mouseOver, mousePressedOn;
		static bool mouseDown, mouseUp, mouseHeld;
		static Vector2 mouseDelta;

		public static Vector3 acceleration { get; set; }
		public static int touchCount => fingers.Count;
		public static Touch GetTouch(int i)
		{
			Finger f = fingers[i];
			return new Touch { fingerId = f.id, position = f.pos, deltaPosition = f.delta, phase = f.phase };
		}
		public static Vector3 mousePosition => mouse;
		public static bool GetMouseButtonDown(int b) => b == 0 && mouseDown;
		public static bool GetMouseButtonUp(int b) => b == 0 && mouseUp;
		public static bool GetMouseButton(int b) => b == 0 && mouseHeld;
		public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
		// Unity's mouse axes: the pointer's movement this frame times the axis sensitivity (0.1).
		public static float GetAxis(string axis) => axis == "Mouse X" ? mouseDelta.x * 0.1f : axis == "Mouse Y" ? mouseDelta.y * 0.1f : 0;

		// ---- host side ----
		static readonly List<(Finger f, Vector2 step, int frames)> moves = new List<(Finger, Vector2, int)>();
		static readonly List<(Finger f, GameObject over)> lifts = new List<(Finger, GameObject)>();

		internal static void Reset()
		{
			fingers.Clear(); spots.Clear(); keysDown.Clear(); keysPressed.Clear(); moves.Clear();
			mouse = Vector3.zero; mouseOver = mousePressedOn = null; mouseDown = mouseUp = mouseHeld = false; acceleration = Vector3.zero;
		}
		static Vector2 SpotOf(GameObject g)
		{
			if (g is null) return new Vector2(1, 1);
			if (!spots.TryGetValue(g, out var p)) spots[g] = p = new Vector2(40 + spots.Count % 20 * 50, 40 + spots.Count / 20 * 50);
			return p;
		}
		/// <summary>A finger goes down on the object (null: where no object is); it is released by Release.</summary>
		public static int Press(GameObject over)
		{
			int id = 0;
			while (fingers.Any(f => f.id == id)) id++;
			var n = new Finger { id = id, pos = SpotOf(over), phase = TouchPhase.Began, over = over, began = true };
			fingers.Add(n);
			fingers.Sort((a, b) => a.id.CompareTo(b.id));
			return id;
		}
		public static void Release(int id) { var f = fingers.FirstOrDefault(x => x.id == id); if (f != null) f.lifted = true; }
		/// <summary>The held finger moves onto another object.</summary>
		public static void Slide(int id, GameObject over)
		{
			var f = fingers.FirstOrDefault(x => x.id == id);
			if (f == null) return;
			Vector2 to = SpotOf(over);
			f.delta = to - f.pos; f.pos = to; f.over = over; f.phase = TouchPhase.Moved; f.slid = true;
		}
		/// <summary>The held finger moves by (dx, dy) pixels over the given frames, staying on its object.</summary>
		public static void Drag(int id, float dx, float dy, int frames)
		{
			var f = fingers.FirstOrDefault(x => x.id == id);
			if (f != null && frames > 0) moves.Add((f, new Vector2(dx / frames, dy / frames), frames));
		}
		/// <summary>A key goes down for the next frame.</summary>
		public static void Key(KeyCode k) => keysPressed.Add(k);

		internal static void BeginFrame()
		{
			fingers.RemoveAll(f => f.phase == TouchPhase.Ended);
			keysDown.Clear();
			keysDown.UnionWith(keysPressed);
			keysPressed.Clear();
			foreach (var f in fingers)
			{
				if (f.began) { f.began = false; f.phase = TouchPhase.Began; f.delta = Vector2.zero; }
				else if (f.lifted) { f.phase = TouchPhase.Ended; f.delta = Vector2.zero; }
				else if (f.slid) f.slid = false;
				else { f.phase = TouchPhase.Stationary; f.delta = Vector2.zero; }
			}
			for (int i = 0; i < moves.Count; i++)
			{
				var m = moves[i];
				if (m.f.lifted || !fingers.Contains(m.f)) { moves.RemoveAt(i--); continue; }
				m.f.pos += m.step; m.f.delta = m.step; m.f.phase = TouchPhase.Moved;
				if (--m.frames <= 0) moves.RemoveAt(i--); else moves[i] = m;
			}
			// The first finger drives the mouse, as Unity does on a phone.
			Finger first = fingers.FirstOrDefault();
			bool wasHeld = mouseHeld;
			mouseDelta = Vector2.zero;
			if (first != null)
			{
				mouseDelta = (Vector2)(first.pos - (Vector2)mouse);
				if (first.phase == TouchPhase.Began) mouseDelta = Vector2.zero;
				mouse = first.pos; mouseOver = first.over;
				mouseHeld = first.phase != TouchPhase.Ended;
			}
			else mouseHeld = false;
			mouseDown = mouseHeld && (!wasHeld || first.phase == TouchPhase.Began);
			mouseUp = wasHeld && !mouseHeld;
		}

		/// <summary>The object a screen point falls on: the finger's (or the mouse's) object there.</summary>
		internal static GameObject ObjectAt(Vector3 p)
		{
			var f = fingers.FirstOrDefault(x => (Vector2)p == x.pos);
			if (f != null) return f.over;
			return (Vector2)p == (Vector2)mouse ? mouseOver : null;
		}

		// OnMouseDown/Drag/Up go to the collider the mouse went down on, as Unity sends them.
		internal static void MouseMessages()
		{
			if (mouseDown)
			{
				mousePressedOn = mouseOver && mouseOver.activeInHierarchy && mouseOver.GetComponent<Collider>() is Collider c && c.enabled ? mouseOver : null;
				if (mousePressedOn) Engine.SendTo(mousePressedOn, "OnMouseDown", null);
			}
			else if (mouseHeld && mousePressedOn) Engine.SendTo(mousePressedOn, "OnMouseDrag", null);
			if (mouseUp && mousePressedOn) { Engine.SendTo(mousePressedOn, "OnMouseUp", null); mousePressedOn = null; }
		}
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}


	/// <summary>A real key/value store, kept in a file (Path) so that progress lasts between runs: the host
	/// saves it when the run ends, as Unity does on quitting.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> data;
		static string path;
		public static string Path
		{
			get => path;
			set { path = value; data = null; }
		}
		static Dictionary<string, object> Data
		{
			get
			{
				if (data != null) return data;
				data = new Dictionary<string, object>();
				if (path != null && File.Exists(path))
					foreach (var line in File.ReadAllLines(path))
					{
						string[] p = line.Split('\t', 3);
						if (p.Length < 3) continue;
						string v = p[2].Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\");
						data[p[1]] = p[0] == "i" ? int.Parse(v) : p[0] == "f" ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : (object)v;
					}
				return data;
			}
		}
		public static void Save()
		{
			if (path == null) return;
			File.WriteAllLines(path, Data.Select(kv =>
				(kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" +
				(kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) :
				kv.Value.ToString().Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\t", "\\t"))));
		}
		static void Set(string key, object v) => Data[key] = v;
		public static void SetInt(string key, int v) => Set(key, v);
		public static void SetFloat(string key, float v) => Set(key, v);
		public static void SetString(string key, string v) => Set(key, v);
		public static int GetInt(string key, int d = 0) => Data.TryGetValue(key, out var v) && v is int i ? i : d;
		public static float GetFloat(string key, float d = 0) => Data.TryGetValue(key, out var v) && v is float f ? f : d;
		public static string GetString(string key, string d = "") => Data.TryGetValue(key, out var v) && v is string s ? s : d;
		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteKey(string key) => Data.Remove(key);
		public static void DeleteAll() => Data.Clear();
		/// <summary>Host side: every key and value, for play's `prefs`.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All => Data.OrderBy(kv => kv.Key);
	}
}
