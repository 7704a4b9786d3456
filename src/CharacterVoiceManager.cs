/*
 * Plays character voice lines grouped by screen or event, with one array of clips per event filled
 * in the Inspector and one shared AudioSource. Each PlayAudio method picks a clip by index from
 * its event's array, assigns it to that source and starts playback. No call order is needed, but
 * voiceSource must be assigned before any method runs.
 */
using UnityEngine;
using UnityEngine.U2D;

public class CharacterVoiceManager : MonoBehaviour
{
    /// <summary>
    /// Every PlayAudio method writes to this one source, so only one voice line sounds at a time
    /// and a later call cuts off the earlier one.
    /// </summary>
    public AudioSource voiceSource;

    [Header("Select Screen")]
    public AudioClip[] voiceSelectScreen;

    [Space]
    [Header("100m Dash")]
    public AudioClip[] voice100mDash;

    [Space]
    [Header("110m Hurdle")]
    public AudioClip[] voiceHurdle;

    [Space]
    [Header("50m Swimming")]
    public AudioClip[] voiceSwimming;

    [Space]
    [Header("Javelin")]
    public AudioClip[] voiceJavelin;

    [Space]
    [Header("Podium Screen")]
    public AudioClip[] voicePodium;

    [Header("Archery")]
    public AudioClip[] voiceArchery;

    [Space]
    [Header("WeightLifting")]
    public AudioClip[] voiceWeightLifting;

    [Space]
    [Header("Hammer Throw")]
    public AudioClip[] voiceHammerThrow;

    [Space]
    [Header("Long Jump")]
    public AudioClip[] voiceLongJump;

    /// <summary>
    /// num must be a valid index into voiceSelectScreen: an out-of-range value or an empty array
    /// throws IndexOutOfRangeException before the clip changes.
    /// </summary>
    public void PlayAudioSelectScreen(int num)
    {
        voiceSource.clip = voiceSelectScreen[num];
        // Play starts the newly assigned clip from the beginning, even if the same clip was
        // already playing.
        voiceSource.Play();
    }

    public void PlayAudio100mDash(int num)
    {
        voiceSource.clip = voice100mDash[num];
        voiceSource.Play();
    }

    public void PlayAudioHurdle(int num)
    {
        voiceSource.clip = voiceHurdle[num];
        voiceSource.Play();
    }

    public void PlayAudioSwimming(int num)
    {
        voiceSource.clip = voiceSwimming[num];
        voiceSource.Play();
    }

    public void PlayAudioJavelin(int num)
    {
        voiceSource.clip = voiceJavelin[num];
        voiceSource.Play();
    }

    public void PlayAudioPodium(int num)
    {
        voiceSource.clip = voicePodium[num];
        voiceSource.Play();
    }

    public void PlayAudioArchery(int num)
    {
        voiceSource.clip = voiceArchery[num];
        voiceSource.Play();
    }

    public void PlayAudioWeightlifting(int num)
    {
        voiceSource.clip = voiceWeightLifting[num];
        voiceSource.Play();
    }

    /// <summary>
    /// Follows the same pattern: num 0 plays the first clip in voiceLongJump.
    /// </summary>
    public void PlayAudioLongJump(int num)
    {
        voiceSource.clip = voiceLongJump[num];
        voiceSource.Play();
    }

    /// <summary>
    /// Out-of-range handling here matches the other methods.
    /// </summary>
    public void PlayAudioHammerThrow(int num)
    {
        voiceSource.clip = voiceHammerThrow[num];
        voiceSource.Play();
    }
}
