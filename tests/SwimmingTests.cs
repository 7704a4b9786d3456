using System.Globalization;
using System.Linq;
using Xunit;

namespace Games.Tests
{
	public class SwimmingTests
	{
		const string Countdown = "wait 0.5\ntap StartButton\nwait 4\n";

		[Fact]
		public void SwimDivesStrokesAndGoesToThePodium()
		{
			// Against the hard alien, which finishes first on its own.
			var g = new Game(5, Countdown + "wait 1.5\ntap DiveButton\nwait 1.1\nshow Alien\n6*tap BashButton; wait 0.1\nwait 0.5\npress PowerButton\n" +
				"16*slide PowerButton2; wait 0.5; slide PowerButton; wait 0.5\nrelease; wait 8\n", ("gameMode", "swimming"), ("swimMedals", 2));
			Assert.True(g.Printed("scene 11 11_Podium loaded"), g.Output);
			Assert.DoesNotContain("error", g.Output);
			// The alien jumps once: it has left the dive start, not been snapped back to it.
			Assert.DoesNotContain("(8.0, -12.0", g.Output.Split('\n').First(l => l.Contains("show Alien")));
			string shown = g.Output.Split('\n').Last(l => l.Contains("TextTimer: ")).Split('"')[1];
			float win = float.Parse(g.Pref("fWinTime"), CultureInfo.InvariantCulture);
			Assert.Equal(shown, win.ToString("0.000", CultureInfo.InvariantCulture) + "s");
			Assert.Equal(g.Pref("fWinTime"), g.Pref("swimmingBest"));
			Assert.InRange(float.Parse(g.Pref("fAlienTime"), CultureInfo.InvariantCulture), 10f, win);
		}

		[Fact]
		public void DiveBeforeGoIsAFalseStartAndReloads()
		{
			var g = new Game(5, Countdown + "tap DiveButton\nwait 6\n", ("gameMode", "swimming"));
			Assert.Equal(2, g.Output.Split("scene 5 5_Swimming50m loaded").Length - 1);
			Assert.DoesNotContain("TextTimer", g.Output);
			Assert.Null(g.Pref("fWinTime"));
		}

		[Fact]
		public void TheVeryHardAlienRollsForItsSpeed()
		{
			// Without a roll it would always take the tier's slowest outlier.
			var g = new Game(5, "wait 0.1\n", ("gameMode", "swimming"), ("swimMedals", 3));
			Assert.True(g.Printed("Very Hard EXPECTED"), g.Output);
		}
	}
}
