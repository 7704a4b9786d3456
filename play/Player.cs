// Runs play's input commands against the engine stand-in and prints what a player would see.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Play
{
	/// <summary>
	/// Plays input against the engine; the finger put down by press stays in held, so that slide,
	/// drag and release later act on that same touch.
	/// </summary>
	public class Player
	{
		readonly TextWriter output;
		/// <summary>
		/// The id of the held finger, or -1 when none is held; release sets it back to -1.
		/// </summary>
		int held = -1;

		public Player(TextWriter output)
		{
			this.output = output;
			// Every line the engine prints carries the unscaled time, seven wide with two
			// decimals, as in "[   1.50] ...".
			Engine.Print = line => output.WriteLine($"[{Time.unscaledTime,7:F2}] {line}");
		}

		public void Start(int scene) => Engine.LoadNow(scene);

		void Frames(int n) { for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame(); }
		/// <summary>
		/// Seconds become frames at 60 a second, rounded: "0.5" gives 30 and "0.01" gives 1, but
		/// "0.008" gives 0, so wait runs no frame.
		/// </summary>
		static int FramesOf(string seconds) => (int)Math.Round(float.Parse(seconds) * 60);

		/// <summary>One line of input: commands separated by ';', the whole line repeated N times with N*.</summary>
		public void Run(string line)
		{
			int hash = line.IndexOf('#');
			// Anything after '#' is a remark and is dropped.
			if (hash >= 0) line = line.Substring(0, hash);
			line = line.Trim();
			int times = 1, star = line.IndexOf('*');
			// "3*tap Start" runs "tap Start" three times; a prefix before '*' that is not a number
			// leaves the line as it is.
			if (star > 0 && int.TryParse(line.Substring(0, star), out int n)) { times = n; line = line.Substring(star + 1); }
			for (int i = 0; i < times && !Engine.quit; i++)
				foreach (var part in line.Split(';'))
					if (part.Trim().Length > 0 && !Engine.quit) Command(part.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
		}

		GameObject Target(string name)
		{
			// A name is tried first, then a tag.
			GameObject g = GameObject.Find(name) ?? GameObject.FindWithTag(name);
			if (g == null) Engine.Print($"no active object named or tagged {name}");
			return g;
		}

		void Command(string[] c)
		{
			// An object's name may hold spaces: tap, press, slide and show take the rest of the line.
			if (c.Length > 2 && (c[0] == "tap" || c[0] == "press" || c[0] == "slide" || c[0] == "show")) c = new[] { c[0], string.Join(" ", c.Skip(1)) };
			switch (c[0])
			{
				case "wait": Frames(FramesOf(c[1])); break;
				case "tap":
					{
						GameObject g = c.Length > 1 ? Target(c[1]) : null;
						// A bare tap presses with no object, but a named object that is not found
						// skips the command.
						if (c.Length > 1 && g == null) break;
						int id = Input.Press(g);
						// One frame down, then one frame after the release, so scripts see both
						// the press and its end.
						Frames(1);
						Input.Release(id);
						Frames(1);
						break;
					}
				case "press":
					{
						GameObject g = c.Length > 1 ? Target(c[1]) : null;
						if (c.Length > 1 && g == null) break;
						held = Input.Press(g);
						Frames(1);
						break;
					}
				case "release": Input.Release(held); held = -1; Frames(1); break;
				case "slide": { GameObject g = Target(c[1]); if (g != null) { Input.Slide(held, g); Frames(1); } break; }
				case "drag":
					{
						// The drag spans c[3] seconds but never less than one frame, so a very
						// short time still moves the finger.
						int frames = Math.Max(1, FramesOf(c[3]));
						Input.Drag(held, float.Parse(c[1]), float.Parse(c[2]), frames);
						Frames(frames);
						break;
					}
				case "key": Input.Key(Enum.Parse<KeyCode>(c[1], true)); Frames(1); break;
				// Only x is set and no frame runs; the next command's frames see the tilt.
				case "tilt": Input.acceleration = new Vector3(float.Parse(c[1]), 0, 0); break;
				case "prefs":
					foreach (var kv in PlayerPrefs.All) Engine.Print($"pref {kv.Key} = {kv.Value}");
					break;
				case "show": Show(c[1]); break;
				default: Engine.Print($"unknown command {c[0]}"); break;
			}
		}

		void Show(string name)
		{
			GameObject g = Engine.FindAny(name);
			if (g == null) { Engine.Print($"show {name}: no such object"); return; }
			// A text mesh is shown in place of a sprite when the object has both.
			string what = g.GetComponent<tk2dTextMesh>() is tk2dTextMesh t ? $" text \"{t.shown}\"" :
				g.GetComponent<tk2dSprite>() is tk2dSprite s ? $" sprite {s.CurrentSprite.name}" : "";
			AudioSource[] sources = g.GetComponents<AudioSource>();
			if (sources.Length > 0)
				what += " audio " + string.Join(", ", sources.Select(x => (x.clip ? x.clip.name : "-") + (x.isPlaying ? " playing" : "") + (x.mute ? " muted" : "")));
			if (g.transform.localScale != Vector3.one) what += $" scale {g.transform.localScale}";
			// Repeated triggers are counted, as in "Jump x2".
			if (g.GetComponent<Animator>() is Animator a && a.triggers.Count > 0) what += $" triggers {string.Join(",", a.triggers.GroupBy(x => x).Select(x => x.Count() > 1 ? $"{x.Key} x{x.Count()}" : x.Key))}";
			Engine.Print($"show {name}: {(g.activeInHierarchy ? "active" : "inactive")} at {g.transform.position}{what}");
		}
	}
}
