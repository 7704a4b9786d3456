/*
 * Plays the long jump (scene 10) through Game, and checks the lj_ prefs and the printed round
 * results. Loads counts how often a line appears by splitting the output on it: two loads give
 * three pieces, so the count is 2.
 */
using System.Globalization;
using Xunit;

namespace Games.Tests
{
	public class LongJumpTests
	{
		// Alternate taps until the slow-motion line hides the power buttons.
		const string RunUp = "38*tap PowerButton; tap PowerButton2\n";
		static float F(Game g, string key) => float.Parse(g.Pref(key), CultureInfo.InvariantCulture);
		static int Loads(Game g, string scene) => g.Output.Split(scene).Length - 1;

		[Fact]
		public void AJumpFromTheMenuScoresRoundOneAndATapReloads()
		{
			// The menu flag resets round 3 to round 1 and drops the saved round 2. The tap after
			// the jump reloads the scene, which gives two loads.
			var g = new Game(10, "wait 0.5\ntap Start\nwait 2.5\n" + RunUp + "wait 0.8\ntap ThrowButton\nwait 3\ntap\nwait 1.5\n",
				("gameMode", "longJump"), ("fromMenu", "true"), ("lj_currentRound", 3), ("lj_round2Score", 4f));
			float d = F(g, "lj_round1Score");
			Assert.True(d > 5, g.Output);
			Assert.True(g.Printed($"PlayerRound1: \"{d:0.00} M\"") && g.Printed($"AlienRound1: \"{F(g, "lj_alienRound1Score"):0.00} M\""), g.Output);
			Assert.Equal(d, F(g, "longJumpBest"));
			Assert.Null(g.Pref("lj_round2Score"));
			Assert.Equal("2", g.Pref("lj_currentRound"));
			Assert.Equal(2, Loads(g, "scene 10 10_LongJump loaded"));
			Assert.DoesNotContain("error", g.Output);
		}

		[Fact]
		public void RunningOverTheFaultLineIsAFoul()
		{
			// There is no ThrowButton tap, so the runner crosses the line; round 2 scores 0 and
			// the counter moves to 3.
			var g = new Game(10, "wait 2.5\n" + RunUp + "wait 2\nshow Fault\n", ("gameMode", "longJump"), ("lj_currentRound", 2));
			Assert.Equal("0", g.Pref("lj_round2Score"));
			// The foul sign pops once and has settled at its own size.
			Assert.True(g.Printed("show Fault: active") && !g.Printed("scale", after: "show Fault"), g.Output);
			Assert.True(g.Printed("PlayerRound2: \"X\""), g.Output);
			Assert.Equal("3", g.Pref("lj_currentRound"));
		}

		[Fact]
		public void AFoulInRoundThreeMarksThatRoundOnlyAndThePodiumLoads()
		{
			var g = new Game(10, "wait 2.5\n" + RunUp + "wait 2\nshow Animator\nwait 2\n", ("gameMode", "longJump"), ("lj_currentRound", 3),
				("lj_round1Score", 5f), ("lj_round2Score", 0f));
			Assert.True(g.Printed("scene 11 11_Podium loaded"), g.Output);
			Assert.Equal("0", g.Pref("lj_round3Score"));
			// Round 1's score of 5 stays, and the given round 2 score of 0 shows as X.
			Assert.Equal("5", g.Pref("lj_round1Score"));
			Assert.True(g.Printed("PlayerRound3: \"X\"") && !g.Printed("PlayerRound1: \"X\""), g.Output);
			Assert.True(g.Printed("PlayerRound2: \"X\"") && !g.Printed("PlayerRound2: \"0.00 M\""), g.Output);
			Assert.True(g.Printed("AnimLongStepOver") && !g.Printed("AnimLongStepOver x"), g.Output);
			Assert.Equal("4", g.Pref("lj_currentRound"));
		}
	}
}
