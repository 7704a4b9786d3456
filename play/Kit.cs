// Helpers for the scene builders: what the Unity editor's scene files would hold. Art is a blank
// placeholder; only the names, tags, components and inspector values the scripts use are set.
using System;
using UnityEngine;

namespace Play
{
	public static class Kit
	{
		public static GameObject Obj(string name, Transform parent = null, string tag = null, Vector3? at = null)
		{
			var g = new GameObject(name);
			if (tag != null) g.tag = tag;
			if (parent != null) g.transform.SetParent(parent, false);
			if (at is Vector3 p) g.transform.position = p;
			return g;
		}

		public static T Add<T>(GameObject g, Action<T> init = null) where T : Component
		{
			T c = g.AddComponent<T>();
			init?.Invoke(c);
			return c;
		}

		/// <summary>An object with a box collider: a button the finger can be put on, or a line in the world.</summary>
		public static GameObject Box(string name, Transform parent = null, string tag = null, Vector3? at = null, Vector3? size = null, bool trigger = false)
		{
			GameObject g = Obj(name, parent, tag, at);
			Add<BoxCollider>(g, c => { c.size = size ?? Vector3.one; c.isTrigger = trigger; });
			return g;
		}

		public static GameObject Button(string name, Transform parent = null, string tag = null, string sprite = "")
		{
			GameObject g = Box(name, parent, tag);
			Add<tk2dSprite>(g).Starting(sprite);
			return g;
		}

		public static tk2dTextMesh Text(string name, Transform parent = null, string tag = null, string text = "")
		{
			var t = Add<tk2dTextMesh>(Obj(name, parent, tag));
			t.text = text;
			t.shown = text;
			return t;
		}

		/// <summary>Texts NAME1..NAMEn, as a scoreboard's rows.</summary>
		public static tk2dTextMesh[] Texts(string name, int n, Transform parent, string text = "")
		{
			var a = new tk2dTextMesh[n];
			for (int i = 0; i < n; i++) a[i] = Text(name + (i + 1), parent, null, text);
			return a;
		}

		/// <summary>A sprite with its sprite animator: an effect the scripts play.</summary>
		public static Transform SpriteAnimator(string name)
		{
			GameObject g = Obj(name);
			Add<tk2dSprite>(g);
			Add<tk2dSpriteAnimator>(g);
			return g.transform;
		}

		public static tk2dSprite Sprite(string name, Transform parent = null, string tag = null, string sprite = "") =>
			Add<tk2dSprite>(Obj(name, parent, tag)).Starting(sprite) as tk2dSprite;

		public static AudioClip Clip(string name) => new AudioClip { name = name };
		public static AudioClip[] Clips(string name, int n)
		{
			var a = new AudioClip[n];
			for (int i = 0; i < n; i++) a[i] = Clip(name + i);
			return a;
		}
		public static AudioSource Source(GameObject g) => Add<AudioSource>(g);

		public static Camera Camera(string name, string tag = null, Vector3? at = null)
		{
			GameObject g = Obj(name, null, tag, at);
			return Add<Camera>(g);
		}

		/// <summary>The scene's sound: a SoundManager with its sources (the engine's audio is state only).</summary>
		public static SoundManager Sound(GameObject g = null)
		{
			g ??= Obj("SoundManager");
			return Add<SoundManager>(g, s =>
			{
				s.announcerSource = Source(g); s.efxAlienSource = Source(g); s.voiceSource = Source(g); s.efxSource = Source(g);
				s.ambienceSource = Source(g); s.enviromentSource = Source(g); s.musicJinggle = Source(g); s.musicSource = Source(g);
				s.playerCharacter = new GameObject[0];
			});
		}
	}
}
