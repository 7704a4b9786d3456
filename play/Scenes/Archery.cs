// Scene 7: archery. The GameManager holds the bow, the draw, the sound, the wind, the countdown,
// the scoreboard, the release cameras, the reset and the difficulty; GO_Bullseye holds the target.
// The bow sways near y 0 at z -20 and turns toward ObjectBowFollow, which the drag moves in the
// target's plane; an arrow from the pool flies along the bow's aim with the wind and a drop, and
// meets the target's trigger faces: the face (TriggerArchery), the stand (TriggerArrowOff), the
// wall behind (TriggerArrowMiss) and the zone in front that calls the bullseye camera
// (CameraDistanceTrigger).
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Archery
	{
		public static void Build()
		{
			GameObject player = Obj("Player", null, null, new Vector3(-0.7f, -5.3f, -22.99f));
			EventCommon.Parts common = EventCommon.Build("GameManager", player.transform, music: false);
			GameObject manager = common.gameManager;
			// The draw looks up the GUI camera by the tag CameraGui.
			common.guiCamera.gameObject.tag = "CameraGui";
			Camera gui = common.guiCamera;
			Add<CharacterAnimationManager>(Obj("characterAnimation", null, "characterAnimation"), a => a.PlayerCharacter = common.animator);
			Add<CharacterPlacementScriptArchery>(Obj("CharacterPlacement"));
			Obj("arrow", player.transform);

			// The aiming view, and the cameras that follow a released arrow.
			Camera touch = Camera("Touch Camera", null, new Vector3(0, 0, -21));
			touch.gameObject.SetActive(false);
			GameObject releaseRig = Obj("ReleaseCameras");
			string[] cameraTags = { "CameraFront", "CameraBullseye", "CameraBullseyeFront", "CameraBullseyeFront2", "CameraFollowArrow", "CameraFollowArrow2", "CameraMiss" };
			var releaseCameras = new GameObject[cameraTags.Length];
			for (int i = 0; i < cameraTags.Length; i++)
				releaseCameras[i] = Camera(cameraTags[i], cameraTags[i]).gameObject;
			releaseCameras[4].transform.SetParent(releaseRig.transform, false);

			// The target (its parts laid out around it at the origin), where Control_Difficulty puts it
			// for no medals.
			var center = new Vector3(0, -12.7f, 167);
			GameObject bullseye = Obj("GO_Bullseye");
			Obj("TargetCenter", bullseye.transform, "TargetCenter");
			Obj("TargetDistance", bullseye.transform, "TargetDistance");
			GameObject scoreZero = Obj("ScoreZero", bullseye.transform, null, new Vector3(0, 30, 0));
			Box("TargetFace", bullseye.transform, "TriggerArchery", Vector3.zero, new Vector3(20, 20, 4), true);
			Box("TargetStand", bullseye.transform, "TriggerArrowOff", new Vector3(0, -20, 0), new Vector3(4, 20, 4), true);
			Box("BullseyeCameraZone", bullseye.transform, "CameraDistanceTrigger", new Vector3(0, 0, -40), new Vector3(30, 30, 2), true);
			Box("MissWall", bullseye.transform, "TriggerArrowMiss", new Vector3(0, 0, 30), new Vector3(2000, 2000, 10), true);
			bullseye.transform.position = center;
			GameObject posA = Obj("TargetPositionA", null, null, new Vector3(-30, -12.7f, 455.69f));
			GameObject posB = Obj("TargetPositionB", null, null, new Vector3(30, -12.7f, 455.69f));

			// The bow: BowMove sways, GO_Bow (at rest toward the target) turns toward ObjectBowFollow,
			// and the arrow leaves from ArrowSpawn.
			GameObject bowMove = Obj("BowMove", null, null, new Vector3(0, 0, -20));
			GameObject bow = Obj("GO_Bow", bowMove.transform);
			bow.transform.rotation = Quaternion.LookRotation(center - bow.transform.position);
			GameObject spawn = Obj("ArrowSpawn", bow.transform);
			spawn.transform.localPosition = new Vector3(0, 0, 1);
			GameObject bowArrow = Obj("BowArrow", bow.transform);
			bow.SetActive(false);
			GameObject follow = Obj("ObjectBowFollow", null, "ObjectBowFollow", center);
			GameObject touchMove = Box("TouchMove", null, "TouchMove");
			touchMove.SetActive(false);

			// The arrow prefabs: the flying arrow, and the one left standing in the target.
			GameObject arrow = Box("GO_Arrow", null, "TriggerArrow", null, new Vector3(0.1f, 0.1f, 1));
			GameObject arrowRig = Obj("ArrowRig", arrow.transform);
			Obj("CameraArrowPos", arrow.transform, "CameraArrowPos", new Vector3(0, 0.5f, -2));
			Obj("CameraArrowPos2", arrow.transform, "CameraArrowPos2", new Vector3(1, 0, 0));
			Add<Control_Arrow>(arrow, a =>
			{
				a.goArrow = arrow.transform; a.goArrowRig = arrowRig.transform;
				a.fCurArrowSpeed = 95; a.fCurArrowRotate = 360; a.fArrowGravity = 1;
			});
			Resources.Register("Arrow/GO_Arrow", arrow);
			Resources.Register("Arrow/GO_DArrow", Obj("GO_DArrow"));

			// GUI: the ready button, tap to start and to continue, the timer, the wind, the arrow's score.
			GameObject ready = Button("Ready", null, "Start");
			Button("TapToStart", null, "TapToStart");
			GameObject tapToContinue = Box("TapToContinue", null, "TapToContinue");
			Add<tk2dTextMesh>(tapToContinue, t => t.text = t.shown = "Tap to continue");
			Text("ArrowScore", null, "ArrowScore");
			GameObject scorePos = Obj("ArrowScorePos", null, null, new Vector3(0, 3, 0));
			tk2dTextMesh timer = Text("BowTimer", null, null, "20");
			tk2dSprite windDirection = Sprite("WindDirection");
			tk2dSprite[] winds = { Sprite("WindLow", windDirection.transform), Sprite("WindMid", windDirection.transform), Sprite("WindHigh", windDirection.transform) };
			tk2dTextMesh windMph = Text("WindMph");
			GameObject medalEnd = Obj("MedalBarEndPos", null, null, new Vector3(0, -2, 0));

			// The scoreboard: this round's arrows, and the full board of the rounds against the alien's.
			GameObject small = Obj("BgPlayerScore", null, null, new Vector3(-20, 6, 0));
			GameObject smallEnd = Obj("BgPlayerScoreEndPos", null, null, new Vector3(-12, 6, 0));
			GameObject board = Obj("FullScoreBoard");
			tk2dTextMesh T(string name, GameObject parent) => Text(name, parent.transform);
			tk2dSprite S(string name) => Sprite(name, small.transform);
			GameObject Icon(string name, bool on) { GameObject g = Obj(name, small.transform); g.SetActive(on); return g; }
			board.SetActive(false);

			// The slide to the podium.
			GameObject black = Obj("TransitionBlack", null, "TransitionBlack");
			Add<MeshRenderer>(black);
			GameObject logo = Obj("TransitionLogo", null, "TransitionLogo", new Vector3(20, 0, 0));
			GameObject logoEnd = Obj("TransitionLogoEnd", null, null, new Vector3(-1, 0, 0));
			GameObject loading = Text("LoadingText", null, null, "Loading...").gameObject;
			loading.SetActive(false);

			// The GameManager's parts, in the order the scene has them.
			Add<Control_Bow>(manager, b =>
			{
				b.cCamera = touch; b.goTouchMove = touchMove; b.goTarget = spawn.transform; b.goArrow = bowArrow;
				b.tBowMove = bowMove.transform; b.tBow = bow.transform; b.fRotateSpeed = 9;
				b.iArrowPool = 3; b.tk2dTimer = timer; b.fBowTimer = 20;
			});
			var startGame = Add<Control_StartGame>(manager, g =>
			{
				g.goTouchCamera = touch.gameObject; g.goBow = bow;
				g.fTargetCamView = 30; g.fCurSpeed = 1; g.fCurRotSpeed = 1;
				g.tBgPlayerScore = small.transform; g.tWindDirection = windDirection.transform; g.tWindMph = windMph.transform;
				g.goFullScoreBoard = board; g.goCharacter = player;
			});
			Add<Control_Sound>(manager, s =>
			{
				s.aStartButton = Clip("startButton"); s.aWindLow = Clip("windLow"); s.aWindMid = Clip("windMid"); s.aWindHigh = Clip("windHigh");
				s.aEnviroment = Clip("enviroment"); s.aBow = Clip("bow"); s.aRelease = Clip("release"); s.aArrowHit = Clip("arrowHit");
				s.aArrowNoHit = Clip("arrowNoHit"); s.aHitBullseye = Clip("hitBullseye");
				s.aStartJinggle = Clip("startJinggle"); s.aEndRound = Clip("endRound"); s.aFinalRound = Clip("finalRound");
			});
			Add<Control_Wind>(manager, w =>
			{
				w.fCurWindSpeed = new float[2]; w.tk2dWindGO = windDirection;
				w.tWind = winds[0].transform; w.tWind2 = winds[1].transform; w.tWind3 = winds[2].transform;
				w.tk2dWindDirection = windMph;
			});
			Add<Control_StartTime>(manager, t =>
			{
				t.sControlStartGame = startGame; t.goReady = new[] { ready.transform }; t.cGuiCam = gui;
				t.medalHolder = common.medalBar.transform; t.medalHolderEndPos = medalEnd.transform;
				t.goBGPlayerScoreEndPos = smallEnd.transform;
			});
			Add<Control_Scoreboard>(manager, s =>
			{
				s.tk2dLight1 = S("Light1"); s.tk2dLight2 = S("Light2"); s.tk2dLight3 = S("Light3");
				s.tk2dArrow1 = S("ArrowLight1"); s.tk2dArrow2 = S("ArrowLight2"); s.tk2dArrow3 = S("ArrowLight3");
				s.tk2dScore1 = T("Score1", small); s.tk2dScore2 = T("Score2", small); s.tk2dScore3 = T("Score3", small);
				s.tk2dRoundScore = T("RoundScore", small);
				s.tk2dRound1 = T("Round1", board); s.tk2dRound2 = T("Round2", board); s.tk2dRound3 = T("Round3", board);
				s.tk2dFinalScore = T("FinalScore", board);
				s.tk2dRound1Alien = T("Round1Alien", board); s.tk2dRound2Alien = T("Round2Alien", board); s.tk2dRound3Alien = T("Round3Alien", board);
				s.tk2dFinalScoreAlien = T("FinalScoreAlien", board);
				s.goIconArrow1 = Icon("IconArrow1", true); s.goIconTarget1 = Icon("IconTarget1", false);
				s.goIconArrow2 = Icon("IconArrow2", true); s.goIconTarget2 = Icon("IconTarget2", false);
				s.goIconArrow3 = Icon("IconArrow3", true); s.goIconTarget3 = Icon("IconTarget3", false);
				s.playerName = T("PlayerName", small); s.playerName2 = T("PlayerName2", board);
			});
			Add<Control_CameraRelease>(manager, c => c.goCharacter = player);
			Add<Control_ResetBow>(manager, r =>
			{
				r.cCamera = gui; r.tGoBow = bow.transform; r.tGoBowMove = bowMove.transform; r.tGoBowFollow = follow.transform;
				r.tCameraArrow = releaseCameras[4].transform; r.goAllReleaseCamera = releaseCameras;
				r.goTapToContinue = tapToContinue; r.tReleaseCamera = releaseRig.transform;
				r.tStartEnd = logoEnd.transform; r.iSpeed = 10; r.goLoadingText = loading;
			});
			Add<Control_Difficulty>(manager, d => { d.tPositionA = posA.transform; d.tPositionB = posB.transform; d.fSpeed = 0.5f; });
			Add<Control_Target>(bullseye, t =>
			{
				t.tScoreZero = scoreZero.transform; t.iDummyArrowPool = 3;
				t.fArrowPosition = new[] { 0.5f, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
				t.tk2dScoreTextPos = scorePos.transform; t.fSpeedFloat = 1; t.fAlphaSpeed = 1;
			});
		}
	}
}
