// The start: hosts the scenes as Unity would, runs frames of 1/60 s and feeds the player's input
// from standard input, one command a line (see README.md).
using System;
using System.Globalization;
using UnityEngine;

namespace Play
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			int scene = 0;
			string prefs = Environment.GetEnvironmentVariable("GAMES_PREFS") ?? "playerprefs.txt";
			for (int i = 0; i < args.Length - 1; i++)
			{
				if (args[i] == "--scene") scene = int.Parse(args[++i]);
				else if (args[i] == "--prefs") prefs = args[++i];
				else if (args[i] == "--seed") UnityEngine.Random.InitState(int.Parse(args[++i]));
			}
			PlayerPrefs.Path = prefs;
			var player = new Player(Console.Out);
			Scenes.Register();
			player.Start(scene);
			string line;
			while (!Engine.quit && (line = Console.ReadLine()) != null)
				player.Run(line);
			PlayerPrefs.Save();
			return 0;
		}
	}
}
