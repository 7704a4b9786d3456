/*
 * Plays the archery scene (scene 7) through Game with scripted input, and checks the text-mesh
 * values it printed and the prefs it saved. The input constants are joined in play order: Ready
 * from the menu, then one shot string and one Next for each arrow.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Games.Tests
{
	public class ArcheryTests
	{
		// From the menu: Ready, the countdown, then an arrow drawn, aimed up by a drag (or to the side), released.
		const string Ready = "tap Ready\nwait 3.2\n";
		const string Aimed = "tap TapToStart; wait 1.7; press TouchMove; drag 0 12 0.5; release; wait 2.5\n";
		const string Held = "tap TapToStart; wait 1.7; press TouchMove; wait 0.2; release; wait 2.5\n";
		const string Next = "tap TapToContinue; wait 1.2\n";
		/// <summary>
		/// The flag goes in as the string "true", because Game marks only int and float values as
		/// number prefs.
		/// </summary>
		static readonly (string, object) Archery = ("gameMode", "archery"), FromMenu = ("fromMenu", "true");

		/// <summary>The text last shown by the named text mesh.</summary>
		static string Last(Game g, string name) => Regex.Matches(g.Output, $@"\] {name}: ""(.*)""").Last().Groups[1].Value;
		static int Score(Game g, string name) => int.Parse(Last(g, name));

		[Fact]
		public void AnArrowScoresItsRingAndAMissScoresZero()
		{
			// The second arrow is dragged 120 to the side, so it misses and the round score equals
			// the first arrow's score.
			var g = new Game(7, Ready + Aimed + Next + "tap TapToStart; wait 1.7; press TouchMove; drag 120 0 0.5; release; wait 3.5\n", Archery, FromMenu);
			Assert.Matches(@"WindMph: ""-?\d\.\d""", g.Output);
			Assert.InRange(Score(g, "Score1"), 1, 10);
			Assert.Equal("0", Last(g, "Score2"));
			Assert.Equal(Score(g, "Score1"), Score(g, "RoundScore"));
			Assert.DoesNotContain("error", g.Output);
		}

		[Fact]
		public void TheArrowScorePopsUpToFullSizeBeforeItFloatsAway()
		{
			var g = new Game(7, Ready + "tap TapToStart; wait 1.7; press TouchMove; drag 0 12 0.5; release; wait 2.2; show ArrowScore\n", Archery, FromMenu);
			// With the fixed seed and this upward drag the arrow scores 8, and 2.2 s after release
			// the pop-up stands at twice its size.
			Assert.Contains("show ArrowScore: active at (0.0, 0.0, 0.0) text \"8\" scale (2.0, 2.0, 2.0)", g.Output);
		}

		[Fact]
		public void SpaceKeepsTheSavedGame()
		{
			var g = new Game(7, Ready + "key Space\nwait 0.1\n", Archery, FromMenu, ("characterName", "DA"), ("totalMedals", 2));
			Assert.Equal("DA", g.Pref("characterName"));
			Assert.Equal("2", g.Pref("totalMedals"));
		}

		[Fact]
		public void ThreeArrowsMakeARoundAndTheSceneReloadsForTheNext()
		{
			var g = new Game(7, Ready + Aimed + Next + Held + Next + Held + "tap TapToContinue; wait 0.5\n", Archery, FromMenu);
			int total = Score(g, "Score1") + Score(g, "Score2") + Score(g, "Score3");
			Assert.Equal(total, Score(g, "Round1"));
			Assert.Equal(total.ToString(), g.Pref("iRound1Score"));
			Assert.Equal(Last(g, "Round1Alien"), g.Pref("iRound1ScoreAlien"));
			Assert.Equal("1", g.Pref("iGameRound"));
			Assert.True(g.Printed("Round Complete, Tap to start a new round"));
			// Printed looks only after the last Round Complete line, so the reload must follow the
			// final message.
			Assert.True(g.Printed("scene 7 7_Archery loaded", after: "Round Complete"));
		}

		[Fact]
		public void AfterTheThirdRoundTheFinalScoresAreSavedAndThePodiumLoads()
		{
			var g = new Game(7, "wait 3.2\n" + Aimed + Next + Held + Next + Held + "tap TapToContinue; wait 1.5\n", Archery,
				("iGameRound", 2), ("iRound1Score", 20), ("iRound2Score", 25), ("iRound1ScoreAlien", 10), ("iRound2ScoreAlien", 12));
			// The given earlier rounds sum to 45 for the player and 22 for the alien, so the
			// finals add round 3 to these sums.
			int final = 45 + Score(g, "Round3");
			Assert.Equal(final, Score(g, "FinalScore"));
			Assert.Equal(final.ToString(), g.Pref("iFinalScorePlayer"));
			Assert.Equal((22 + int.Parse(g.Pref("iRound3ScoreAlien"))).ToString(), g.Pref("iFinalScoreAlien"));
			Assert.Equal(final.ToString(), g.Pref("archeryBest"));
			Assert.True(g.Printed("scene 11 11_Podium loaded", after: "All Round Complete, Tap to End the Game"));
		}

		[Fact]
		public void TheTimerFiresTheArrowWhenThePlayerDoesNot()
		{
			var g = new Game(7, Ready + "tap TapToStart\nwait 24\n", Archery, FromMenu);
			Assert.True(g.Printed("BowTimer: \"1\""));
			// Without a release the timer counts down and shoots, and an unaimed arrow may score
			// 0.
			Assert.InRange(Score(g, "Score1"), 0, 10);
			Assert.True(g.Printed("Score1:", after: "BowTimer: \"1\""));
		}
	}
}
