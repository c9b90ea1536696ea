/*
 * Plays named one-shot clips, loaded from Resources/Sound, through the AudioSource assigned in the
 * scene.
 */
using UnityEngine;

public enum SoundName
{
    umenucl01,
    GetAward,
}

public class AudioManager : MonoSingletonBase<AudioManager>
{
    public AudioSource audioSource;

    public void PlaySound(SoundName soundName)
    {
        audioSource.PlayOneShot(Resources.Load<AudioClip>("Sound/" + soundName));
    }
}
