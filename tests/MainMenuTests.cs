/*
 * Drives the main menu (scene 2) through Game: page slides, character and hat choice, the hat
 * shop, settings, the quit prompt and locked events. The menu's x position tells the page: near 0,
 * −20 and −40 for the first three. Each check looks only after the previous one, so the order of
 * the pages is tested too.
 */
using Xunit;

namespace Games.Tests
{
	public class MainMenuTests
	{
		[Fact]
		public void PlayNextAndBackSlideTheMenuToThePages()
		{
			// Play, Next, Back and Back move the menu to −20, −40, −20 and 0; each position is
			// read 1 s after its tap and is within 0.1 of its place.
			var g = new Game(2, "tap PlayButton\nwait 1\nshow Menu\ntap NextButton\nwait 1\nshow Menu\ntap BackButton\nwait 1\nshow Menu\ntap BackButton\nwait 1\nshow Menu\nshow PlayButton\n");
			Assert.True(g.Printed("show Menu: active at (-19.9"), g.Output);
			Assert.True(g.Printed("show Menu: active at (-39.9", after: "-19.9"), g.Output);
			Assert.True(g.Printed("show Menu: active at (-20.1", after: "-39.9"), g.Output);
			Assert.True(g.Printed("show Menu: active at (-0.1", after: "-20.1"), g.Output);
			Assert.True(g.Printed("show PlayButton: active"), g.Output);
			// With no hat chosen, the saved hat is −1.
			Assert.Equal("-1", g.Pref("wearingHat"));
			Assert.DoesNotContain("error", g.Output);
		}

		[Fact]
		public void CharacterAndHatAreChosenAndALockedHatAsksFirst()
		{
			// DO is picked and hat 1 is locked, so Next brings up the prompt. No closes it, and
			// stepping back to hat 0 hides the buy button before Next saves hat 0.
			var g = new Game(2, "tap PlayButton\ntap PrevCharButton\nwait 0.1\nshow MODEL_DA\nshow MODEL_DO\n2*tap NextHatButton\nshow DO_Hat1\n" +
				"tap NextButton; wait 0.1\nshow HatPromptBG\ntap NoButton; wait 0.5\nshow HatPromptBG\nshow BuyNowButton\n" +
				"tap PrevHatButton\nshow BuyNowButton\ntap NextButton\n");
			Assert.True(g.Printed("show MODEL_DA: inactive") && g.Printed("show MODEL_DO: active") && g.Printed("show DO_Hat1: active"), g.Output);
			Assert.True(g.Printed("HatPromptText: \"Uh-oh."), g.Output);
			Assert.True(g.Printed("show HatPromptBG: inactive", after: "show HatPromptBG: active"), g.Output);
			Assert.True(g.Printed("show BuyNowButton: inactive", after: "show BuyNowButton: active"), g.Output);
			Assert.Equal("DO", g.Pref("characterName"));
			Assert.Equal("0", g.Pref("wearingHat"));
		}

		/// <summary>
		/// Picks hat 1, says Yes to the prompt and buys the hat in the shop at 100 G.
		/// </summary>
		const string BuyHatOne = "tap PlayButton\n2*tap NextHatButton\ntap NextButton; wait 0.1\ntap YesButton; wait 0.1\nshow PriceText\n" +
			"tap ShopBuyButton\nwait 0.1\nshow SoundManager\nwait 1\ntap Shop Close Button; wait 0.1\nshow shopBG\ntap NextButton\n";

		[Fact]
		public void EnoughGoldBuysTheHat()
		{
			// 150 − 100 leaves 50, and the hat is unlocked and worn.
			var g = new Game(2, BuyHatOne, ("currentMoney", 150));
			Assert.True(g.Printed("text \"Buy for 100 G\""), g.Output);
			Assert.True(g.Printed("gold: \"50 G\"") && g.Printed("MinusMoney: \"100\""), g.Output);
			Assert.True(g.Printed("show shopBG: inactive"), g.Output);
			Assert.Equal("50", g.Pref("currentMoney"));
			Assert.Equal("false", g.Pref("hat1Locked"));
			Assert.Equal("1", g.Pref("wearingHat"));
		}

		[Fact]
		public void TooLittleGoldIsRefused()
		{
			// 50 is short of 100: the no-money sound plays, the gold stays and no hat is saved.
			var g = new Game(2, BuyHatOne, ("currentMoney", 50));
			Assert.True(g.Printed("noMoney playing"), g.Output);
			Assert.False(g.Printed("gold: \"-50 G\""), g.Output);
			Assert.Equal("50", g.Pref("currentMoney"));
			Assert.Equal("true", g.Pref("hat1Locked"));
			Assert.Null(g.Pref("wearingHat"));
		}

