// The parts every event scene (3..10) has in common, as the scripts look them up.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class EventCommon
	{
		public class Parts
		{
			/// <summary>The object tagged GameManager: made after the common parts, so that its scripts wake
			/// after MedalScript and the others whose instance they use in Awake.</summary>
			public GameObject gameManager;
			public GameObject medalBar;
			public Camera mainCamera, guiCamera;
			public SoundManager sound;
			public MusicScript music;
			public PauseMenuManager pause;
			/// <summary>The player's rig "Animator" (tag Animator): its Animator takes the player's triggers.</summary>
			public GameObject animator;
			public GameObject charInitPos;
		}

		static readonly string[] names = { "DA", "DU", "DI", "DO" };
		static readonly string[] hatTags = { "DaHatParent", "DuHatParent", "DiHatParent", "DoHatParent" };
		static readonly string[] faceTags = { "daFace", "duFace", "diFace", "doFace" };
		static readonly int[] hatOffset = { 0, 1, 2, 1 };

		/// <summary>
		/// Makes: "Main Camera" (MainCamera) and "Gui Camera" (GuiCamera); under `character` (the
		/// object the event moves for the player) the rig "Animator" (tag Animator; Animator and
		/// AudioSource) holding CHARACTER_DA..DO, each with MODEL_XX (Animator,
		/// ChooseAnimationController), its hat parent (tag DaHatParent…, 22 hats laid out as
		/// ChooseHatScript reads them), its face (tag daFace…), api_flame (DA), tanah_pokok (DO),
		/// and charInitPos (tag charInitPos) at the character; ChooseHatScript; SoundManager;
		/// then the GameManager (tag GameManager, named `gameManagerName`) with MusicScript; MedalScript with medalEasy/medalMedium/medalHard/trophy,
		/// gameModeText and medalBadge; "PauseMenuManager" with its window, buttons (PauseButton,
		/// CloseButton, SoundButton, RetryButton, MenuButton, TutorialButton, CloseTutorialButton),
		/// TutorialWindow, PauseButtonScenePos/PauseButtonOutPos; AndroidBackButton.
		/// The event's own placement script (CharacterPlacementScript…) and its alien are its own.
		/// Call it before the event's own objects whose Awake needs SoundManager.instance.
		/// `music: false` leaves MusicScript out (archery plays its jingles by Control_Sound).
		/// </summary>
		public static Parts Build(string gameManagerName, Transform character, bool music = true)
		{
			var p = new Parts();
			p.mainCamera = Camera("Main Camera", "MainCamera", new Vector3(0, 5, -20));
			p.guiCamera = Camera("Gui Camera", "GuiCamera", new Vector3(0, 0, -100));
			p.sound = Sound();

			p.animator = Characters(character);
			p.charInitPos = Obj("charInitPos", character, "charInitPos");
			p.medalBar = Medals().gameObject;

			GameObject pauseMenu = Obj("PauseMenuManager");
			GameObject outPos = Obj("PauseButtonOutPos", pauseMenu.transform, null, new Vector3(20, 8, 0));
			Obj("PauseButtonScenePos", pauseMenu.transform, null, new Vector3(12, 8, 0));
			GameObject window = Obj("PauseWindow", pauseMenu.transform);
			GameObject tutorial = Obj("TutorialWindow", pauseMenu.transform);
			p.pause = Add<PauseMenuManager>(pauseMenu, m =>
			{
				m.guiCamera = p.guiCamera;
				m.pauseWindow = window;
				m.tutorialWindow = tutorial;
				m.pauseButton = Button("PauseButton", pauseMenu.transform);
				m.pauseButton.transform.position = outPos.transform.position;
				m.closeButton = Button("CloseButton", window.transform);
				m.soundButton = Button("SoundButton", window.transform, null, "2. Sound");
				m.retryButton = Button("RetryButton", window.transform);
				m.menuButton = Button("MenuButton", window.transform);
				m.tutorialButton = Button("TutorialButton", window.transform);
				m.closeTutorialButton = Button("CloseTutorialButton", tutorial.transform);
				m.pauseButtonSound = Clip("pause"); m.closeButtonSound = Clip("close"); m.pauseMenuSound = Clip("pauseMenu");
			});
			window.SetActive(false);
			tutorial.SetActive(false);
			Add<AndroidBackButton>(Obj("AndroidBackButton"));
			p.gameManager = Obj(gameManagerName, null, "GameManager");
			if (music) p.music = Add<MusicScript>(p.gameManager, m => { m.aGameMusic = Clip("gameMusic"); m.aWinMusic = Clip("winMusic"); });
			return p;
		}

		/// <summary>The player's rig "Animator" under `character`, with the four characters, their hats
		/// and faces, and ChooseHatScript.</summary>
		public static GameObject Characters(Transform character)
		{
			GameObject rig = Obj("Animator", character, "Animator");
			Add<Animator>(rig);
			Source(rig);
			for (int c = 0; c < 4; c++)
			{
				GameObject body = Obj("CHARACTER_" + names[c], rig.transform);
				GameObject model = Obj("MODEL_" + names[c], body.transform);
				Add<Animator>(model);
				Add<ChooseAnimationController>(model);
				GameObject hats = Obj(names[c] + "_Hats", model.transform, hatTags[c]);
				for (int i = 0; i < 22 + hatOffset[c]; i++)
					Obj(i < hatOffset[c] ? "Head" + i : "Hat" + (i - hatOffset[c]), hats.transform);
				Obj(names[c] + "_Eyes", model.transform, faceTags[c]);
				if (c == 0) Obj("api_flame", model.transform);
				if (c == 3) Obj("tanah_pokok", model.transform);
			}
			Add<ChooseHatScript>(Obj("ChooseHatScript"));
			return rig;
		}

		/// <summary>MedalScript with its medal objects, gameModeText and medalBadge.</summary>
		public static MedalScript Medals()
		{
			GameObject medals = Obj("MedalBar");
			foreach (var tag in new[] { "medalEasy", "medalMedium", "medalHard", "trophy" }) Sprite(tag, medals.transform, tag);
			Text("gameModeText", medals.transform);
			Sprite("medalBadge", medals.transform);
			return Add<MedalScript>(medals);
		}
	}
}
