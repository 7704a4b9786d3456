// Scene 11: the podium. PodiumScript decides the result from what the event saved; the medals,
// gold, unlock notice and "play next" follow.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Podium
	{
		public static void Build()
		{
			// The main camera sits 5 up and 20 back. The GUI camera, tagged GuiCamera, sits at z
			// -100.
			Camera("Main Camera", "MainCamera", new Vector3(0, 5, -20));
			Camera("Gui Camera", "GuiCamera", new Vector3(0, 0, -100));
			Sound();
			Add<CurrencyManager>(Obj("CurrencyManager"));
			Text("gold", null, "gold");
			EventCommon.Medals();

			GameObject player = Obj("Player");
			GameObject rig = EventCommon.Characters(player.transform);
			// There are two animation managers: one drives the rig from EventCommon.Characters and
			// the other the alien's AnimatorAlien. Both are handed to PodiumScript along with a
			// goldForWin of 100.
			var playerAnimation = Add<CharacterAnimationManager>(Obj("characterAnimation", null, "characterAnimation"), a => a.PlayerCharacter = rig);
			GameObject alien = Obj("Alien");
			Add<MeshRenderer>(alien);
			Add<ChangePuiyoColour>(alien);
			GameObject alienRig = Obj("AnimatorAlien", alien.transform, "AnimatorAlien");
			Add<Animator>(alienRig);
			var alienAnimation = Add<CharacterAnimationManager>(Obj("characterAlien", null, "characterAlien"), a => a.PlayerCharacter = alienRig);

			Add<PodiumScript>(Obj("Podium Manager", null, "AdMob"), p =>
			{
				p.goldForWin = 100;
				p.playerAnimation = playerAnimation;
				p.alienAnimation = alienAnimation;
			});

			// The billboard holds the badge sprite, the message text and a dummyBadge box.
			GameObject billboard = Obj("Billboard_Podium");
			Sprite("Badge", billboard.transform);
			Text("Message", billboard.transform);
			Box("dummyBadge", billboard.transform);
			Add<LockLevels>(Obj("LockLevels"));
			Add<PlayNextMode>(Obj("PlayNextMode"));
			Add<AndroidBackButton>(Obj("AndroidBackButton"));
		}
	}
}
