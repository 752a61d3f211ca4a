/*
 * Base for sound components: PlayAudio swaps the clip on one shared AudioSource and plays it, but
 * only while GameInformation.isSound is true.
 */
using UnityEngine;

public class MyAudio : MonoBehaviour
{
    public AudioSource Audiosource;

    protected void PlayAudio(AudioClip _clip)
    {
        if (GameInformation.isSound == true)
        {
            Audiosource.clip = _clip;
            Audiosource.Play();
        }
    }
}
