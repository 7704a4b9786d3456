// Scene 8: weightlifting. The GameManager holds the states, timers, weight choice, rounds,
// scoreboard, power mash, reset and balance; the GUI holders slide between their out and scene
// positions; the instruction (TUTORIAL) has the play button; the weight board has three digits
// with plus and minus buttons and the confirm button.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Weightlifting
	{
		public static void Build()
		{
			GameObject lifter = Obj("Weightlifter", null, "characterAnimation");
			EventCommon.Parts common = EventCommon.Build("GameManager", lifter.transform);
			GameObject manager = common.gameManager;
			Add<CharacterAnimationManager>(lifter, c => c.PlayerCharacter = common.animator);
			// The camera starts on the weight board and zooms out to the game view once a weight is chosen.
			Camera("DefaultMask Cam", null, common.mainCamera.transform.position);
			Obj("GameCameraPosition", null, null, new Vector3(0, 3, -25));

			// The instruction and the ready/go signs (the timer's goReady 0..3).
			GameObject ready = Sprite("Ready").gameObject;
			GameObject go = Sprite("Go").gameObject;
			ready.transform.localScale = Vector3.zero;
			go.transform.localScale = Vector3.zero;
			GameObject tutorial = Obj("TUTORIAL");
			GameObject play = Button("PlayButton", tutorial.transform);
			GameObject page2 = Sprite("Instruction2").gameObject;

			// The weight board: three digits, their plus and minus buttons, confirm, the signs.
			GameObject board = Obj("WeightBoard", null, null, new Vector3(0, 3, 0));
			for (int i = 1; i <= 3; i++)
			{
				Text("Num" + i, board.transform);
				Button("Plus" + i, board.transform);
				Button("Minus" + i, board.transform);
			}
			Button("Confirm Weight Button", board.transform);
			Sprite("More Weight Sign", board.transform);
			Sprite("SelectWeight_sign", null, null).transform.position = new Vector3(0, 5, 0);
			Text("Attempt_sign").transform.position = new Vector3(6, 5, 0);
			Obj("AttemptSignScenePos", null, null, new Vector3(0, 5, 0));
			Obj("marqueeLeft", null, null, new Vector3(-10, 5, 0));
			Obj("marqueeMidpoint", null, null, new Vector3(0, 5, 0));
			Obj("marqueeRight", null, null, new Vector3(10, 5, 0));

			// The timer bar comes down from the top, the power bar in from the left, the power
			// buttons and the lift button in from the right, the gauge lights down from the top and
			// the balance meter up from the bottom.
			GameObject timer = Obj("HOLDER_TIMER", null, null, new Vector3(0, 8, 0));
			tk2dSprite timerBar = Sprite("TimerBar", timer.transform, "TimerBar");
			Obj("TimerBar_Start", timer.transform, null, new Vector3(-3, 8, 0));
			Obj("TimerBar_End", timer.transform, null, new Vector3(3, 8, 0));
			Obj("TimerBarPosition", null, null, new Vector3(0, 4, 0));
			Obj("TimerBarOutPosition", null, null, new Vector3(0, 8, 0));

			common.medalBar.transform.SetParent(Obj("HOLDER_MEDALCOUNT", null, null, new Vector3(-6, 8, 0)).transform, false);
			Obj("MedalCountPosition", null, null, new Vector3(-6, 4, 0));
			Obj("MedalCountOutPos", null, null, new Vector3(-6, 8, 0));

			GameObject power = Obj("HOLDER_POWERBAR", null, null, new Vector3(-12, 0, 0));
			tk2dSprite powerBar = Sprite("PowerBar", power.transform, "PowerBar");
			Obj("PowerBar_Start", power.transform, null, new Vector3(-12, -2, 0));
			Obj("PowerBar_End", power.transform, null, new Vector3(-12, 2, 0));
			Obj("PowerBarScenePos", null, null, new Vector3(-6, 0, 0));

			GameObject buttons = Obj("PowerButtonHolder", null, null, new Vector3(12, -3, 0));
			Button("PowerButton", buttons.transform, "PowerButton");
			Button("PowerButton2", buttons.transform, "PowerButton2");
			Obj("PowerButtonScenePos", null, null, new Vector3(6, -3, 0));
			Obj("PowerButtonOutPos", null, null, new Vector3(12, -3, 0));

			Button("LiftButton").transform.position = new Vector3(12, -3, 0);
			Obj("LiftButtonScenePos", null, null, new Vector3(6, -3, 0));

			GameObject gauge = Obj("GaugeLight_BG", null, null, new Vector3(0, 8, 0));
			for (int i = 1; i <= 3; i++) Sprite("light" + i, gauge.transform);
			Obj("GaugeLightScenePos", null, null, new Vector3(0, 4, 0));
			GameObject meter = Obj("Balance Meter Holder", null, null, new Vector3(0, -8, 0));
			Sprite("Cursor", meter.transform);
			Obj("BalanceMeterScenePos", null, null, new Vector3(0, -3, 0));

			// The scoreboard drops in from above; the player's and the alien's rows swap places.
			GameObject score = Obj("HOLDER_SCOREBOARD", null, null, new Vector3(0, 12, 0));
			Transform scoreEnd = Obj("ScoreboardEndPos", null, null, new Vector3(0, 2, 0)).transform;
			Obj("1st_Placeholder", score.transform, null, new Vector3(0, 12.5f, 0));
			Obj("2nd_Placeholder", score.transform, null, new Vector3(0, 11.5f, 0));
			Sprite("BG_PlayerScore", score.transform);
			Sprite("BG_AlienScore", score.transform);
			Text("PlayerName", score.transform, "playerNameText");
			Text("AlienName", score.transform, "alienNameText");
			tk2dTextMesh[] playerScores = Texts("PlayerScore", 3, score.transform);
			tk2dTextMesh[] alienScores = Texts("AlienScore", 3, score.transform);
			Obj("tapToContinueText");

			// The slide between attempts: the logo moves from the right to the end position.
			Add<MeshRenderer>(Obj("TransitionBlack", null, "TransitionBlack"));
			Obj("TransitionLogo", null, "TransitionLogo", new Vector3(20, 0, 0));
			Transform transitionEnd = Obj("TransitionEndPos").transform;
			GameObject loading = Text("LoadingText").gameObject;
			loading.SetActive(false);

			common.pause.tk2dPowerBarWeight = powerBar;
			common.pause.tk2dTimerBarWeight = timerBar;

			Add<Weightlifting_StatesManager>(manager);
			Add<Weightlifting_Timer>(manager, t =>
			{
				t.goReady = new[] { ready.transform, go.transform, tutorial.transform, page2.transform };
				t.playButtonCollider = play.GetComponent<Collider>();
				t.audioReady = Clip("ready"); t.audioGo = Clip("go"); t.audioDrop = Clip("drop"); t.audioLight = Clip("light");
			});
			Add<Weightlifting_SelectWeight>(manager, s => { s.audioPlus = Clip("plus"); s.audioMinus = Clip("minus"); });
			Add<Weightlifting_Rounds>(manager);
			Add<Scoreboard>(manager, s =>
			{
				s.HolderObject = score.transform; s.holderEndPos = scoreEnd;
				s.playerScores = playerScores; s.alienScores = alienScores;
			});
			Add<PowerMash>(manager, p =>
			{
				p.goPowerButton = new GameObject[2];
				p.tk2dPowerButton = new tk2dSprite[2];
				p.fPower = 5;
				p.fLimit = new[] { 0f, 100f };
				p.fPowerBuld = new[] { 3f, 6f, 9f, 12f, 15f };
				p.fMinusPower = new[] { 2f, 4f, 6f, 8f };
			});
			Add<Weightlifting_ResetGame>(manager, r => { r.tStartEnd = transitionEnd; r.iSpeed = 10; r.goLoadingText = loading; });
			Add<Weightlifting_Balance>(manager);
		}
	}
}
