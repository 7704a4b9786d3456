// Scene 10: the long jump. The GameManager holds the event's scripts; the jumper runs along x from
// the start to the lines its forward ray meets (slowMoStart, jumpingPosition, faultLine, EndLine),
// the jump clip's events start the flight, and the distance is measured from the faultLine at x 0
// (40.7 units a metre). The GUI sits at z -90, off the jumper's ray.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class LongJump
	{
		public static void Build()
		{
			GameObject player = Obj("Player", null, "Character", new Vector3(-500, 0, 0));
			var common = EventCommon.Build("GameManager", player.transform);
			GameObject manager = common.gameManager;
			// Placed 5 units up and 20 back from the player's start, level with it on x, so the
			// run begins in frame.
			common.mainCamera.transform.position = new Vector3(-500, 5, -20);
			Obj("goBlobShadow", player.transform);
			Obj("CameraDistance", null, "CameraDistance");
			// The Landing spot and the FaultLine both sit at the origin, the zero point that
			// distances are measured from.
			Obj("Landing spot", null, null, Vector3.zero);
			Obj("StartLine", null, "StartLine", new Vector3(-498, 0, 0));
			// The lines come in x order. slowMoStart is at -60, jumpingPosition 20 units later at
			// -40, and the FaultLine 40 units after that at 0. At 40.7 units a metre, the jumping
			// position lies about 0.98 m before the fault line.
			Box("SlowMoStart", null, "slowMoStart", new Vector3(-60, 0, 0), new Vector3(1, 10, 10));
			Box("JumpingPosition", null, "jumpingPosition", new Vector3(-40, 0, 0), new Vector3(1, 10, 10));
			Box("FaultLine", null, "faultLine", Vector3.zero, new Vector3(1, 10, 10));
			// The EndLine is 600 units past the FaultLine, about 14.7 m at 40.7 units a metre.
			Box("EndLine", null, "EndLine", new Vector3(600, 0, 0), new Vector3(1, 10, 10));

			Add<Longjump_InitJump>(common.animator);
			// The jump clip fires stopRunning at 0.1 and then initJump at 0.2, both with argument
			// 1. Unity sends animation events to components on the Animator's own object, which is
			// why Longjump_InitJump is added to common.animator on the line above.
			common.animator.GetComponent<Animator>().Clip("AnimLongJump", 1f, (0.1f, "stopRunning", 1), (0.2f, "initJump", 1));
			Add<CharacterAnimationManager>(Obj("characterAnimation", null, "characterAnimation"), a => a.PlayerCharacter = common.animator);
			Add<CharacterPlacementScriptDash>(Obj("CharacterPlacement"));

			Transform gui = Obj("GUI", null, null, new Vector3(0, 0, -90)).transform;
			GameObject power1 = Button("PowerButton", gui, "PowerButton");
			GameObject power2 = Button("PowerButton2", gui, "PowerButton2");
			tk2dSprite bar = Sprite("PowerBar", gui, "PowerBar");
			common.pause.tk2dGuiPowerBar = bar;
			Obj("PowerBar_Start", gui).transform.localPosition = new Vector3(-5, -8, 0);
			Obj("PowerBar_End", gui).transform.localPosition = new Vector3(5, -8, 0);
			Button("ThrowButton", gui, "ThrowButton");
			GameObject angle = Obj("AngleVisuals", gui, "angleVisuals");
			Obj("AnglePointer", angle.transform, "throwVisual");
			Text("DegreeText", angle.transform, "degreeText");
			Text("DistanceText", gui, "textDistance", "0.00 M");
			// This is the same order as the other events' goReady arrays: ready, go, start button,
			// then the fault sprite.
			Transform[] ready = { Obj("Ready", gui).transform, Obj("Go", gui).transform, Button("StartButton", gui, "Start").transform, Obj("Fault", gui).transform };
			Obj("tapToContinueText", gui);

			// The scoreboard, medal-count holder and their end positions are each given z -90, the
			// same z as the GUI root.
			GameObject board = Obj("HOLDER_SCOREBOARD", gui, null, new Vector3(0, 20, -90));
			GameObject boardEnd = Obj("Scoreboard EndPos", gui, null, new Vector3(0, 5, -90));
			Obj("1st_Placeholder", board.transform).transform.localPosition = new Vector3(0, 1, 0);
			Obj("2nd_Placeholder", board.transform).transform.localPosition = new Vector3(0, -1, 0);
			Obj("BG_PlayerScore", board.transform);
			Obj("BG_AlienScore", board.transform);
			Text("PlayerName", board.transform, "playerNameText");
			Text("AlienName", board.transform, "alienNameText");
			// There are three score texts per side, one per round, each starting as "-".
			tk2dTextMesh[] playerScores = Texts("PlayerRound", 3, board.transform, "-");
			tk2dTextMesh[] alienScores = Texts("AlienRound", 3, board.transform, "-");
			Obj("HOLDER_MEDALCOUNT", gui, null, new Vector3(0, 15, -90));
			Obj("MedalCount EndPos", gui, null, new Vector3(0, 8, -90));

			Add<MeshRenderer>(Obj("TransitionBlack", gui, "TransitionBlack"));
			Obj("TransitionLogo", gui, "TransitionLogo").transform.localPosition = new Vector3(20, 0, 0);
			GameObject logoEnd = Obj("TransitionEnd", gui);
			logoEnd.transform.localPosition = new Vector3(-5, 0, 0);
			GameObject loading = Obj("LoadingText", gui);
			loading.SetActive(false);

			Add<Longjump_Timer>(manager, t =>
			{
				t.goReady = ready;
				t.pauseButtonCollider = common.pause.pauseButton.GetComponent<BoxCollider>();
				// The javelin uses 5 here, and this event uses 10.
				t.iRayLine = 10;
				t.audioReady = Clip("ready"); t.audioGo = Clip("go"); t.audioFalse = Clip("fault");
			});
			Add<Longjump_Run>(manager, r =>
			{
				// The javelin allocates empty arrays here, but this event fills in the two power
				// buttons and their sprites. The button and its sprite share index 0 or 1 in both
				// arrays.
				r.goPowerButton = new[] { power1, power2 };
				r.tk2dPowerButton = new[] { power1.GetComponent<tk2dSprite>(), power2.GetComponent<tk2dSprite>() };
				r.fPower = 3;
				r.fLimit = new float[] { 0, 100 };
				r.fPowerBuld = new float[] { 10, 20, 30, 40, 45 };
				// This has four fMinusPower steps of 5 from 10, and five fCurPowerRun values
				// rising by 25 from 100 to 200.
				r.fMinusPower = new float[] { 10, 15, 20, 25 };
				r.fCurPowerRun = new float[] { 100, 125, 150, 175, 200 };
				r.aButtonRun = Clip("run1"); r.aButtonRun2 = Clip("run2"); r.audioLand = Clip("land");
			});
			Add<Longjump_Input>(manager, i => i.audiojumpComment = Clips("jumpComment", 2));
			// Only the player transform is set. Unlike the javelin's ThrowSimulation, no Target is
			// given, and the Landing spot at the origin is created on its own.
			Add<Longjump_ThrowSimulation>(manager, s => s.Player = player.transform);
			Add<Longjump_Rounds>(manager);
			Add<Longjump_Scoreboard>(manager, s =>
			{
				s.HolderObject = board.transform;
				s.holderEndPos = boardEnd.transform;
				s.playerScores = playerScores;
				s.alienScores = alienScores;
			});
			Add<Longjump_Camera>(manager);
			Add<Longjump_ResetGame>(manager, r => { r.tStartEnd = logoEnd.transform; r.iSpeed = 10; r.goLoadingText = loading; });
			Add<ShowDistance_Calculation>(manager);
		}
	}
}
