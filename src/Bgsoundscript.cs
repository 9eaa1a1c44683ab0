using UnityEngine;

/// <summary>
/// Plays the game's sounds through this object's AudioSource. Kept across scenes and reached
/// through Instance; a second copy, loaded again with the menu scene, destroys itself.
/// </summary>
public class Bgsoundscript : MonoBehaviour {

    public static Bgsoundscript Instance;
    public AudioClip clicksound, tallysound1, tallysound2, completedsound, failedsound;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
    public void clicksoundplay()
    {
        GetComponent<AudioSource>().PlayOneShot(clicksound);
    }
    public void tallysoundplayed1()
    {
        GetComponent<AudioSource>().PlayOneShot(tallysound1);
    }
    public void tallysoundplayed2()
    {
        GetComponent<AudioSource>().PlayOneShot(tallysound2);
    }
    public void completedsoundplayed()
    {
        GetComponent<AudioSource>().PlayOneShot(completedsound);
    }
    public void failedsoundplayed()
    {
        GetComponent<AudioSource>().PlayOneShot(failedsound);
    }
}
