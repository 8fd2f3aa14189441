/*
 * Toggles sound on each call and keeps the state in the PlayerPrefs key MuteValue.
 */
using UnityEngine;

public class MuteScript : MonoBehaviour
{   
    private int muteToggle = 1;

    public void Mute()
    {
        // A missing key reads 0, so the first call mutes and stores 1, and the next call unmutes
        // and stores 0. Any other value changes nothing.
        muteToggle = PlayerPrefs.GetInt("MuteValue");
        if (muteToggle == 1)
        {
            AudioListener.volume = 1f;
            PlayerPrefs.SetInt("MuteValue", 0);
        }
        else if (muteToggle == 0)
        {
            AudioListener.volume = 0f;
            PlayerPrefs.SetInt("MuteValue", 1);
        }
 
    }
}
