/*
 * Runs the main menu scene, switching among the main, bicycle selection, level selection, exit and
 * loading panels, letting the player browse four bicycles, buy the three paid ones with coins kept
 * in PlayerPrefs, and choose a level before the "Game" scene loads. The public methods are UI
 * callbacks, and most of them play a click sound through Bgsoundscript. Update redraws the coin
 * text, level buttons and bicycle view every frame from PlayerPrefs and the static bicyclenum. So
 * the buy and browse methods only change that state, and the next frame shows the result.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;


public class Menu : MonoBehaviour {

    /// <summary>
    /// The four navigation panels are toggled together so that usually one is visible; the "unlock"
    /// button hides three of them and shows none.
    /// </summary>
    public GameObject MenuPenal, Levelselection,ExitPenal,Loading,levelselectionssobj,bicycleselectionPanel, gerajobj;

    public static string LevelName;
    /// <summary>
    /// Set by LevelSelection and also saved as "lvlselec"; being static, it keeps its value when
    /// the next scene loads.
    /// </summary>
    public static int Level;

    void Start()
    {
        // Restores normal time flow, since a scene left paused or slowed would otherwise carry its
        // time scale into the menu.
        Time.timeScale = 1;
        

        // A stored "nextlvl" of 100 makes the menu open straight on level selection; it is reset
        // to 0 first so the jump happens only once.
        if (PlayerPrefs.GetInt("nextlvl") == 100)
        {
            PlayerPrefs.SetInt("nextlvl", 0);
            Levelselection.SetActive(true);
            bicycleselectionPanel.SetActive(false);
            MenuPenal.SetActive(false);
        }
        gerajobj.SetActive(true);
        AdsManager.Instance.HideBanner();
    }
    
    public GameObject[] bicycles;
    public GameObject[] lockabled;
    /// <summary>
    /// Index 0 to 3 of the bicycle shown on the selection panel. Being static, it survives a reload
    /// of this scene within the session.
    /// </summary>
    public static int bicyclenum = 0;
    /// <summary>
    /// buyBtn and SelectBtn line up with bicycles by index, and Update indexes entries 0 to 3, so
    /// each array needs at least four elements.
    /// </summary>
    public GameObject[] buyBtn;
    public GameObject[] SelectBtn;
    public GameObject buymorecoins;
    IEnumerator bannerads()
    {
        int count = 0;
        while (count <= 15)
        {
            yield return new WaitForSeconds(0f);
            count++;
        }
    }
    public void closepanels()
    {
        buymorecoins.SetActive(false);
        Bgsoundscript.Instance.clicksoundplay();
    }
    public void watchvideos()
    {
        Bgsoundscript.Instance.clicksoundplay();
        AdsManager.Instance.ShowRewardedUnityAppLovin();
    }

    public Text coinss;
    void Update()
    {
        coinss.text = string.Empty+PlayerPrefs.GetInt("coins");
        // "Unlocked" is an inclusive highest level index: with Unlocked = 2, children 0, 1 and 2
        // of levelselectionssobj become clickable, so that object needs at least Unlocked + 1
        // children.
        for (var i = 0; i <= PlayerPrefs.GetInt("Unlocked"); i++)
        {
            levelselectionssobj.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }
        // Each branch hides all four bicycles, buy buttons and select buttons, then shows the ones
        // for bicyclenum. Bicycle 0 ends with only its select button visible.
        if (bicyclenum == 0) {
            for (var i = 0; i <= 3; i++)
            {
                bicycles[i].SetActive(false);
            }
            bicycles[0].SetActive(true);
            for (var i = 0; i <= 3; i++)
            {
                buyBtn[i].SetActive(false);
            }
            buyBtn[0].SetActive(false);
            for (var i = 0; i <= 3; i++)
            {
                SelectBtn[i].SetActive(false);
            }
            SelectBtn[0].SetActive(true);
        }
        if (bicyclenum == 1) {
            for (var i = 0; i <= 3; i++)
            {
                bicycles[i].SetActive(false);
            }
            bicycles[1].SetActive(true);
            for (var i = 0; i <= 3; i++)
            {
                buyBtn[i].SetActive(false);
            }
            buyBtn[1].SetActive(true);
            for (var i = 0; i <= 3; i++)
            {
                SelectBtn[i].SetActive(false);
            }
            SelectBtn[1].SetActive(true);

            // The buy button for bicycle 1 stays visible until buy1 sets "bikeselec2k" to 1; after
            // that, only the select button remains.
            if (PlayerPrefs.GetInt("bikeselec2k") == 1) {
                buyBtn[1].SetActive(false);
                SelectBtn[1].SetActive(true);
            } 

        }
        if (bicyclenum == 2) {
            for (var i = 0; i <= 3; i++)
            {
                bicycles[i].SetActive(false);
            }
            bicycles[2].SetActive(true);
            for (var i = 0; i <= 3; i++)
            {
                buyBtn[i].SetActive(false);
            }
            buyBtn[2].SetActive(true);
            for (var i = 0; i <= 3; i++)
            {
                SelectBtn[i].SetActive(false);
            }
            SelectBtn[2].SetActive(true);
            // Same ownership check as bicycle 1, using the flag that buy2 sets.
            if (PlayerPrefs.GetInt("bikeselec4k") == 1) {
                buyBtn[2].SetActive(false);
                SelectBtn[2].SetActive(true);
            }

        }
        if (bicyclenum == 3) {
            for (var i = 0; i <= 3; i++)
            {
                bicycles[i].SetActive(false);
            }
            bicycles[3].SetActive(true);
            for (var i = 0; i <= 3; i++)
            {
                buyBtn[i].SetActive(false);
            }
            buyBtn[3].SetActive(true);
            for (var i = 0; i <= 3; i++)
            {
                SelectBtn[i].SetActive(false);
            }
            SelectBtn[3].SetActive(true);
            // Same ownership check, using the flag that buy3 sets.
            if (PlayerPrefs.GetInt("bikeselec6k") == 1) {
                buyBtn[3].SetActive(false);
                SelectBtn[3].SetActive(true);
            }

        }

    }
    /// <summary>
    /// Costs 2000 coins. With 2500 coins the player is left with 500, ownership is saved in
    /// "bikeselec2k", and the bicycle becomes the current "bikeselec". With 1999 or fewer nothing
    /// is spent and the buy-more-coins panel opens.
    /// </summary>
    public void buy1() {
        if (PlayerPrefs.GetInt("coins")>= 2000)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins")- 2000);
            buyBtn[1].SetActive(false);
            PlayerPrefs.SetInt("bikeselec", 1);
            PlayerPrefs.SetInt("bikeselec2k", 1);
           
        } else
        {
            buymorecoins.SetActive(true);
        }
        Bgsoundscript.Instance.clicksoundplay();
    }
    /// <summary>
    /// Same purchase flow as buy1, at 4000 coins, recording ownership in "bikeselec4k" and setting
    /// "bikeselec" to 2.
    /// </summary>
    public void buy2()
    {
        if (PlayerPrefs.GetInt("coins") >= 4000)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 4000);
            buyBtn[2].SetActive(false);
            PlayerPrefs.SetInt("bikeselec", 2);
            PlayerPrefs.SetInt("bikeselec4k", 1);

        }
        else
        {
            buymorecoins.SetActive(true);
        }
        Bgsoundscript.Instance.clicksoundplay();

    }
    /// <summary>
    /// Same purchase flow as buy1, at 6000 coins, recording ownership in "bikeselec6k" and setting
    /// "bikeselec" to 3.
    /// </summary>
    public void buy3()
    {
        if (PlayerPrefs.GetInt("coins") >= 6000)
        {
            PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - 6000);
            buyBtn[3].SetActive(false);
            PlayerPrefs.SetInt("bikeselec", 3);
            PlayerPrefs.SetInt("bikeselec6k", 1);

        }
        else
        {
            buymorecoins.SetActive(true);
        }
        Bgsoundscript.Instance.clicksoundplay();
    }

    public void bicyclePlay() {
        MenuPenal.SetActive(false);
        Levelselection.SetActive(true);
        bicycleselectionPanel.SetActive(false);
        ExitPenal.SetActive(false);
        Bgsoundscript.Instance.clicksoundplay();

    }
    /// <summary>
    /// Dispatches by the string set on each UI button. The checks are separate ifs, so a name
    /// matching none of them only plays the click sound at the end.
    /// </summary>
    public void Buttons(string buttonName)
    {
        if (buttonName == "play")
        {
            MenuPenal.SetActive(false);
            Levelselection.SetActive(false);
            bicycleselectionPanel.SetActive(true);
            ExitPenal.SetActive(false);    
            AdsManager.Instance.HideBanner();
        }
        if (buttonName == "rateus")
        {
            // Opens the game's store page.
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntbike");
        }
        if (buttonName == "more")
        {
           Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
        }
        if (buttonName == "share")
        {
            SocialNetworks.ShareURL("Rickless Stunt Rider- Racing Bicycle Game : ", "https://play.google.com/store/apps/details?id=com.example.stuntbike");
        }
    
        if (buttonName == "exit")
        {
            MenuPenal.SetActive(false);
            Levelselection.SetActive(false);
            bicycleselectionPanel.SetActive(false);
            ExitPenal.SetActive(true);
        }
        if (buttonName == "yes")
        {
            Application.Quit();
        }
        if (buttonName == "no")
        {
            MenuPenal.SetActive(true);
            Levelselection.SetActive(false);
            bicycleselectionPanel.SetActive(false);
            ExitPenal.SetActive(false);  
        }      
        if (buttonName == "Home")
        {
            Loading.SetActive(true);
            // The loading panel is shown before the synchronous load of "MainMenu", so it is on
            // screen while the scene changes.
            Application.LoadLevel("MainMenu");
        }
        if (buttonName == "purchase")
        {
        }

        if (buttonName == "restore")
        {
        }
        if (buttonName == "unlock")
        {
            MenuPenal.SetActive(false);
            Levelselection.SetActive(false);
            ExitPenal.SetActive(false);
        }
        // Steps back one screen based on which panel is active, testing level selection, then
        // bicycle selection, then main, then exit. The first match wins.
        if (buttonName == "back") {
            if (Levelselection.activeSelf)
            {
                MenuPenal.SetActive(false);
                Levelselection.SetActive(false);
                bicycleselectionPanel.SetActive(true);
                ExitPenal.SetActive(false);
            }
            else if (bicycleselectionPanel.activeSelf) {
                MenuPenal.SetActive(true);
                Levelselection.SetActive(false);
                bicycleselectionPanel.SetActive(false);
                ExitPenal.SetActive(false);
                AdsManager.Instance.HideBanner();
            }
            else if (MenuPenal.activeSelf)
            {
                MenuPenal.SetActive(false);
                Levelselection.SetActive(false);
                ExitPenal.SetActive(true);
            }
            else if (ExitPenal.activeSelf)
            {
                MenuPenal.SetActive(true);
                Levelselection.SetActive(false);
                ExitPenal.SetActive(false);
            }
        }
        Bgsoundscript.Instance.clicksoundplay();
    }
    /// <summary>
    /// bicycles0 to bicycles3 save their index as "bikeselec" and move to level selection.
    /// </summary>
    public void bicycles0()
    {
        PlayerPrefs.SetInt("bikeselec", 0);
        bicycleselectionPanel.SetActive(false);
        Levelselection.SetActive(true);
        MenuPenal.SetActive(false);
        ExitPenal.SetActive(false);
        Bgsoundscript.Instance.clicksoundplay();
    }
    public void bicycles1()
    {
        PlayerPrefs.SetInt("bikeselec", 1);
        bicycleselectionPanel.SetActive(false);
        Levelselection.SetActive(true);
        MenuPenal.SetActive(false);
        ExitPenal.SetActive(false);
        Bgsoundscript.Instance.clicksoundplay();
    }
    public void bicycles2()
    {
        PlayerPrefs.SetInt("bikeselec", 2);
        bicycleselectionPanel.SetActive(false);
        Levelselection.SetActive(true);
        MenuPenal.SetActive(false);
        ExitPenal.SetActive(false);
        Bgsoundscript.Instance.clicksoundplay();
    }
    public void bicycles3()
    {
        PlayerPrefs.SetInt("bikeselec", 3);
        bicycleselectionPanel.SetActive(false);
        Levelselection.SetActive(true);
        MenuPenal.SetActive(false);
        ExitPenal.SetActive(false);
        Bgsoundscript.Instance.clicksoundplay();
    }


    public void bicycleselectionFun() {
        bicycleselectionPanel.SetActive(false);
        Levelselection.SetActive(true);
        MenuPenal.SetActive(false);
        ExitPenal.SetActive(false);
        Bgsoundscript.Instance.clicksoundplay();

    }
    /// <summary>
    /// Wraps forward, so 3 goes to 0.
    /// </summary>
    public void bicycleNext() {
        bicyclenum++;
        if (bicyclenum > 3)
        {
            bicyclenum = 0;
        }
        Bgsoundscript.Instance.clicksoundplay();
    }
    /// <summary>
    /// Wraps backward, so 0 goes to 3.
    /// </summary>
    public void bicyclePrev() {
        bicyclenum--;
        if (bicyclenum < 0)
        {
            bicyclenum = 3;
        }
        Bgsoundscript.Instance.clicksoundplay();
    }


        public void bicycleBack()
    {

    }

    public void LevelSelection(int LevelNum)
    {
        Levelselection.SetActive(false);
        Loading.SetActive(true);
        Level = LevelNum;
        PlayerPrefs.SetInt("lvlselec",Level);
        // Invoke finds nat by its name, so renaming nat without changing this string silently
        // stops the scene load. The load starts after 5 seconds.
        Invoke("nat",5.0f);
        Bgsoundscript.Instance.clicksoundplay();
    
        // Started by name, so the coroutine must keep the name failedads.
        StartCoroutine("failedads");
       
    }
    IEnumerator failedads()
    {
        int count = 0;
        // Counts 0 through 15, yielding 16 times with a zero wait, which spans about 16 frames.
        while (count <= 15)
        {
            yield return new WaitForSeconds(0f);
            count++;
        }
    }
    public void nat() {
        // Starts loading the "Game" scene in the background; the level it plays is in Level and
        // "lvlselec".
        Application.LoadLevelAsync("Game");
    }
    public void fnc_totalEnemy(int totalEnemy)
    {
        
    }
}
