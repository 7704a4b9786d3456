// Scene 9: the hammer throw. The player, tagged Character, spins along x through the zones
// slowMoStart (angle), throwingPosition (aim), faultLine and EndLine; the Hammer rides with it until
// the throw, then flies to the Landing spot the scripts place (1 m = 14.3 units past the
// zeroMetreLine). NoScoreZone lies on both sides of the sector. The GUI sits far below the field.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class HammerThrow
	{
		public static void Build()
		{
			GameObject character = Box("Character", null, "Character");
			EventCommon.Parts parts = EventCommon.Build("Game Manager", character.transform);
			GameObject gm = parts.gameManager;
			Add<HammerThrow_Triggers>(character);

			// The hand-held hammer, the flying Hammer (with the turning dummyHammer) and the rig's clips.
			GameObject handHammer = Obj("HAMMER_G", parts.animator.transform, "skinnedMeshRenderer");
			Add<SkinnedMeshRenderer>(handHammer);
			GameObject hammer = Box("Hammer", character.transform, "Hammer");
			Add<SkinnedMeshRenderer>(hammer);
			GameObject dummy = Obj("dummyHammer", hammer.transform, "dummyHammer");
			Add<Animator>(dummy).Clip("AnimHammerMidAir", 1f).Clip("AnimHammerDrop", 1f);
			Add<HammerThrow_HammerAnimationManager>(hammer);
			Add<HammerThrow_ScoreTrigger>(hammer);
			Add<HammerThrow_PlaySpinAnimation>(parts.animator);
			Add<HammerThrow_SwapHammer>(parts.animator);
			// The start clip ends in the spin. The release clip's swap event passes 0: the throw tap
			// (HammerThrow_Input) already swaps the hammers and starts the flight, and a second start
			// would fly the hammer on past the Landing spot to about twice the distance.
			parts.animator.GetComponent<Animator>()
				.Clip("AnimHammerStart", 0.5f, (0.5f, "playSpin", 1))
				.Clip("AnimHammerSpinning", 1f)
				.Clip("AnimHammerRelease", 1f, (0.2f, "swapHammerNow", 0));
			Add<CharacterAnimationManager>(Obj("CharacterAnimationManager", null, "characterAnimation"), c => c.PlayerCharacter = parts.animator);

			// The field.
			Obj("StartLine", null, "StartLine", new Vector3(0, 0, 0));
			Vector3 wall = new Vector3(1, 1000, 1000);
			Box("slowMoStart", null, "slowMoStart", new Vector3(30, 0, 0), wall, true);
			Box("throwingPosition", null, "throwingPosition", new Vector3(45, 0, 0), wall, true);
			Box("faultLine", null, "faultLine", new Vector3(60, 0, 0), wall, true);
			Box("EndLine", null, "EndLine", new Vector3(70, 0, 0), wall, true);
			Obj("zeroMetreLine", null, "zeroMetreLine", new Vector3(60, 0, 0));
			Box("NoScoreZoneLeft", null, "NoScoreZone", new Vector3(1060, 0, 1300), new Vector3(2000, 1000, 2000), true);
			Box("NoScoreZoneRight", null, "NoScoreZone", new Vector3(1060, 0, -1300), new Vector3(2000, 1000, 2000), true);
			Obj("Landing spot", null, null, new Vector3(60, 0, 0));
			Obj("CameraDistance", null, "CameraDistance", new Vector3(100, 0, 0));
			Obj("Camera End Position", null, null, new Vector3(0, 200, -300));

			// The GUI.
			Transform gui = Obj("GUI", null, null, new Vector3(0, -5000, 0)).transform;
			GameObject holder = Obj("PowerButtonHolder", gui);
			for (int i = 1; i <= 4; i++) Button("GO_PowerButton_" + i, holder.transform);
			Obj("Spinner", holder.transform);
			Obj("PowerBar_Start", gui, null, new Vector3(-10, -5000, 0));
			Obj("PowerBar_End", gui, null, new Vector3(10, -5000, 0));
			Sprite("PowerBar", gui, "PowerBar");
			Button("GO_OkayButton", gui);
			Sprite("okayEffect", gui);
			Button("ThrowButton", gui, "ThrowButton");
			GameObject angles = Obj("AngleVisuals", gui, "angleVisuals");
			Sprite("AnglePointer", angles.transform, "throwVisual");
			Text("DegreeText", angles.transform, "degreeText", "00");
			GameObject phiBar = Obj("phiAngleVisualizer", gui);
			Obj("phiPointer", phiBar.transform);
			Text("DistanceText", gui, "textDistance", "0.00 M");
			Text("tapToContinueText", gui, null, "Tap to continue");
			Transform[] ready = { Sprite("Ready", gui).transform, Sprite("Go", gui).transform, Button("StartButton", gui, "Start").transform, Sprite("FalseStart", gui).transform };

			GameObject board = Obj("Scoreboard", gui);
			GameObject boardEnd = Obj("Scoreboard EndPos", gui, null, new Vector3(0, -4900, 0));
			Obj("1st_Placeholder", board.transform, null, new Vector3(0, -5010, 0));
			Obj("2nd_Placeholder", board.transform, null, new Vector3(0, -5020, 0));
			Sprite("BG_PlayerScore", board.transform);
			Sprite("BG_AlienScore", board.transform);
			Text("PlayerName", board.transform, "playerNameText");
			Text("AlienName", board.transform, "alienNameText", "ALIEN");
			tk2dTextMesh[] playerScores = Texts("PlayerRound", 3, board.transform, "-");
			tk2dTextMesh[] alienScores = Texts("AlienRound", 3, board.transform, "-");
			Obj("HOLDER_MEDALCOUNT", gui);
			Obj("MedalCount EndPos", gui, null, new Vector3(0, -4950, 0));

			GameObject black = Obj("TransitionBlack", gui, "TransitionBlack");
			Add<MeshRenderer>(black);
			Obj("TransitionLogo", gui, "TransitionLogo", new Vector3(30, -5000, 0));
			GameObject logoEnd = Obj("TransitionLogo EndPos", gui, null, new Vector3(-10, -5000, 0));
			GameObject loading = Obj("LoadingText", gui);
			loading.SetActive(false);

			// The Game Manager's scripts, in the order they run.
			Add<HammerThrow_Run>(gm, r =>
			{
				r.goPowerButton = new GameObject[4];
				r.fPower = 3f;
				r.fMinusPower = new[] { 2f, 4f, 6f, 8f };
				r.fPowerBuld = new[] { 10f, 20f, 30f, 40f, 45f };
				r.fLimit = new[] { 0f, 100f };
				r.fCurPowerRun = new[] { 4f, 8f, 12f, 16f, 20f };
			});
			Add<HammerThrow_Timer>(gm, t =>
			{
				t.goReady = ready;
				t.pauseButtonCollider = parts.pause.pauseButton.GetComponent<Collider>();
				t.audioReady = Clip("ready"); t.audioGo = Clip("go"); t.audioFalse = Clip("foul");
			});
			Add<HammerThrow_Input>(gm, i => i.audiojumpComment = Clips("throwComment", 2));
			Add<ShowDistance_Calculation>(gm);
			Add<HammerThrow_Rounds>(gm);
			Add<HammerThrow_Scoreboard>(gm, s =>
			{
				s.HolderObject = board.transform;
				s.holderEndPos = boardEnd.transform;
				s.playerScores = playerScores;
				s.alienScores = alienScores;
			});
			Add<HammerThrow_ThrowSimulation>(gm, s => { s.audioSwoosh = Clip("swoosh"); s.audioLanded = Clip("landed"); });
			Add<HammerThrow_Camera>(gm);
			Add<HammerThrow_AudioManager>(gm, a =>
			{
				a.audioInit = Clip("init"); a.audioSpinning = Clip("spinning"); a.audioRelease = Clip("release");
				a.audioHammerFly = Clip("hammerFly"); a.audioHammerLand = Clip("hammerLand");
			});
			Add<HammerThrow_ResetGame>(gm, r => { r.tStartEnd = logoEnd.transform; r.iSpeed = 10; r.goLoadingText = loading; });
		}
	}
}
