/*
 * Runs one timed bike level. After a three-second tilt hint, the 180-second countdown and HUD
 * start. Running out of time, or a failedcalling or completecalling PlayerPrefs flag of 100, ends
 * the level once through coroutines that wait some frames before showing panels, sounds and ads.
 * The PlayerPrefs value tiltcontrol carries state between Start, the delayed tiltgmm call and
 * Update.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scriptt : MonoBehaviour
{

	public GameObject Failedpanel, Completpanel ,  PausedPanel ;
	public GameObject[] bikes;
	public Text ScoreText,timeText,bikespeednow;
	public float timer;
	public bool onetime;


	int minutes,seconds;
	public GameObject tiltgm , Hudall;
	void Start()
	{
		bikespeednow.text = "" + PlayerPrefs.GetInt ("bikeSpeedS");
		tiltgm.SetActive (true);
		// While this is 100, Update keeps the countdown and HUD off; tiltgmm switches it to 200.
		PlayerPrefs.SetInt ("tiltcontrol", 100);
		Invoke ("tiltgmm", 3);
		onetime = false;
		timer = 180f;
		minutes = Mathf.FloorToInt(timer / 60F);
		seconds = Mathf.FloorToInt(timer - minutes * 60);
		// bikeselec must be a valid index into bikes.
		bikes [PlayerPrefs.GetInt ("bikeselec")].SetActive(true);
		// tally1 and tally2 invoke each other, so the two tally sounds loop with two- and
		// three-second gaps.
		Invoke ("tally1", 5);
		Hudall.SetActive(false);
		AdsManager.Instance.HideBanner ();
    }
	void tally1()
	{
		Bgsoundscript.Instance.tallysoundplayed1 ();
		Invoke ("tally2", 2);
	}
	void tally2()
	{
		Bgsoundscript.Instance.tallysoundplayed2 ();
		Invoke ("tally1", 3);
	}
	void tiltgmm()
	{
		tiltgm.SetActive (false);
		PlayerPrefs.SetInt ("tiltcontrol", 200);
	}
	/// <summary>
	/// Rounding the seconds can reach 60; for example, 119.6 gives 1 minute and 60 seconds, which
	/// is carried over to show 02:00.
	/// </summary>
	public void UpdateLevelTimer(float totalSeconds)
	{
		int minutes = Mathf.FloorToInt(totalSeconds / 60F);
		int seconds = Mathf.RoundToInt(totalSeconds % 60F);
		if (seconds == 60)
		{
			seconds = 0;
			minutes += 1;
		}
		timeText.text = minutes.ToString("00") + ":" + seconds.ToString("00");
	}

    void Update()
    {
		if (PlayerPrefs.GetInt ("tiltcontrol") == 200) {
			// Mathf.Max stops the timer at zero so the display never goes negative.
			timer = Mathf.Max (timer - Time.deltaTime, 0f);
			UpdateLevelTimer (timer);
			bikespeednow.text = "" +  PlayerPrefs.GetInt ("bikeSpeedS") ;
			Hudall.SetActive(true);
		} 
		// onetime makes the fail sequence start only once, and not at all after a crash or a finish.
		if (timer <= 0f && onetime == false) {
			timer = 0f;
			onetime = true;
			Hudall.SetActive(false);
			StartCoroutine ("failedads");
			StartCoroutine ("failedadspanel");
		} 
		// Resetting the flag to 0 starts the coroutines once per signal, and setting onetime
		// blocks the timeout path.
		if (PlayerPrefs.GetInt("failedcalling") == 100) {
			Hudall.SetActive(false);
			StartCoroutine ("failedadspanel");
			StartCoroutine ("failedads");
			onetime = true;
			PlayerPrefs.SetInt ("failedcalling", 0);
		}
		if (PlayerPrefs.GetInt("completecalling") == 100) {
			StartCoroutine ("completpanels");
			StartCoroutine ("completads");
			Hudall.SetActive(false);
			onetime = true;
			PlayerPrefs.SetInt ("completecalling", 0);
		}
    }
	/// <summary>
	/// WaitForSeconds(0) resumes on a later frame, so the loop delays the panel by 51 yields.
	/// </summary>
	IEnumerator completpanels()
	{
		Bgsoundscript.Instance.completedsoundplayed ();
		int count = 0;
		while (count <= 50) {
			yield return new WaitForSeconds (0);
			count++;
		}
		Completpanel.SetActive (true);
		AdsManager.Instance.mediumtopright ();
	}
	IEnumerator failedadspanel()
	{
		Bgsoundscript.Instance.failedsoundplayed ();
		int count = 0;
		// Twenty-six yields, so the panel appears before failedads shows its ad after 46.
		while (count <= 25) {
			yield return new WaitForSeconds (0);
			count++;
		}
		Failedpanel.SetActive (true);
		AdsManager.Instance.mediumtopright ();
	}
	IEnumerator failedads()
	{Bgsoundscript.Instance.failedsoundplayed ();
		int count = 0;
		while (count <= 45) {
			yield return new WaitForSeconds (0);
			count++;
		}
		AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp ();
	}
	IEnumerator completads()
	{Bgsoundscript.Instance.tallysoundplayed1 ();
		AdsManager.Instance.ShowBannerAtTopLeft ();
		// The comparison includes equality, so replaying the highest unlocked level pays again;
		// with Unlocked 3 and lvlselec 3, it adds 100 coins and 5 score.
		if (PlayerPrefs.GetInt ("Unlocked") <= PlayerPrefs.GetInt ("lvlselec")) 
		{
			PlayerPrefs.SetInt ("Unlocked", PlayerPrefs.GetInt ("lvlselec"));
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 100);
			PlayerPrefs.SetInt ("Completedscore", PlayerPrefs.GetInt ("Completedscore") + 5);
		}
		int count = 0;
		while (count <= 60) {
			yield return new WaitForSeconds (0);
			count++;
		}
		AdsManager.Instance.CompleteAd_Unity_Admob_Applovin_StartAppIntertitial ();
	}
	public void paused()
	{
		PausedPanel.SetActive (true);
		Bgsoundscript.Instance.clicksoundplay ();
		AdsManager.Instance.ShowBannerAtTopLeft ();
		// A timeScale of 0 zeroes deltaTime, freezing the countdown, and it stalls coroutines
		// waiting on scaled WaitForSeconds.
		Time.timeScale = 0;
	}
	public void resume()
	{
		Time.timeScale = 1;
		PausedPanel.SetActive (false);
		Bgsoundscript.Instance.clicksoundplay ();
		AdsManager.Instance.HideBanner ();
	}
	public void restart()
	{
		// timeScale is restored before leaving, because it persists into the next scene.
		Time.timeScale = 1;
		Application.LoadLevelAsync(Application.loadedLevel);
		Bgsoundscript.Instance.clicksoundplay ();
		AdsManager.Instance.HideBanner ();
	}
	public void menu()
	{
		Time.timeScale = 1;
		Bgsoundscript.Instance.clicksoundplay ();
		Application.LoadLevelAsync("MainMenu");
		AdsManager.Instance.HideBanner ();
	}
	public void next()
	{
		Time.timeScale = 1;
		// Unlike menu, this sets nextlvl to 100 before returning to MainMenu.
		PlayerPrefs.SetInt ("nextlvl", 100);
		Bgsoundscript.Instance.clicksoundplay ();
		Application.LoadLevelAsync("MainMenu");
		AdsManager.Instance.HideBanner ();
	}

}
