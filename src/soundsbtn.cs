/*
 * Keeps the sound toggle icons and the global AudioListener volume in step with the "soundd"
 * preference, where 10 means sound on and 20 means muted.
 */
using UnityEngine;

public class soundsbtn : MonoBehaviour {
    public GameObject so, sof;
    void Start () {
        // With no saved key, sound defaults to on and 10 is saved. Any stored value other than 10
        // or 20 leaves the icons and the volume unchanged.
        if (!PlayerPrefs.HasKey("soundd"))
        {
            so.SetActive(true);
            sof.SetActive(false);
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("soundd", 10);
        }
        else if(PlayerPrefs.GetInt("soundd")== 10)
        {
            so.SetActive(true);
            sof.SetActive(false);
            AudioListener.volume = 1;
        }
        else if (PlayerPrefs.GetInt("soundd") == 20)
        {
            so.SetActive(false);
            sof.SetActive(true);
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("soundd", 20);
        }
	}

    /// <summary>
    /// Called while the "on" icon is showing: it mutes audio, swaps in the "off" icon and saves 20.
    /// </summary>
    public void soundon()
    {
        Bgsoundscript.Instance.clicksoundplay();
        so.SetActive(false);
        sof.SetActive(true);
        AudioListener.volume = 0f;
        PlayerPrefs.SetInt("soundd", 20);
    }
    public void soudoff()
    {
        Bgsoundscript.Instance.clicksoundplay();
        so.SetActive(true);
        sof.SetActive(false);
        AudioListener.volume = 1f; 
        PlayerPrefs.SetInt("soundd", 10);
    }

    void Update () {
		
	}
}
