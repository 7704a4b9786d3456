// The scenes by build index, as the scripts load them; each builder creates what that scene's
// scripts look up.
using UnityEngine;

namespace Play
{
	public static class Scenes
	{
		public static void Register()
		{
			Engine.RegisterScene(0, "0_Splash", Splash.Build);
			Engine.RegisterScene(1, "1_Cutscene", Cutscene.Build);
			Engine.RegisterScene(2, "2_MainMenu", MainMenu.Build);
			Engine.RegisterScene(3, "3_Dash100m", Dash.Build);
			Engine.RegisterScene(4, "4_Hurdle100m", Dash.BuildHurdle);
			Engine.RegisterScene(5, "5_Swimming50m", Swimming.Build);
			Engine.RegisterScene(6, "6_Javelin", Javelin.Build);
			Engine.RegisterScene(7, "7_Archery", Archery.Build);
			Engine.RegisterScene(8, "8_Weightlifting", Weightlifting.Build);
			Engine.RegisterScene(9, "9_HammerThrow", HammerThrow.Build);
			Engine.RegisterScene(10, "10_LongJump", LongJump.Build);
			Engine.RegisterScene(11, "11_Podium", Podium.Build);
		}
	}
}
