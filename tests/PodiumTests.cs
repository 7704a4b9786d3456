/*
 * Drives the podium through a Game built from a start scene, an input script and seeded
 * preferences, then checks stored preferences and printed output. Covers a win, a loss, the medal
 * cap with the notice, play-next routing, and escape to the menu.
 */
using Xunit;

namespace Games.Tests
{
	public class PodiumTests
	{
		[Fact]
		public void AWinAddsAMedalAndGoldAndAnnouncesTheUnlock()
		{
			// The player's 10.5 beats the alien's 11.2, so the dash is a win: medals go from 2 to
			// 3 and money from 50 to 150.
			var g = new Game(11, "wait 1\nshow Billboard_Podium\ntap dummyBadge\nwait 1.5\n",
				("gameMode", "dash"), ("fWinTime", 10.5f), ("fAlienTime", 11.2f), ("dashMedals", 2), ("currentMoney", 50));
			Assert.Equal("3", g.Pref("dashMedals"));
			Assert.Equal("150", g.Pref("currentMoney"));
			Assert.True(g.Printed("Message: \"You've unlocked Hurdles!\""), g.Output);
			Assert.True(g.Printed("show Billboard_Podium: active"), g.Output);
			Assert.True(g.Printed("scene 4 4_Hurdle100m loaded"), g.Output);
			// After the unlock message, the dummyBadge tap moves on to the hurdles, and gameMode
			// is rewritten to match.
			Assert.Equal("hurdle", g.Pref("gameMode"));
		}

		[Fact]
		public void PlayNextIntoArcheryStartsAtRoundOne()
		{
			// With dash, hurdle, swim and javelin medals already held, playing next leads to
			// archery.
			var g = new Game(11, "wait 1\ntap dummyBadge\nwait 1.5\n",
				("gameMode", "dash"), ("fWinTime", 10.5f), ("fAlienTime", 11.2f), ("dashMedals", 3), ("hurdleMedals", 4), ("swimMedals", 4),
				("javelinMedals", 3), ("iGameRound", 2), ("iRound1Score", 26));
			Assert.True(g.Printed("scene 7 7_Archery loaded"), g.Output);
			// The leftover round-one score of 26 must not be shown, so archery starts over.
			Assert.False(g.Printed("Round1: \"26\""), g.Output);
			Assert.Null(g.Pref("fromMenu"));
		}

		[Fact]
		public void ALossChangesNeitherMedalsNorGold()
		{
			// A 40.5 throw against the alien's 55 is a loss.
			var g = new Game(11, "wait 1\nshow Billboard_Podium\nshow Animator\nshow AnimatorAlien\n",
				("gameMode", "javelin"), ("round1Score", 40.5f), ("alienRound2Score", 55f), ("javelinMedals", 1), ("currentMoney", 50));
			Assert.True(g.Printed("show Animator: active at (0.0, 0.0, 0.0) audio - triggers AnimLose\n"), g.Output);
			Assert.True(g.Printed("show AnimatorAlien: active at (0.0, 0.0, 0.0) triggers AnimWin,AnimWinCheer\n"), g.Output);
			Assert.DoesNotContain("error", g.Output);
			Assert.Equal("1", g.Pref("javelinMedals"));
			Assert.Equal("50", g.Pref("currentMoney"));
			Assert.True(g.Printed("show Billboard_Podium: inactive"), g.Output);
		}

		[Fact]
		public void MedalsStopAtFourAndTheNoticeShowsOnce()
		{
			// A 120 lift beats 100, so gold is paid, but weightlifting is already at 4 medals and
			// the swimming notice has been seen.
			var g = new Game(11, "wait 1\nshow Billboard_Podium\n",
				("gameMode", "weightLifting"), ("wl_round2Score", 120), ("wl_alienRound1Score", 100), ("weightLiftingMedals", 4),
				("hurdleMedals", 3), ("showSwimmingOnce", 1), ("currentMoney", 50));
			Assert.Equal("150", g.Pref("currentMoney"));
			Assert.Equal("4", g.Pref("weightLiftingMedals"));
			Assert.True(g.Printed("show Billboard_Podium: inactive"), g.Output);
		}

		[Fact]
		public void EscapeGoesBackToTheMenu()
		{
			var g = new Game(11, "wait 0.5\nkey Escape\nwait 0.5\n", ("gameMode", "dash"));
			Assert.True(g.Printed("scene 2 2_MainMenu loaded"), g.Output);
		}
	}
}
