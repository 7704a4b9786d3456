// Scene 2: the main menu.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class MainMenu
	{
		public static void Build()
		{
			Camera("Main Camera", "MainCamera");
		}
	}
}
