/*
 * Plays hammer throw (scene 9) through Game, and checks the printed round scores, signs and
 * animations and the ht_ prefs. Play starts every run from the menu as DA and adds the test's own
 * prefs after these. F reads a pref as an invariant-culture float.
 */
using System.Globalization;
using System.Linq;
using Xunit;

namespace Games.Tests
{
	public class HammerThrowTests
	{
		// Round 1 from the menu waits for Start; later rounds count down by themselves.
		const string Start = "wait 0.5\ntap StartButton\n";
		const string Spin = "wait 2.5\n{0}*tap GO_PowerButton_1; tap GO_PowerButton_2; tap GO_PowerButton_3; tap GO_PowerButton_4\n";
		// 40 taps, then the angle at 42 degrees and the aim at 2.5 (the same moments with 24 taps: Weak).
		static readonly string Strong = string.Format(Spin, 10) + "wait 0.65\ntap GO_OkayButton\nwait 0.6\n";
		static readonly string Weak = string.Format(Spin, 6) + "wait 1.183\ntap GO_OkayButton\nwait 0.6\n";

		static Game Play(string input, params (string, object)[] prefs) =>
			new Game(9, input, new (string, object)[] { ("gameMode", "hammerThrow"), ("fromMenu", "true"), ("characterName", "DA") }.Concat(prefs).ToArray());

		static float F(Game g, string key) => float.Parse(g.Pref(key), CultureInfo.InvariantCulture);

		[Fact]
		public void ARoundScoresTheDistanceAndATapReloads()
		{
			// A bare tap after the 5.5 s flight leaves the result screen, and the scene reloads
			// with the round counter at 2.
			var g = Play(Start + Strong + "tap ThrowButton\nwait 5.5\ntap\nwait 1\n");
			float score = F(g, "ht_round1Score");
			Assert.True(score > 50, g.Output);
			Assert.True(g.Printed($"PlayerRound1: \"{score:0.00} M\""), g.Output);
			Assert.True(g.Printed($"AlienRound1: \"{F(g, "ht_alienRound1Score"):0.00} M\""), g.Output);
			Assert.Equal(score, F(g, "hammerThrowBest"));
			Assert.Equal("2", g.Pref("ht_currentRound"));
			// The last load of scene 9 comes after the first round 1 score line, so it is the
			// reload that follows scoring.
			Assert.True(g.Output.LastIndexOf("scene 9 9_HammerThrow loaded") > g.Output.IndexOf("PlayerRound1: "), g.Output);
			Assert.DoesNotContain("error", g.Output);
		}

		[Fact]
		public void TheReadyAndGoSignsPopOnceAndSettle()
		{
			var g = Play(Start + "wait 1.2\nshow Ready\nwait 1.3\nshow Go\n");
			Assert.False(g.Printed("scale (1.0, 1.0, 1.0)", after: "show Ready"), g.Output);
			// The Go sign is parked at y −5000 at half size; its sprite name is empty, which
			// leaves two spaces after sprite.
			Assert.True(g.Printed("show Go: active at (0.0, -5000.0, 0.0) sprite  scale (0.5, 0.5, 0.5)"), g.Output);
		}

		[Fact]
		public void RunningOverTheFaultLineIsAFoulOfThatRoundOnly()
		{
			// Round 3, after a foul in round 1 and a throw in round 2.
			var g = new Game(9, Strong + "wait 2\nshow Animator\n", ("gameMode", "hammerThrow"), ("characterName", "DA"),
				("ht_currentRound", 3), ("ht_round1Score", 0f), ("ht_round2Score", 37.74f));
			Assert.DoesNotContain("Phi selected", g.Output);
			Assert.True(g.Printed("PlayerRound3: \"X\""), g.Output);
			Assert.Equal("0", g.Pref("ht_round3Score"));
			// A saved round score of 0 reads as X, not 0.00 M.
			Assert.True(g.Printed("PlayerRound1: \"X\"") && !g.Printed("PlayerRound1: \"0.00 M\""), g.Output);
			Assert.True(g.Printed("PlayerRound2: \"37.74 M\"") && !g.Printed("PlayerRound2: \"X\""), g.Output);
			// A repeated animation prints with an x count, so no x means the animation was sent
			// once.
			Assert.True(g.Printed("AnimHammerFault") && !g.Printed("AnimHammerFault x"), g.Output);
		}

