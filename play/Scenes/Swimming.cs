// Scene 5: the 50 m swim. 10 units are a metre: the swimmers start on the blocks at x = 0, dive in at
// x = 8 down to y = -12, rise to stroke depth (y = -2) and stroke to the EndLine at x = 500.
// Player's lane z = 0, the alien's z = 10.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Swimming
	{
		public static void Build()
		{
			// On layer 10, which the start-line and end-line rays leave out.
			GameObject character = Box("Character", null, "Character", new Vector3(0, 3, 0), new Vector3(2, 2, 2));
			character.layer = 10;
			EventCommon.Parts p = EventCommon.Build("GameManager", character.transform);
			GameObject gameManager = p.gameManager;
			Add<CharacterPlacementScriptDash>(Obj("CharacterPlacement"));
			Add<Control_Camera>(p.mainCamera.gameObject, c => c.isSwim = true);
			Obj("CameraDistance", null, "CameraDistance");

			// The player's rig: its clips and their effect events.
			p.animator.GetComponent<Animator>().Clip("AnimGetSet", 2f).Clip("AnimSwimStartJump", 2f, (1f, "SpriteAnimation", 6))
				.Clip("AnimSwim", 2f, (0.5f, "SpriteAnimation", 7)).Clip("AnimSwimFalseStart", 2f).Clip("AnimSwimCrossFinish", 2f);
			Add<EffectAnimationSprite>(p.animator, e =>
			{
				e.isSwim = true;
				e.goDive = SpriteAnimator("DiveSplash"); e.goRipple = Obj("Ripple").transform; e.goSwim = SpriteAnimator("SwimSplash");
			});
			Add<CharacterAnimationManager>(Obj("CharacterAnimation", null, "characterAnimation"), m => m.PlayerCharacter = p.animator);

			// The alien in the next lane.
			GameObject alien = Obj("Alien", null, "Alien", new Vector3(0, 3, 10));
			GameObject alienRig = Obj("AnimatorAlien", alien.transform, "AnimatorAlien");
			Add<Animator>(alienRig).Clip("AnimGetSet", 2f).Clip("AnimSwimStartJump", 2f, (1.4f, "SpriteAnimationAlien", 6))
				.Clip("AnimSwim", 2f, (0.5f, "SpriteAnimationAlien", 7)).Clip("AnimSwimCrossFinish", 2f);
			Add<EffectAnimationSpriteAlien>(alienRig, e =>
			{
				e.isSwim = true;
				e.goDive = SpriteAnimator("AlienDiveSplash"); e.goRipple = Obj("AlienRipple").transform; e.goSwim = SpriteAnimator("AlienSwimSplash");
			});
			Add<CharacterAnimationManager>(Obj("CharacterAnimationAlien", null, "characterAlien"), m => m.PlayerCharacter = alienRig);
			Add<AI_Swim>(alien, a =>
			{
				a.iRayLine = 5; a.iDivePosEnd = 2; a.fPowerDive = 5;
				a.tDivePosStart = Obj("AlienDivePosStart", null, null, new Vector3(8, -12, 10)).transform;
				a.aSplash = Clip("alienSplash"); a.aSwimDive = Clip("alienSwimDive"); a.aSwim = Clip("alienSwim");
			});

			// The pool: the start line just ahead of the blocks, the end line 50 m on, from the
			// surface down past stroke depth, across both lanes.
			Box("StartLine", null, "StartLine", new Vector3(8, 2, 5), new Vector3(1, 4, 20));
			Box("EndLine", null, "EndLine", new Vector3(500, -1, 5), new Vector3(1, 6, 20), trigger: true);

			// The countdown graphics, the start prompt and the false-start graphic.
			var ready = new Transform[5];
			string[] readyNames = { "OnYourMark", "GetSet", "Go", "TapToStart", "FalseStart" };
			for (int i = 0; i < 5; i++) ready[i] = Sprite(readyNames[i]).transform;
			Button("StartButton", null, "Start");
			Text("TextTimer", null, "TextTimer", "0.000s");
			GameObject medalHolderEnd = Obj("MedalHolderEndPos", null, null, new Vector3(0, 6, 0));

			// The swim buttons: dive, bash (back to the surface), and the swipe pad of two halves.
			GameObject dive = Button("DiveButton", null, "DiveButton");
			dive.SetActive(false);
			GameObject bash = Button("BashButton", null, "BashButton", "C_1");
			GameObject swipe = Obj("SwipeButton");
			tk2dSprite swipeSprite = Add<tk2dSprite>(swipe);
			Box("PowerButton", swipe.transform, "PowerButton");
			Box("PowerButton2", swipe.transform, "PowerButton2");
			Sprite("PowerBar", null, "PowerBar");
			Obj("PowerBar_Start", null, null, new Vector3(-5, -8, 0));
			Obj("PowerBar_End", null, null, new Vector3(5, -8, 0));

			// The end: the logo slides over to x = -1, under a black cover and a loading text.
			Add<MeshRenderer>(Obj("TransitionBlack", null, "TransitionBlack"));
			Obj("TransitionLogo", null, "TransitionLogo", new Vector3(40, 0, 0));
			GameObject loading = Obj("LoadingText");
			loading.SetActive(false);

			Add<Control_Timer>(gameManager, t =>
			{
				t.goReady = ready;
				t.pauseButtonCollider = p.pause.pauseButton.GetComponent<Collider>();
				t.iRayLine = 5;
				t.medalHolder = p.medalBar.transform; t.medalHolderEndPos = medalHolderEnd.transform;
				t.aOnMark = Clip("onYourMark"); t.aGetSet = Clip("getSet"); t.aGo = Clip("go"); t.aFalse = Clip("falseStart");
			});
			Add<Control_Swim>(gameManager, s =>
			{
				s.goPowerButton = new GameObject[2];
				s.fPower = 5; s.fLimit = new float[] { 0, 100 };
				s.fPowerBuld = new float[] { 5, 10, 20, 30, 40 };
				s.fMinusPower = new float[] { 4, 8, 12, 16 };
				s.fCurPowerRun = new float[] { 15, 25, 35, 45, 50 };
				s.fPowerDive = 1.5f;
				s.goButtonSwipe = swipe; s.goButtonBash = bash; s.goButtonDive = dive; s.tk2dButtonSwipe = swipeSprite;
				s.aFalseStart = Clip("swimFalseStart"); s.aFinish = Clip("finish"); s.aSplash = Clip("splash"); s.aSwimDive = Clip("swimDive"); s.aSwim2 = Clip("swim");
			});
			Add<Control_ResetGame>(gameManager, r =>
			{
				r.isSwim = true;
				r.tStartEnd = Obj("TransitionEnd", null, null, new Vector3(-1, 0, 0)).transform;
				r.iSpeed = 10; r.iLevelSelection = 5; r.goLoadingText = loading;
				r.aPlayerFinish = Clip("playerFinish"); r.aPlayerFinishLast = Clip("playerFinishLast"); r.aAlienFinish = Clip("alienFinish");
			});
			Add<Control_Player>(character, c =>
			{
				c.isSwim = true; c.iDivePosEnd = 2;
				c.tDivePosStart = Obj("DivePosStart", null, null, new Vector3(8, -12, 0)).transform;
			});
			Add<Control_BackUpTrigger>(character);
		}
	}
}
