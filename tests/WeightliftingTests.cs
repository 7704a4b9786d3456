using Xunit;

namespace Games.Tests
{
	public class WeightliftingTests
	{
		static readonly (string, object) mode = ("gameMode", "weightLifting"), menu = ("fromMenu", "true"), name = ("characterName", "DA");
		// Play, confirm the preset 50 kg, then the countdown and alternate taps until the power is full, and the lift.
		const string Lift = "tap PlayButton\ntap Confirm Weight Button\nwait 4.2\n12*tap PowerButton; tap PowerButton2; wait 0.05\nshow PowerBar\ntap LiftButton\n";

		[Fact]
		public void ABalancedLiftScoresItsWeight()
		{
			// With this seed the bar swings to the right ("kanan"): tilting left, then right, holds it.
			var g = new Game(8, Lift + "2*tilt -0.1; wait 1.5; tilt 0.1; wait 1.5\n", mode, menu, name);
			Assert.Equal("50", g.Pref("wl_round1Score"));
			// The power bar is full when the mashing passes.
			Assert.Contains("show PowerBar: inactive at (-6.0, 2.0", g.Output);
			Assert.Equal("50", g.Pref("wl_LastWeightLifted"));
			Assert.Equal("50", g.Pref("weightLiftingBest"));
			Assert.NotNull(g.Pref("wl_alienRound1Score"));
			Assert.True(g.Printed("PlayerScore1: \"50.00 KG\"", after: "show Scoreboard"), g.Output);
			Assert.DoesNotContain("LOSE", g.Output);
			Assert.DoesNotContain("error", g.Output);
		}

		[Fact]
		public void APauseInTheBalanceKeepsTheLift()
		{
			var g = new Game(8, Lift + "tilt -0.1; wait 1.5\ntap PauseButton\nwait 3\ntap CloseButton\ntilt 0.1; wait 1.5\ntilt -0.1; wait 1.5; tilt 0.1; wait 1.5\n", mode, menu, name);
			Assert.DoesNotContain("LOSE", g.Output);
			Assert.Equal("50", g.Pref("wl_round1Score"));
		}

		[Fact]
		public void AnUnbalancedLiftFails()
		{
			var g = new Game(8, Lift + "wait 2\n", mode, menu, name);
			Assert.Contains("LOSE", g.Output);
			Assert.Equal("0", g.Pref("wl_round1Score"));
			Assert.Null(g.Pref("wl_LastWeightLifted"));
			Assert.True(g.Printed("PlayerScore1: \"X\"", after: "LOSE"), g.Output);
		}

		[Fact]
		public void AWeightNotAboveTheLastLiftIsRefused()
		{
			var g = new Game(8, "wait 0.1\ntap Minus2\ntap Confirm Weight Button\nshow More Weight Sign\n2*tap Minus1\ntap Confirm Weight Button\nwait 1\nshow Confirm Weight Button\n",
				mode, name, ("wl_currentRound", 2), ("wl_LastWeightLifted", 130));
			Assert.True(g.Printed("Num3: \"1\"") && g.Printed("Num2: \"2\""), g.Output);
			Assert.Contains("show More Weight Sign: active", g.Output);
			Assert.True(g.Printed("Num1: \"9\"", after: "Num1: \"0\""), g.Output);
			Assert.Contains("show Confirm Weight Button: inactive", g.Output);
		}

		[Fact]
		public void ThreeAttemptsGoToThePodium()
		{
			// Each attempt fails for want of power; a tap goes on to the next. The menu's start clears the last lift.
			string attempt = "tap Confirm Weight Button\nwait 11\n";
			var g = new Game(8, "tap PlayButton\n" + attempt + "tap\nwait 1\n" + attempt + "tap\nwait 1\n" + attempt + "wait 7\n",
				mode, menu, name, ("wl_LastWeightLifted", 300));
			Assert.True(g.Printed("scene 11 11_Podium loaded", after: "ATTEMPT 3"), g.Output);
			Assert.True(g.Printed("PlayerScore3: \"X\"", after: "ATTEMPT 3"), g.Output);
			Assert.Equal("0", g.Pref("wl_round3Score"));
			Assert.Equal("4", g.Pref("wl_currentRound"));
			Assert.DoesNotContain("error", g.Output);
		}
	}
}
