// Scene 1: the intro cutscene. Seven pages under the page manager; a tap turns the page and the
// pages' animations call PageAnimationEvents, the voice and the face.
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Cutscene
	{
		/// <summary>
		/// Builds the camera, the sound and seven pages under the page manager; only the first page
		/// starts active.
		/// </summary>
		public static void Build()
		{
			Camera("Main Camera", "MainCamera");
			Sound();
			GameObject holder = Obj("CutScenePageHolder", null, null, new Vector3(0, 0, 10));
			GameObject pages = Obj("CutScenePageManager", null, null, new Vector3(0, -50, 10));
			GameObject square = Obj("squareSprite");
			Add<tk2dSprite>(square);
			for (int i = 0; i < 7; i++)
			{
				GameObject page = Obj("CutScenePage" + (i + 1), pages.transform);
				page.SetActive(i == 0);
				Add<PageAnimationEvents>(page, e =>
				{
					e.cutSceneMusic = Clips("cutsceneMusic", 2);
					e.cutSceneSound = Clips("cutsceneSound", 4);
					e.squareSprite = square;
					// The init runs at once inside Add, so i is still this page's index when the
					// lambda reads it.
					e.groupExpressions = Sprite("GroupExpressions" + (i + 1), page.transform).gameObject;
				});
				Animator anim = Add<Animator>(page);
				// Each page's two-second clip carries its events; only pages 1, 3, 4, 6 and 7 get
				// one.
				if (i == 0) anim.Clip("", 2f, (0.1f, "PlayMusicEvent", 0));
				if (i == 3) anim.Clip("", 2f, (0.5f, "ChangeSprite", 1), (1.5f, "ChangeSprite", 2));
				if (i == 5) anim.Clip("", 2f, (0.2f, "PlaySoundEvent", 1));
				if (i == 6) anim.Clip("", 2f, (1.5f, "StopMusicEvent", null));
				if (i == 2)
				{
					GameObject face = Obj("Face", page.transform);
					Add<MeshRenderer>(face);
					// Only the third page has the face, the facial script and the voice manager
					// with its own source.
					Add<FacialAnimationScript>(page, f => f.characterFace = face);
					Add<CharacterVoiceManager>(page, v => { v.voiceSource = Source(page); v.voiceSelectScreen = Clips("voiceSelect", 4); });
					anim.Clip("", 2f, (0.3f, "ChangeFaceString", "Happy"), (0.3f, "PlayAudioSelectScreen", 0), (1f, "ChangeFaceFloat", 8f));
				}
			}
			// The manager is made last and given the page manager and the holder.
			Add<CutsceneManager>(Obj("CutsceneManager"), m => { m.cutScenePageManager = pages; m.cutScenePageHolder = holder; });
		}
	}
}
