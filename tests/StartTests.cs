/*
 * Checks that one script starting from scene 0 passes through the splash, the cutscene and the
 * main menu, in that order, without errors.
 */
using Xunit;

namespace Games.Tests
{
	public class StartTests
	{
		[Fact]
		public void SplashAndCutsceneReachTheMenu()
		{
			var g = new Game(0, "wait 5\n8*tap; wait 1\n");
			int splash = g.Output.IndexOf("scene 0 0_Splash loaded"), cut = g.Output.IndexOf("scene 1 1_Cutscene loaded"), menu = g.Output.IndexOf("scene 2 2_MainMenu loaded");
			Assert.True(splash >= 0 && cut > splash && menu > cut, g.Output);
			Assert.DoesNotContain("error", g.Output);
		}
	}
}
