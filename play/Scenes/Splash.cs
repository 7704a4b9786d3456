// Scene 0: the splash. Its animation calls PlaySound and ShowButtons, which moves on to scene 1.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Splash
	{
		public static void Build()
		{
			Camera("Main Camera", "MainCamera");
			Sound();
			GameObject manager = Obj("SplashScreenManager");
			Add<SplashScreenManager>(manager, m => { m.logoCALSARIX = Obj("logo1", manager.transform); m.logoZENDETEC = Obj("logo2", manager.transform); });
			GameObject logo = Obj("Splash");
			Add<SplashAnimationEvents>(logo, e => e.eventSound = Clip("splash"));
			Add<Animator>(logo).Clip("", 3f, (0.5f, "PlaySound", null), (3f, "ShowButtons", null));
		}
	}
}
