// Runs play as the player would: a scene, the input lines, and the prefs the run starts from.
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System;

namespace Games.Tests
{
	public class Game
	{
		public readonly string Output;
		public readonly Dictionary<string, string> Prefs = new Dictionary<string, string>();

		public Game(int scene, string input, params (string key, object value)[] prefs)
		{
			string file = Path.GetTempFileName();
			File.WriteAllLines(file, prefs.Select(p => (p.value is int ? "i" : p.value is float ? "f" : "s") + "\t" + p.key + "\t" +
				(p.value is float f ? f.ToString(System.Globalization.CultureInfo.InvariantCulture) : p.value.ToString())));
			var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
			foreach (var a in new[] { Path.Combine(AppContext.BaseDirectory, "Play.dll"), "--scene", scene.ToString(), "--prefs", file, "--seed", "7" })
				start.ArgumentList.Add(a);
			using var p = Process.Start(start);
			p.StandardInput.Write(input);
			p.StandardInput.Close();
			Output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			foreach (var line in File.ReadAllLines(file))
			{
				string[] kv = line.Split('\t', 3);
				if (kv.Length == 3) Prefs[kv[1]] = kv[2];
			}
			File.Delete(file);
		}

		public string Pref(string key) => Prefs.TryGetValue(key, out var v) ? v : null;

		/// <summary>The lines printed after the last line that contains `after` (the whole output when null).</summary>
		public bool Printed(string text, string after = null)
		{
			string o = Output;
			if (after != null) { int i = o.LastIndexOf(after, StringComparison.Ordinal); if (i < 0) return false; o = o.Substring(i); }
			return o.Contains(text);
		}
	}
}
