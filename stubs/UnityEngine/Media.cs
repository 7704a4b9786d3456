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
		public float normalizedTime { get; internal set; }
		public float speed => 1;
		internal string state;
		public bool IsName(string n) => state == n;
	}

	public class Animator : Behaviour
	{
		class ClipInfo { public float length; public List<(float at, string method, object arg)> events = new List<(float, string, object)>(); }
		readonly Dictionary<string, ClipInfo> clips = new Dictionary<string, ClipInfo>();
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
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
		public void ResetTrigger(string name) { }
		public void SetBool(string n, bool v) => parameters[n] = v;
		public bool GetBool(string n) => parameters.TryGetValue(n, out var v) && (bool)v;
		public void SetFloat(string n, float v) => parameters[n] = v;
		public float GetFloat(string n) => parameters.TryGetValue(n, out var v) ? (float)v : 0;
		public void SetInteger(string n, int v) => parameters[n] = v;
		public int GetInteger(string n) => parameters.TryGetValue(n, out var v) ? (int)v : 0;
		public void Play(string s) => SetTrigger(s);
		public void Rebind() { state = null; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
		{
			float len = state != null && clips.TryGetValue(state, out var c) ? c.length : 1;
			return new AnimatorStateInfo { length = len, normalizedTime = Mathf.Max(clock, 0) / len, state = state };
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
					gameObject.SendMessage(e.method, e.arg, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class AnimationState { public float speed = 1, time, length = 1; public string name; }
	public class Animation : Behaviour
	{
		public bool isPlaying => playing != null;
		string playing;
		public AnimationState this[string n] => new AnimationState { name = n };
		public bool Play() { playing = "default"; return true; }
		public bool Play(string n) { playing = n; return true; }
		public void CrossFade(string n) => playing = n;
		public void Stop() => playing = null;
		public bool IsPlaying(string n) => playing == n;
	}

	public class AudioClip : Object
	{
		/// <summary>A placeholder length: the art and sound are not part of the project.</summary>
		public float length { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool mute { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool playOnAwake { get; set; }
		public bool isPlaying { get; private set; }
		public float time { get; set; }
		public void Play() { isPlaying = true; time = 0; }
		public void Stop() => isPlaying = false;
		public void Pause() => isPlaying = false;
		public void UnPause() => isPlaying = true;
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volume) { }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Mesh : Object { }
	public class Shader : Object { public static Shader Find(string n) => new Shader { name = n }; }

	public class Material : Object
	{
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Shader shader { get; set; }
		public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
		public void SetTextureOffset(string n, Vector2 v) => offsets[n] = v;
		public Vector2 GetTextureOffset(string n) => offsets.TryGetValue(n, out var v) ? v : Vector2.zero;
		public void SetColor(string n, Color c) { if (n == "_Color") color = c; }
	}

	public class Renderer : Component
	{
		bool on = true;
		Material mat;
		public bool enabled { get => on; set => on = value; }
		public Material material { get => mat ??= new Material(); set => mat = value; }
		public Material sharedMaterial { get => material; set => material = value; }
		public Material[] materials { get => new[] { material }; set => mat = value.FirstOrDefault(); }
		public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh { get; set; } }
	public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } public Color color { get; set; } = Color.white; }
	public class MeshFilter : Component { public Mesh mesh { get; set; } }
	public class ParticleSystem : Component { public void Play() { } public void Stop() { } public bool isPlaying => false; }
	public class Light : Behaviour { public float intensity { get; set; } = 1; public Color color { get; set; } = Color.white; }
}