		[Fact]
		public void AThrowShortOfTheZeroMetreLineIsAFoul()
		{
			// 24 taps and the angle at 88 degrees: the landing spot falls short of the line.
			var g = Play(Start + string.Format(Spin, 6) + "wait 1.57\ntap GO_OkayButton\nwait 0.6\ntap ThrowButton\nwait 0.2\n");
			Assert.True(g.Printed("PlayerRound1: \"X\"", after: "Phi selected"), g.Output);
			// This foul prints no SCORE = FOUL, which is the message of the sector foul in the
			// next test.
			Assert.DoesNotContain("SCORE = FOUL", g.Output);
			Assert.Equal("0", g.Pref("ht_round1Score"));
		}

		[Fact]
		public void AThrowIntoTheNoScoreZoneIsAFoul()
		{
			// Aimed at 15 degrees: the hammer flies out of the sector.
			var g = Play(Start + Strong + "wait 0.25\ntap ThrowButton\nwait 3.5\n");
			Assert.True(g.Printed("Selected = 15"), g.Output);
			Assert.True(g.Printed("PlayerRound1: \"X\"", after: "SCORE = FOUL"), g.Output);
			Assert.Equal("0", g.Pref("ht_round1Score"));
			// The foul also leaves a best of 0 when no best was saved.
			Assert.Equal("0", g.Pref("hammerThrowBest"));
		}

		[Fact]
		public void FromTheMenuThreeRoundsEndOnThePodium()
		{
			string round = "tap ThrowButton\nwait 5.5\ntap\nwait 1\n";
			// Strong, weak and strong throws fill three rounds; the stale round 3 and its 99 are
			// dropped because the run starts from the menu.
			var g = Play(Start + Strong + round + Weak + round + Strong + "tap ThrowButton\nwait 13\n",
				("ht_currentRound", 3), ("ht_round3Score", 99f));
			Assert.True(g.Printed("FROM MENU"), g.Output);
			Assert.DoesNotContain("99.00 M", g.Output);
			Assert.True(g.Printed("scene 11 11_Podium loaded", after: "PlayerRound3"), g.Output);
			Assert.Equal("4", g.Pref("ht_currentRound"));
			float r1 = F(g, "ht_round1Score"), r2 = F(g, "ht_round2Score"), r3 = F(g, "ht_round3Score");
			Assert.True(r1 > r2 && r2 > 0 && r3 > 0, g.Output);
			// r1 beats r2, so the best is the larger of rounds 1 and 3.
			Assert.Equal(System.Math.Max(r1, r3), F(g, "hammerThrowBest"));
			Assert.NotNull(g.Pref("ht_alienRound3Score"));
		}

		[Fact]
		public void PlayNextFromThePodiumStartsAtRoundOne()
		{
			// A dash win brings the medals to 23, hammer throw's threshold; an old match is on record.
			var g = new Game(11, "wait 1\ntap dummyBadge\nwait 1\n", ("gameMode", "dash"), ("fWinTime", 10.5f), ("fAlienTime", 11.2f),
				("dashMedals", 3), ("hurdleMedals", 4), ("swimMedals", 4), ("javelinMedals", 4), ("archeryMedals", 4), ("weightLiftingMedals", 3),
				("ht_currentRound", 4), ("ht_round2Score", 55f));
			Assert.True(g.Printed("FROM MENU", after: "scene 9 9_HammerThrow loaded"), g.Output);
			Assert.Equal("1", g.Pref("ht_currentRound"));
			Assert.Null(g.Pref("ht_round2Score"));
		}
	}
}
