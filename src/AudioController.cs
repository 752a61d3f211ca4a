/*
 * Gives each game sound its own public method for UI events to call. Each method hands its clip to
 * the inherited PlayAudio, which plays nothing while the global sound setting is off.
 */
using UnityEngine;

public class AudioController : MyAudio
{
    public AudioClip infoMessageClip;
    public AudioClip BtnClip;
    public AudioClip CalculateClip;
    public AudioClip MouseClickClip;
    public AudioClip KeyboardClickClip;
    public AudioClip GameShotClip;
    /// <summary>
    /// Second shot clip, played right after GameShotClip by Play_GameShotClickAudio.
    /// </summary>
    public AudioClip GameShotClip2;
    public AudioClip EatClip;
    public AudioClip DrinkingClip;
    public void Play_InfoMessageAudio()
    {
        PlayAudio(infoMessageClip);
    }
    public void Play_BtnAudio()
    {
        PlayAudio(BtnClip);
    }

    public void Play_CalculateAudio()
    {
        PlayAudio(CalculateClip);
    }
    public void Play_MouseClickAudio()
    {
        PlayAudio(MouseClickClip);
    }
    public void Play_KeyboardClickAudio()
    {
        PlayAudio(KeyboardClickClip);
    }
    /// <summary>
    /// Makes two PlayAudio calls in a row on the one shared AudioSource.
    /// </summary>
    public void Play_GameShotClickAudio()
    {
        PlayAudio(GameShotClip);
        PlayAudio(GameShotClip2);
    }
    public void Play_EatAudio()
    {
        PlayAudio(EatClip);
    }
    public void Play_DrinkingAudio()
    {
        PlayAudio(DrinkingClip);
    }
}
