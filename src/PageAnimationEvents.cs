/*
 * Relays cutscene steps to shared singletons. It swaps the group expression sprite, advances
 * CutsceneManager's page counter, and starts or stops music and sound clips picked by index from
 * the inspector arrays. FadeSprite fades the square sprite's alpha out or in over time.
 */
using System.Collections;
using UnityEngine;


public class PageAnimationEvents : MonoBehaviour {

	public AudioClip[] cutSceneMusic;
	public AudioClip[] cutSceneSound;
	public GameObject squareSprite;
	public GameObject groupExpressions;

	/// <summary>
	/// Only 1 and 2 change the sprite; any other number leaves it as it is.
	/// </summary>
	public void ChangeSprite(int spriteNum){

		if (spriteNum == 1) {			
			groupExpressions.GetComponent<tk2dSprite>().SetSprite("CharactersPage04");
		}

		if (spriteNum == 2) {			
			groupExpressions.GetComponent<tk2dSprite>().SetSprite("CharactersPage05");
		}

	}
	public void ChangeScene(){
		// Only bumps the counter on the shared CutsceneManager instance; acting on the new page is
		// left to that class.
		CutsceneManager.instance.changePage +=1;
	}

	public void PlayMusicEvent(int musicClip)
	{
		// The index must lie within cutSceneMusic, or the array access throws.
		SoundManager.instance.PlayMusic(cutSceneMusic [musicClip]);
	}
	public void StopMusicEvent(){
		SoundManager.instance.StopMusic();
	}

	public void PlaySoundEvent(int soundClip)
	{
		SoundManager.instance.PlaySingle(cutSceneSound [soundClip]);
	}
	public void StopSoundEvent(){
		SoundManager.instance.StopSingle();
	} 

	/// <summary>
	/// transValue 1 fades alpha from 1 to 0 and 2 fades it from 0 to 1. Any other value ends at
	/// once. t grows by 0.7 per second of scaled time, so a fade takes about 1/0.7 ≈ 1.43 seconds
	/// and stalls while timeScale is 0.
	/// </summary>
	IEnumerator FadeSprite(int transValue){
		float t = 0f;
		if (transValue == 1) {

			float alphaValue = 1f;

			while (alphaValue > 0f) {
				t += 0.7f * Time.deltaTime;
				alphaValue = Mathf.Lerp (1f, 0f, t);
				squareSprite.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, alphaValue);
				Debug.Log (alphaValue);
				yield return null;
			}
		}

		if (transValue == 2) {

			float alphaValue = 0f;

			while (alphaValue < 1f) {
				t += 0.7f * Time.deltaTime;
				alphaValue = Mathf.Lerp (0f, 1f, t);
				squareSprite.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, alphaValue);
				Debug.Log (alphaValue);
				yield return null;
			}

		}
	}
}
