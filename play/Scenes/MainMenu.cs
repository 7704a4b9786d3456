// Scene 2: the main menu. The pages (main, character select, game select) lie side by side under
// "Menu", which SwitchMenuManager slides to the page's marker; the navigation buttons, settings,
// prompts and message box stay in front. The managers are created after what their Awake looks up,
// and ShopManager and LockHats before MainMenuManager: a tap that closes the shop or the hat prompt
// is seen by them first, so MainMenuManager's lock check on that tap shows the buy button again.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class MainMenu
	{
		/// <summary>
		/// Index c here matches models[c], hatParents[c] and hatOffset[c] in the loop below, so the
		/// four arrays must keep the same order.
		/// </summary>
		static readonly string[] characters = { "DA", "DU", "DI", "DO" };
		// Parts before the hats under each hat parent, as ChooseHatScript lays the hats out.
		static readonly int[] hatOffset = { 0, 1, 2, 1 };
		/// <summary>
		/// events, icons and medals are index-aligned. Button i is named events[i] and shown with
		/// icons[i], and its medal sprite is medals[i]. The eight buttons reach MainMenuManager in
		/// this order.
		/// </summary>
		static readonly string[] events = { "GameEvents100mDash", "GameEvents110mHurdles", "GameEvents100mSwimming", "GameEventsJavelin",
			"GameEventsArchery", "GameEventsWeightlifting", "GameEventsHammerThrow", "GameEventsLongJump" };
		// The locked (grey) icons the scene starts with; dash has no lock.
		static readonly string[] icons = { "1. 100m Dash_1", "15. 110m Hurdles_2", "16. 50m Swimming_2", "17. Javelin_2",
			"18. Archery_2", "19. Weightlighting_2", "20. Hammer Trow_2", "21. Long Jump_2" };
		static readonly string[] medals = { "Medal100mDash", "Medal110mHurdles", "Medal100mSwimming", "MedalJavelin",
			"MedalArchery", "MedalWeightlifting", "MedalHammer", "MedalLongJump" };

		public static void Build()
		{
			// Both cameras sit at z -10. Only the GUI camera is kept, for MainMenuManager and
			// YouTubeButton.
			Camera("Main Camera", "MainCamera", new Vector3(0, 0, -10));
			Camera gui = Camera("Gui Camera", null, new Vector3(0, 0, -10));
			Sound();
			tk2dTextMesh gold = Text("gold", null, "gold");
			Add<CurrencyManager>(Obj("CurrencyManager"));
			GameObject voiceObject = Obj("CharacterVoiceManager");
			// The voice source is created on the manager's own object and four voiceSelect clips
			// are loaded. The same manager instance is handed to CharacterManager.
			CharacterVoiceManager voice = Add<CharacterVoiceManager>(voiceObject, v => { v.voiceSource = Source(voiceObject); v.voiceSelectScreen = Clips("voiceSelect", 4); });

			// The pages and the markers the menu slides to.
			GameObject menu = Obj("Menu");
			// Each page sits at the negative of its marker, so sliding Menu to a marker brings
			// that page to x 0. For example, moving Menu to CharSelectPosition at -20 puts
			// CharSelectPage, at local 20, at 20 - 20 = 0. A new page needs its marker at its
			// negated x.
			GameObject mainPage = Obj("MainMenuPage", menu.transform, null, new Vector3(0, 0, 0));
			GameObject charPage = Obj("CharSelectPage", menu.transform, null, new Vector3(20, 0, 0));
			GameObject gamePage = Obj("GameSelectPage", menu.transform, null, new Vector3(40, 0, 0));
			GameObject mainAt = Obj("MainMenuPosition", null, null, new Vector3(0, 0, 0));
			GameObject charAt = Obj("CharSelectPosition", null, null, new Vector3(-20, 0, 0));
			GameObject gameAt = Obj("GameSelectPosition", null, null, new Vector3(-40, 0, 0));

			GameObject play = Button("PlayButton", mainPage.transform);
			GameObject youTube = Button("YouTubeButton", mainPage.transform);

			// Character select: the four models, each with its hat parent, and the shop.
			Sprite("Title Character Select", charPage.transform);
			GameObject nextChar = Button("NextCharButton", charPage.transform);
			GameObject prevChar = Button("PrevCharButton", charPage.transform);
			GameObject nextHat = Button("NextHatButton", charPage.transform);
			GameObject prevHat = Button("PrevHatButton", charPage.transform);
			GameObject buyNow = Button("BuyNowButton", charPage.transform);
			// The buy button starts hidden. The same object is given to both CharacterManager and
			// MainMenuManager.
			buyNow.SetActive(false);
			var models = new GameObject[4];
			var hatParents = new GameObject[4];
			for (int c = 0; c < 4; c++)
			{
				string n = characters[c];
				// All four models share one spot on the character page. Each gets its own
				// Animator, ChooseAnimationController and a RotateObject with rotationSpeed 100.
				models[c] = Box("MODEL_" + n, charPage.transform, null, new Vector3(20, 0, 0), new Vector3(2, 4, 2));
				Add<Animator>(models[c]);
				Add<ChooseAnimationController>(models[c]);
				Add<RotateObject>(models[c], r => r.rotationSpeed = 100);
				hatParents[c] = Obj(n + "_HatParent", models[c].transform);
				// Each hat parent gets hatOffset[c] head objects first, then 22 inactive hats. So
				// hat h of character c is child hatOffset[c] + h; for DI (c = 2), hat 5 is child
				// 7.
				for (int i = 0; i < hatOffset[c]; i++) Obj(n + "_Head" + i, hatParents[c].transform);
				for (int h = 0; h < 22; h++) Obj(n + "_Hat" + h, hatParents[c].transform).SetActive(false);
			}
			GameObject shop = Sprite("shopBG", charPage.transform).gameObject;
			GameObject shopBuy = Button("ShopBuyButton", shop.transform);
			Button("Shop Close Button", shop.transform);
			Text("Thank You Text", shop.transform, null, "Thank you!");
			tk2dTextMesh price = Text("PriceText", shop.transform);
			tk2dTextMesh minus = Text("MinusMoney", charPage.transform);
			// MinusMoney starts hidden and is handed to ShopManager.
			minus.gameObject.SetActive(false);

			// Game select: an icon button and a medal count for each event.
			var eventButtons = new GameObject[8];
			for (int i = 0; i < 8; i++)
			{
				eventButtons[i] = Button(events[i], gamePage.transform, null, icons[i]);
				// Every medal sprite starts on "Medals 0".
				Sprite(medals[i], gamePage.transform, null, "Medals 0");
			}

			// In front of the pages.
			GameObject back = Button("BackButton");
			GameObject next = Button("NextButton");
			// Back and next start hidden while the main page is shown.
			back.SetActive(false);
			next.SetActive(false);
			GameObject settingsButton = Button("SettingsButton");
			GameObject settings = Sprite("Settings Menu").gameObject;
			GameObject settingsClose = Button("SettingsCloseButton", settings.transform);
			// These eight buttons are passed in this fixed order as settingsMenuButton. Sound and
			// Music start on their "On" sprites.
			var settingsButtons = new[]
			{
				Button("SoundButton", settings.transform, null, "SettingsMenu_SoundOn"), Button("MusicButton", settings.transform, null, "SettingsMenu_MusicOn"),
				Button("KeyboardButton", settings.transform), Button("RateButton", settings.transform),
				Button("FacebookButton", settings.transform), Button("MoreGamesButton", settings.transform),
				Button("YouTubeSettingsButton", settings.transform), Button("CreditsButton", settings.transform),
			};
			// The settings menu is hidden only after its children are built. ShopManager,
			// MainMenuManager, YouTubeButton and IconPositionManager all hold this one object.
			settings.SetActive(false);
			GameObject credits = Button("CreditsScreen");
			credits.SetActive(false);
			GameObject loading = Sprite("Loading").gameObject;
			GameObject message = Button("MessageBox");
			// The message box and the hat prompt are both scaled to a fifth in x and y.
			message.transform.localScale = new Vector3(0.2f, 0.2f, 1);
			Text("MessageText", message.transform);
			GameObject prompt = Sprite("HatPromptBG").gameObject;
			prompt.transform.localScale = new Vector3(0.2f, 0.2f, 1);
			Text("HatPromptText", prompt.transform);
			Button("YesButton", prompt.transform);
			Button("NoButton", prompt.transform);
			GameObject exit = Sprite("Exit Menu Prompt").gameObject;
			Button("Exit_Yes", exit.transform);
			Button("Exit_No", exit.transform);

			// The managers.
			Add<SwitchMenuManager>(Obj("SwitchMenuManager"), s => { s.parentMenu = menu; s.mainMenu = mainAt; s.charSelect = charAt; s.gameSelect = gameAt; });
			Add<CharacterManager>(Obj("CharacterManager"), m => { m.characters = models; m.hatParents = hatParents; m.voiceManager = voice; m.buyNowButton = buyNow; });
			Add<ShopManager>(Obj("ShopManager"), s =>
			{
				s.buyButton = shopBuy; s.priceText = price; s.settingsMenu = settings; s.minusMoney = minus.gameObject;
				s.audioBuy = Clip("buy"); s.audioNoMoney = Clip("noMoney");
			});
			Add<LockHats>(Obj("LockHats"));
			Add<MainMenuManager>(Obj("MainMenu Manager"), m =>
			{
				m.guiCamera = gui;
				m.playButton = play; m.backButton = back; m.nextButton = next;
				m.nextCharButton = nextChar; m.prevCharButton = prevChar; m.nextHatsButton = nextHat; m.prevHatsButton = prevHat; m.buyButton = buyNow;
				m.settingsMenu = settings; m.settingsButton = settingsButton; m.creditsScreen = credits; m.settingsCloseButton = settingsClose;
				m.settingsMenuButton = settingsButtons; m.gameEventButtons = eventButtons;
				m.mainThemeMusic = Clip("mainTheme"); m.creditsThemeMusic = Clip("creditsTheme");
				m.playButtonSound = Clip("play"); m.settingsButtonSound = Clip("settings"); m.settingsCloseButtonSound = Clip("settingsClose");
				m.settingsMenuButtonSound = Clip("settingsMenuButton"); m.charSelectButtonSound = Clip("charSelect"); m.changeMenuSound = Clip("changeMenu");
				m.gameEventButtonSound = Clip("gameEvent");
				m.goLoading = loading;
			});
			Add<LockLevels>(Obj("LockLevels"));
			Add<medalSpriteManager>(Obj("medalSpriteManager"));
			Add<toGamePrefs>(Obj("toGamePrefs", null, "gamePrefs"));
			Add<AndroidBackButton>(Obj("AndroidBackButton"));
			// YouTubeButton shares the GUI camera and settings menu with MainMenuManager, and gets
			// the YouTube button from the main page.
			Add<YouTubeButton>(Obj("YouTubeButtonManager"), y => { y.guiCamera = gui; y.youTubeButton = youTube; y.youtubeButtonSound = Clip("youTube"); y.settingsMenu = settings; });
			// Both position managers are added to this one object.
			GameObject positions = Obj("IconPositionManager");
			Add<IconPositionManager>(positions, p =>
			{
				// The arrays are index-aligned with guiObjects. The settings button goes to (8, 4)
				// in the 169 set, (7.2, 4) in 1610 and (6, 4) in 43, and the YouTube button to the
				// same points with both signs flipped. So x in the later sets is 0.9 and 0.75 of
				// the 169 value, and both objects and the settings window scale to 0.8.
				p.guiObjects = new[] { settingsButton, youTube }; p.guiWindows = new[] { settings };
				p.guiObjectsPosition169After = new[] { new Vector3(8, 4, 0), new Vector3(-8, -4, 0) };
				p.guiObjectsPosition1610After = new[] { new Vector3(7.2f, 4, 0), new Vector3(-7.2f, -4, 0) };
				p.guiObjectsPosition43After = new[] { new Vector3(6, 4, 0), new Vector3(-6, -4, 0) };
				p.guiObjectsScaleAfter = new[] { new Vector3(0.8f, 0.8f, 1), new Vector3(0.8f, 0.8f, 1) };
				p.guiWindowsScaleAfter = new[] { new Vector3(0.8f, 0.8f, 1) };
			});
			Add<IconPositionManager2>(positions, p =>
			{
				// The second manager holds only the gold text, with empty window arrays. Its x
				// goes 6, 5.5, 4.5 across the same three sets.
				p.guiObjects = new[] { gold.gameObject }; p.guiWindows = new GameObject[0];
				p.guiObjectsPosition169After = new[] { new Vector3(6, 4.5f, 0) };
				p.guiObjectsPosition1610After = new[] { new Vector3(5.5f, 4.5f, 0) };
				p.guiObjectsPosition43After = new[] { new Vector3(4.5f, 4.5f, 0) };
				p.guiObjectsScaleAfter = new[] { new Vector3(0.8f, 0.8f, 1) };
				p.guiWindowsScaleAfter = new Vector3[0];
			});
		}
	}
}
