// Scene 6: the javelin. The runner "Player" (tag Character) carries the javelin along +x; alternate
// taps on PowerButton/PowerButton2 build power and speed, the zones on the track start slow motion and
// take the power, a tap on ThrowButton fixes the angle and the throw clip's event (swapJavelinNow)
// starts ThrowSimulation's flight. The faultLine sits at ThrowSimulation's zero point (x 435) and
// ShowDistance counts 14.3 units a metre from it. JavelinRounds keeps three rounds in PlayerPrefs.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Javelin
	{
		static readonly string[] names = { "DA", "DU", "DI", "DO" };

		public static void Build()
		{
			// Layer 10 is the one the forward ray ignores: the runner's own box.
			GameObject player = Box("Player", null, "Character", new Vector3(-300, 0, 0), new Vector3(2, 4, 2));
			player.layer = 10;
			Add<triggerColliderScript>(player);
			var common = EventCommon.Build("GameManager", player.transform);
			GameObject gameManager = common.gameManager;

			// The throw clip calls swapJavelinNow(1); a dummy javelin in each model's hand.
			common.animator.GetComponent<Animator>().Clip("AnimJavelinThrow", 1f, (0.4f, "swapJavelinNow", 1));
			Add<swapJavelinScript>(common.animator);
			foreach (var n in names)
				Add<SkinnedMeshRenderer>(Obj("dummyJavelin", common.animator.transform.Find("CHARACTER_" + n + "/MODEL_" + n), "dummyJavelin"));
			Add<CharacterAnimationManager>(Obj("characterAnimation", null, "characterAnimation"), a => a.PlayerCharacter = common.animator);

			// The javelin that flies, with each character's own under the rotating part.
			GameObject javelin = Obj("Javelin", player.transform, "javelin");
			GameObject rotating = Obj("RotatingJavelin", javelin.transform, "rotatingJavelin");
			Obj("javelinInitPos", rotating.transform, "javelinInitPos");
			foreach (var n in names)
				Add<SkinnedMeshRenderer>(Obj("Javelin_" + n, Obj(n + "_Javelin Holder", rotating.transform).transform));

			GameObject track = Obj("Track");
			Obj("StartLine", track.transform, "StartLine", new Vector3(-297, 0, 0));
			Obj("CameraDistance", track.transform, "CameraDistance", new Vector3(0, 0, 0));
			Box("SlowMoZone", track.transform, "slowMoStart", new Vector3(360, 0, 0), new Vector3(4, 10, 10), true);
			Box("ThrowingZone", track.transform, "throwingPosition", new Vector3(366, 0, 0), new Vector3(4, 10, 10), true);
			Box("FaultLine", track.transform, "faultLine", new Vector3(435, 0, 0), new Vector3(1, 10, 10));
			Box("EndLine", track.transform, "EndLine", new Vector3(460, 0, 0), new Vector3(1, 10, 10));
			GameObject target = Obj("Target", track.transform, null, new Vector3(435, 0, 0));

			// The screen, away from the track.
			Transform gui = Obj("Gui", null, null, new Vector3(0, -1000, 0)).transform;
			Button("PowerButton", gui, "PowerButton");
			Button("PowerButton2", gui, "PowerButton2");
			common.pause.tk2dGuiPowerBar = Sprite("PowerBar", gui, "PowerBar");
			Obj("PowerBar_Start", gui);
			Obj("PowerBar_End", gui).transform.localPosition = new Vector3(0, 10, 0);
			Transform ready = Sprite("Ready", gui).transform;
			Transform go = Sprite("Go", gui).transform;
			GameObject overlay = Sprite("BlackOverlay", gui).gameObject;
			Button("StartButton", overlay.transform, "Start");
			Transform falseStart = Sprite("FalseStart", gui).transform;
			Button("ThrowButton", gui, "ThrowButton");
			GameObject angle = Obj("AngleVisuals", gui, "angleVisuals");
			Obj("AnglePointer", angle.transform, "throwVisual");
			Text("DegreeText", angle.transform, "degreeText");
			Text("DistanceText", gui, "textDistance");
			tk2dTextMesh round = Text("RoundText", gui);
			GameObject reload = Text("ReloadText", gui).gameObject;
			reload.SetActive(false);

			GameObject board = Obj("ScoreHolder", gui);
			board.transform.localPosition = new Vector3(0, 30, 0);
			GameObject boardEnd = Obj("ScoreHolder EndPos", gui);
			Sprite("BG_PlayerScore", board.transform);
			Sprite("BG_AlienScore", board.transform);
			Obj("1st_Placeholder", board.transform).transform.localPosition = new Vector3(0, 1, 0);
			Obj("2nd_Placeholder", board.transform).transform.localPosition = new Vector3(0, -1, 0);
			Text("PlayerName", board.transform, "playerNameText");
			Text("AlienName", board.transform, "alienNameText");
			tk2dTextMesh[] playerScores = Texts("PlayerScore", 3, board.transform);
			tk2dTextMesh[] alienScores = Texts("AlienScore", 3, board.transform);
			Obj("HOLDER_MEDALCOUNT", gui).transform.localPosition = new Vector3(0, 20, 0);
			Obj("MedalCount EndPos", gui);

			// The slide to the reload: the logo comes from the right and stops at x -10.
			Add<MeshRenderer>(Obj("TransitionBlack", gui, "TransitionBlack"));
			Obj("TransitionLogo", gui, "TransitionLogo").transform.localPosition = new Vector3(30, 0, 0);
			GameObject logoEnd = Obj("TransitionEnd", gui);
			logoEnd.transform.localPosition = new Vector3(-10, 0, 0);
			GameObject loading = Text("LoadingText", gui).gameObject;
			loading.SetActive(false);

			Add<Control_JavelinRunScript>(gameManager, r =>
			{
				r.goPowerButton = new GameObject[2];
				r.tk2dPowerButton = new tk2dSprite[2];
				r.fPower = 6;
				r.fLimit = new float[] { 0, 100 };
				r.fPowerBuld = new float[] { 10, 20, 30, 40, 45 };
				r.fMinusPower = new float[] { 5, 10, 15, 20 };
				r.fCurPowerRun = new float[] { 100, 120, 140, 160, 180 };
				r.aButtonRun = Clip("run1"); r.aButtonRun2 = Clip("run2");
			});
			Add<Control_JavelinTimerScript>(gameManager, t =>
			{
				t.goReady = new[] { ready, go, overlay.transform, falseStart };
				t.pauseButtonCollider = common.pause.pauseButton.GetComponent<Collider>();
				t.iRayLine = 5;
				t.audioReady = Clip("ready"); t.audioGo = Clip("go"); t.audioFalse = Clip("false");
			});
			Add<Control_JavelinPlayer>(gameManager);
			Add<Control_JavelinCamera>(gameManager);
			Add<Control_JavelinResetGameScript>(gameManager, r => { r.tStartEnd = logoEnd.transform; r.iSpeed = 10; r.goLoadingText = loading; });
			Add<Javelin_Input>(gameManager);
			Add<Javelin_ScoreBoard>(gameManager, s =>
			{
				s.HolderObject = board.transform; s.holderEndPos = boardEnd.transform;
				s.playerScores = playerScores; s.alienScores = alienScores;
			});
			Add<JavelinRounds>(gameManager, r => { r.roundText = round; r.reloadText = reload; });
			Add<ThrowSimulation>(gameManager, s => { s.Target = target.transform; s.Player = player.transform; s.audioSwoosh = Clip("swoosh"); s.audioLanded = Clip("landed"); });
			Add<ShowDistance_Calculation>(gameManager);
			Add<CharacterPlacementScript>(gameManager);
		}
	}
}
