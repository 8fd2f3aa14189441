using UnityEngine;

/// <summary>
/// Plays the scene's sounds by name: each source holds one clip, named as its callers ask for it.
/// </summary>
public class AudioManagerScript : MonoBehaviour
{
    public AudioSource[] sounds;

    public void Play(string name)
    {
        foreach (AudioSource sound in sounds)
        {
            if (sound.clip.name == name)
            {
                sound.Play();
                return;
            }
        }
    }
}
