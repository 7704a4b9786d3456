// Stand-in for the Unity engine (not Unity's code): animation, audio and rendering keep their state
// only; an Animator's clips and their events are what the host registers for each trigger.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object { }

	public struct AnimatorStateInfo
	{
		public float length { get; internal set; }
	}

	public class Animator : Behaviour
	{
		class ClipInfo { public float length; public List<(float at, string method, object arg)> events = new List<(float, string, object)>(); }
		readonly Dictionary<string, ClipInfo> clips = new Dictionary<string, ClipInfo>();
		string state;
		float clock;
		public float speed { get; set; } = 1;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		/// <summary>Every trigger set, in order (for the host's `show` and the tests).</summary>
		public readonly List<string> triggers = new List<string>();

		/// <summary>Host side: the clip that a trigger (or "" for the default state) plays, its length, and
		/// the events it calls: method name at a time, with its argument.</summary>
		public Animator Clip(string trigger, float length, params (float at, string method, object arg)[] events)
		{
			clips[trigger] = new ClipInfo { length = length, events = events.ToList() };
			return this;
		}

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			if (clips.ContainsKey(name)) { state = name; clock = -1; }
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			float len = state != null && clips.TryGetValue(state, out var c) ? c.length : 1;
			return new AnimatorStateInfo { length = len };
		}

		int lastFrame = -1;
		internal void Advance()
		{
			if (!enabled) return;
			// Unity starts the default state again when the object is enabled again.
			if (lastFrame != Time.frameCount - 1) state = null;
			lastFrame = Time.frameCount;
			if (state == null) { state = ""; clock = -1; }
			// A clip just started (clock -1) plays from 0, its events at 0 included.
			float was = clock;
			clock = Mathf.Max(clock, 0) + Time.deltaTime * speed;
			if (clock > was) Fire(was, clock);
		}
		void Fire(float from, float to)
		{
			if (!clips.TryGetValue(state, out var c)) return;
			string playing = state;
			foreach (var e in c.events)
				if (e.at > from && e.at <= to && state == playing && gameObject.activeInHierarchy)
					gameObject.SendMessage(e.method, e.arg);
		}
	}

	public class AudioClip : Object
	{
		/// <summary>A placeholder length: the art and sound are not part of the project.</summary>
		public float length => 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool mute { get; set; }
		public bool loop { get; set; }
		public float pitch { get; set; } = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
	}

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color { get; set; } = Color.white;
		public Vector2 mainTextureOffset { get => offsets.TryGetValue("_MainTex", out var v) ? v : Vector2.zero; set => SetTextureOffset("_MainTex", value); }
		public void SetTextureOffset(string n, Vector2 v) => offsets[n] = v;
	}

	public class Renderer : Component
	{
		bool on = true;
		Material mat;
		public bool enabled { get => on; set => on = value; }
		public Material material => mat ??= new Material();
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
}
