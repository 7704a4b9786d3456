/*
 * Plays the javelin (scene 6) through Game, and checks the round texts and the currentRound,
 * roundNScore, alienRoundNScore and javelinBest prefs. Metres formats a saved pref the way the
 * game shows it, so "52.3" becomes "52.30 M".
 */
using System.Globalization;
using Xunit;

namespace Games.Tests
{
	public class JavelinTests
	{
		// Alternate taps for about 4.3 s from GO bring the runner into the throwing zone; the tap on
		// ThrowButton 0.4 s later comes at about 42 degrees.
		const string RunUp = "16*tap PowerButton; wait 0.1; tap PowerButton2; wait 0.1\n";
		const string Throw = RunUp + "wait 0.4\ntap ThrowButton\nwait 9\n";

		static string Metres(string pref) => string.Format(CultureInfo.InvariantCulture, "{0:0.00} M", float.Parse(pref, CultureInfo.InvariantCulture));

		[Fact]
		public void ARoundFromTheMenuIsThrownMeasuredAndSaved()
		{
			// The menu flag restarts play at round 1 and deletes the stale round 2 and alien round
			// 3 scores.
			var g = new Game(6, "wait 0.5\ntap StartButton\nwait 2.3\n" + Throw + "tap\nwait 1.5\n",
				("gameMode", "javelin"), ("fromMenu", "true"), ("characterName", "DA"), ("currentRound", 4), ("round2Score", 40f), ("alienRound3Score", 60f));
			Assert.DoesNotContain("error", g.Output);
			Assert.True(g.Printed("RoundText: \"Round 1\""), g.Output);
			Assert.Null(g.Pref("round2Score"));
			Assert.Null(g.Pref("alienRound3Score"));
			Assert.True(float.Parse(g.Pref("round1Score"), CultureInfo.InvariantCulture) > 50, g.Pref("round1Score"));
			Assert.Equal(g.Pref("round1Score"), g.Pref("javelinBest"));
			string player = Metres(g.Pref("round1Score")), alien = Metres(g.Pref("alienRound1Score"));
			Assert.True(g.Printed($"DistanceText: \"{player}\""), g.Output);
			// After the reload the score table shows round 1, and the round text moves on to Round
			// 2.
			Assert.True(g.Printed($"PlayerScore1: \"{player}\"", after: "scene 6 6_Javelin loaded"), g.Output);
			Assert.True(g.Printed($"AlienScore1: \"{alien}\"", after: "scene 6 6_Javelin loaded"), g.Output);
			Assert.True(g.Printed("RoundText: \"Round 2\"", after: "scene 6 6_Javelin loaded"), g.Output);
			Assert.Equal("2", g.Pref("currentRound"));
		}

		[Fact]
		public void RunningOverTheFaultLineScoresX()
		{
			// There is no throw tap here, so the runner crosses the fault line.
			var g = new Game(6, "wait 2.3\n" + RunUp + "wait 3\nshow Animator\ntap\nwait 1.5\n",
				("gameMode", "javelin"), ("characterName", "DA"), ("currentRound", 2), ("round1Score", 50f));
			Assert.DoesNotContain("error", g.Output);
			Assert.Equal("0", g.Pref("round2Score"));
			// The best comes out as the saved round 1 score of 50, not the foul's 0.
			Assert.Equal("50", g.Pref("javelinBest"));
			Assert.True(g.Printed("PlayerScore2: \"X\"", after: "scene 6 6_Javelin loaded"), g.Output);
			// The step-over is sent once, not on every frame the fault line is seen.
			Assert.True(g.Printed("AnimJavelinStepOver") && !g.Printed("AnimJavelinStepOver x"), g.Output);
			Assert.True(g.Printed("RoundText: \"Round 3\"", after: "scene 6 6_Javelin loaded"), g.Output);
		}

		[Fact]
		public void RoundThreeGoesToThePodium()
		{
			// Round 3 ends on the podium, with the counter past the last round at 4.
			var g = new Game(6, "wait 2.3\n" + Throw + "wait 3\n",
				("gameMode", "javelin"), ("characterName", "DA"), ("currentRound", 3));
			Assert.DoesNotContain("error", g.Output);
			Assert.True(float.Parse(g.Pref("round3Score"), CultureInfo.InvariantCulture) > 0);
			Assert.NotNull(g.Pref("alienRound3Score"));
			Assert.Equal("4", g.Pref("currentRound"));
			Assert.True(g.Printed("scene 11 11_Podium loaded"), g.Output);
		}
	}
}
