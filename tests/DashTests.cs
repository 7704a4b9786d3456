/*
 * Plays the 100 m dash (scene 3) and the hurdles (scene 4) through Game, and checks the printed
 * lines and the saved prefs. Before cuts the output at the first line that holds a text, and keeps
 * all of it when the text is absent. Shown lists each show line of a name in print order, so index
 * 0 is that object's first show and index 1 its second.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Games.Tests
{
	public class DashTests
	{
		const string Countdown = "wait 0.5\ntap StartButton\nwait 5\n";

		static string Before(Game g, string text) { int i = g.Output.IndexOf(text); return i < 0 ? g.Output : g.Output.Substring(0, i); }
		static string[] Shown(Game g, string name) =>
			Regex.Matches(g.Output, $@"\] show {name}: (.*)").Select(m => m.Groups[1].Value).ToArray();

		[Fact]
		public void RaceEndsOnThePodiumWithTheTimes()
		{
			// The N* prefix repeats the alternating taps, here 150 pairs; with 3 dash medals the
			// output must name Very Hard.
			var g = new Game(3, Countdown + "150*tap PowerButton; tap PowerButton2\nwait 5\n", ("gameMode", "dash"), ("dashMedals", 3));
			Assert.True(g.Printed("scene 11 11_Podium loaded"), g.Output);
			Assert.DoesNotContain("error", Before(g, "scene 11"));
			Assert.Contains("Very Hard", g.Output);
			string time = g.Pref("fWinTime");
			// The last timer text before the podium, with its s and trailing zeros cut, must equal
			// the saved win time: 10.50s gives 10.5.
			Assert.Equal(time, Regex.Matches(Before(g, "scene 11"), "TextTimer: \"(.*)s\"").Last().Groups[1].Value.TrimEnd('0'));
			Assert.Equal(time, g.Pref("dashBest"));
			Assert.True(float.Parse(g.Pref("fAlienTime"), System.Globalization.CultureInfo.InvariantCulture) > 0);
		}

		[Fact]
		public void TapBeforeGoIsAFalseStartAndReloads()
		{
			// The power tap comes 3.5 s after Start, before the countdown's 5 s are up, so the
			// scene loads twice and no win time is saved.
			var g = new Game(3, "wait 0.5\ntap StartButton\nwait 3.5\ntap PowerButton\nwait 0.3\nshow Animator\nwait 0.5\nshow FalseStart\nwait 5\n", ("gameMode", "dash"));
			Assert.Equal(2, Regex.Matches(g.Output, "scene 3 3_Dash100m loaded").Count);
			Assert.Contains("AnimFalseStart", Shown(g, "Animator")[0]);
			// The false-start sign pops once and settles at its own size.
			Assert.DoesNotContain("scale", Shown(g, "FalseStart")[0]);
			Assert.DoesNotContain("error", g.Output);
			Assert.Null(g.Pref("fWinTime"));
		}

		[Fact]
		public void HurdleHitSlowsTheRunnerAndDropsTheHurdle()
		{
			string taps = Countdown + "10*tap PowerButton; tap PowerButton2\n";
			// In the hit run the runner meets hurdle 1 without jumping; the jump run taps
			// JumpButton at the same point, so the two runs can be compared.
			var hit = new Game(4, taps + "wait 1\nshow Character\nshow Hurdle1\nshow Animator\ntap PowerButton; tap PowerButton2\nwait 1.2\nshow Hurdle2\nshow Animator\n" +
				"show SoundManager\n18*tap PowerButton; tap PowerButton2\nwait 22\n", ("gameMode", "hurdle"));
			var jump = new Game(4, taps + "tap JumpButton\nwait 0.2\nshow Character\nwait 0.77\nshow Character\nshow Hurdle1\n", ("gameMode", "hurdle"));
			Assert.Contains("triggers AnimFall", Shown(hit, "Hurdle1")[0]);
			Assert.Contains("AnimHurdleHit", Shown(hit, "Animator")[0]);
			// The second hurdle hit shows the hit again: its animation and its sound.
			Assert.Contains("triggers AnimFall", Shown(hit, "Hurdle2")[0]);
			Assert.Contains("AnimHurdleHit x2", Shown(hit, "Animator")[1]);
			Assert.Contains("hitHurdle playing", Shown(hit, "SoundManager")[0]);
			Assert.DoesNotContain("triggers", Shown(jump, "Hurdle1")[0]);
			// X reads the first number (axis 1) or the second (axis 2) of the first bracketed pair
			// in a show line.
			float X(string shown, int axis) => float.Parse(Regex.Match(shown, @"\(([-\d.]+), ([-\d.]+)").Groups[axis].Value, System.Globalization.CultureInfo.InvariantCulture);
			Assert.True(X(Shown(jump, "Character")[0], 2) > 2);
			// The jumper, 0.97 s after the jump, is more than 20 ahead of where the hit runner
			// stood 1 s after its taps.
			Assert.True(X(Shown(jump, "Character")[1], 1) > X(Shown(hit, "Character")[0], 1) + 20);
			Assert.True(hit.Printed("scene 11 11_Podium loaded"), hit.Output);
			Assert.Equal(hit.Pref("fWinTime"), hit.Pref("hurdleBest"));
		}

		[Fact]
		public void AFingerLiftedOffTheJumpButtonLetsTheNextTapJump()
		{
			// The finger slides off onto TextTimer before it lifts, and the later tap still gives
			// a second jump.
			var g = new Game(4, Countdown + "10*tap PowerButton; tap PowerButton2\npress JumpButton\nslide TextTimer\nrelease\nwait 1.5\ntap JumpButton\nwait 0.2\nshow Animator\n", ("gameMode", "hurdle"));
			Assert.Contains("AnimHurdleJump x2", Shown(g, "Animator")[0]);
		}

		[Fact]
		public void PauseMenuPausesTogglesSoundRetriesAndGoesToTheMenu()
		{
			var g = new Game(3, Countdown + "wait 1\ntap PauseButton\nshow TextTimer\nshow PauseWindow\nwait 1\nshow TextTimer\n" +
				"tap SoundButton\ntap TutorialButton\nshow TutorialWindow\ntap CloseTutorialButton\ntap CloseButton\nwait 0.5\n" +
				"key Escape\nshow PauseWindow\ntap RetryButton\nwait 1.5\nkey Escape\ntap MenuButton\nwait 1.5\n", ("gameMode", "dash"));
			string[] timer = Shown(g, "TextTimer");
			// Two timer readings taken 1 s apart while paused must match.
			Assert.Equal(timer[0], timer[1]);
			Assert.True(g.Printed("TextTimer", after: "show TutorialWindow"), g.Output);
			Assert.All(Shown(g, "PauseWindow"), s => Assert.StartsWith("active", s));
			Assert.StartsWith("active", Shown(g, "TutorialWindow")[0]);
			Assert.True(g.Printed("SoundButton: sprite 3. Mute"));
			Assert.Equal(2, Regex.Matches(g.Output, "scene 3 3_Dash100m loaded").Count);
			Assert.True(g.Printed("scene 2 2_MainMenu loaded", after: "scene 3 3_Dash100m loaded"), g.Output);
		}
	}
}