		[Fact]
		public void SettingsToggleSoundAndMusicOpenLinksAndShowCredits()
		{
			var g = new Game(2, "tap SettingsButton\ntap SoundButton\ntap MusicButton\nshow SoundManager\ntap FacebookButton\nwait 1.2\n" +
				"tap MoreGamesButton\nwait 1.2\ntap YouTubeSettingsButton\nwait 1.2\ntap CreditsButton\nwait 0.5\ntap CreditsScreen\nshow CreditsScreen\n" +
				"wait 3\ntap CreditsScreen\nshow CreditsScreen\ntap SettingsCloseButton\nshow Settings Menu\ntap YouTubeButton\nwait 1.2\n" +
				// To the dash and back to the menu through the pause menu: the choice holds; then music on again.
				"tap GameEvents100mDash\nwait 1.5\nkey Escape\nwait 0.2\ntap MenuButton\nwait 1.5\ntap SettingsButton\ntap MusicButton\nshow SoundManager\n");
			Assert.True(g.Printed("SoundButton: sprite SettingsMenu_SoundOff") && g.Printed("MusicButton: sprite SettingsMenu_MusicOff"), g.Output);
			// With both toggles off, the button sound and the main theme are muted.
			Assert.True(g.Printed("settingsMenuButton playing muted, -, -, -, mainTheme muted"), g.Output);
			foreach (var url in new[] { "https://www.facebook.com/", "fb://page/", "market://play.google.com/", "https://play.google.com/", "https://www.youtube.com/user/", "https://www.youtube.com/watch" })
				Assert.True(g.Printed("open URL " + url), g.Output);
			// The tap 0.5 s into the credits leaves them open, and the tap 3 s later closes them.
			Assert.True(g.Printed("show CreditsScreen: inactive", after: "show CreditsScreen: active"), g.Output);
			Assert.True(g.Printed("show Settings Menu: inactive"), g.Output);
			const string again = "scene 2 2_MainMenu loaded";
			Assert.True(g.Printed("SoundButton: sprite SettingsMenu_SoundOff", after: again) && g.Printed("MusicButton: sprite SettingsMenu_MusicOn", after: again), g.Output);
			// The closing newline makes mainTheme playing the last entry of that audio line.
			Assert.True(g.Printed("audio - muted, - muted, -, settingsMenuButton playing muted, -, -, -, mainTheme playing\n", after: again), g.Output);
		}

		[Fact]
		public void EscapeStepsBackThenAsksToQuit()
		{
			// Escape on the first page asks to quit, and No closes the prompt. On later pages
			// Escape steps back one page, and Yes quits.
			var g = new Game(2, "key Escape\nshow Exit Menu Prompt\ntap Exit_No\nshow Exit Menu Prompt\ntap PlayButton\ntap NextButton\nwait 1\n" +
				"key Escape\nwait 1\nshow Menu\nkey Escape\nwait 1\nshow Menu\nkey Escape\ntap Exit_Yes\nwait 1\nshow Menu\n");
			Assert.True(g.Printed("show Exit Menu Prompt: inactive", after: "show Exit Menu Prompt: active"), g.Output);
			Assert.True(g.Printed("show Menu: active at (-20.1"), g.Output);
			Assert.True(g.Printed("show Menu: active at (-0.1", after: "-20.1"), g.Output);
			Assert.True(g.Printed("Application.Quit"), g.Output);
			// The show Menu after Exit_Yes prints nothing.
			Assert.False(g.Printed("show Menu", after: "Application.Quit"), g.Output);
		}

		[Fact]
		public void LockedEventsShowTheMedalsNeededAndUnlockedOnesLoad()
		{
			// With 4+4+3 = 11 medals archery asks for 4 more, while javelin is open and loads.
			var g = new Game(2, "tap PlayButton\ntap NextButton\nwait 1\ntap GameEventsArchery\nwait 0.3\nshow MessageBox\ntap MessageBox\nwait 0.5\nshow MessageBox\n" +
				"tap GameEventsJavelin\nwait 0.5\nprefs\nwait 0.7\n", ("dashMedals", 4), ("hurdleMedals", 4), ("swimMedals", 3));
			Assert.True(g.Printed("Medal100mDash: sprite Medals 4") && g.Printed("Medal100mSwimming: sprite Medals 3"), g.Output);
			Assert.True(g.Printed("GameEventsJavelin: sprite 7. Javelin_1") && !g.Printed("GameEventsArchery: sprite"), g.Output);
			Assert.True(g.Printed("You need 4 more medal(s)"), g.Output);
			Assert.True(g.Printed("show MessageBox: inactive", after: "show MessageBox: active"), g.Output);
			Assert.True(g.Printed("scene 6 6_Javelin loaded"), g.Output);
			Assert.Equal("javelin", g.Pref("gameMode"));
			Assert.True(g.Printed("pref fromMenu = true"), g.Output);	// the javelin takes it when it starts

			g = new Game(2, "tap GameEvents110mHurdles\nwait 0.3\ntap GameEvents100mDash\nwait 1.2\n");
			// The doubled backslashes match the two-character \n that text meshes print in place
			// of a newline.
			Assert.True(g.Printed("HURDLE IS LOCKED!\\n\\nYou need 3 more medal(s)"), g.Output);
			Assert.True(g.Printed("scene 3 3_Dash100m loaded"), g.Output);
			Assert.Equal("dash", g.Pref("gameMode"));
		}
	}
}
