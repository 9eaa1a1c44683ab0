/*
 * Drives the game through Program.Command and Engine.Run and checks screens, PlayerPrefs and
 * printed output. The assembly attribute runs tests one at a time, because Engine, PlayerPrefs,
 * AudioListener and Console are static and shared. Console is redirected only after the
 * constructor's menu load, and Dispose fails any test whose output shows an exception, since
 * Engine.Call logs script exceptions rather than throwing them. Time is counted in 30-frame
 * seconds: Game loads 5 s after a level is chosen, the HUD appears about 3 s later, and the level
 * timer starts at three minutes.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's jobs, through the example's scenes and commands. Each starts from cleared PlayerPrefs
/// and a fresh load of MainMenu; what a player sees or hears is read from what is printed.
/// </summary>
public class GameTests : IDisposable
{
    /// <summary>
    /// Engine.scenes is static and only grows, so scenes are registered once; registering them per
    /// test would add duplicates.
    /// </summary>
    static GameTests() { Program.Scenes(); }

    StringWriter printed = new StringWriter();

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        LoadMenu();
        // Redirecting after the load means the asserts and Dispose see only what this test prints.
        Console.SetOut(printed);
    }

    public void Dispose()
    {
        Assert.DoesNotContain("Exception", printed.ToString());
    }

    static void LoadMenu()
    {
        Application.LoadLevel("MainMenu");
        Engine.Frame();
    }

    static void Do(string line) { Program.Command(line); }

    static bool Shown(string line)
    {
        // Screen lines are indented by depth, so Trim leaves the bare name, text or mark; an
        // inactive object, or one under an inactive parent, has no line.
        return Engine.Screen().Split('\n').Any(l => l.Trim() == line);
    }

    /// <summary>
    /// Gives an empty string while the HUD, and with it timeText, is hidden.
    /// </summary>
    static string TimeText() { return Regex.Match(Engine.Screen(), @"timeText: (.*)").Groups[1].Value; }

    static void StartLevel()
    {
        Do("LevelSelection 1");
        // Five seconds covers the loading delay, so Game has loaded and run its first frames.
        Engine.Run(5);
    }

    [Fact]
    public void MenuOpensOnMainPanelOrOnLevelSelectionAfterNext()
    {
        Assert.True(Shown("MenuPenal"));
        Do("pref coins 300");
        Do("pref nextlvl 100");
        LoadMenu();
        Assert.True(Shown("coins: 300"));
        // Two matches mean the copies rebuilt with the menu destroyed themselves, leaving one of
        // each.
        Assert.Equal(2, Regex.Matches(Engine.Screen(), "AdsManager|Bgsoundscript").Count);
        Assert.True(Shown("Levelselection"));
        Assert.False(Shown("MenuPenal"));
        Assert.Equal(0, PlayerPrefs.GetInt("nextlvl"));
    }

    [Fact]
    public void ButtonsWalkThePanels()
    {
        Do("Buttons play");
        Assert.True(Shown("bicycleselectionPanel"));
        Do("bicycleselectionFun");
        Do("Buttons back");
        Assert.True(Shown("bicycleselectionPanel"));
        Do("Buttons back");
        Assert.True(Shown("MenuPenal"));
        Do("Buttons back");
        Assert.True(Shown("ExitPenal"));
        Do("Buttons no");
        Assert.True(Shown("MenuPenal"));
        Do("Buttons yes");
        Assert.Contains("quit", printed.ToString());
        Do("Buttons exit");
        Do("Buttons Home");
        Assert.True(Shown("MenuPenal"));
        Assert.False(Shown("ExitPenal"));
    }

    [Fact]
    public void RateMoreAndShare()
    {
        Do("Buttons rateus");
        Do("Buttons more");
        Do("Buttons share");
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.stuntbike", printed.ToString());
        Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=Example+Studio", printed.ToString());
        Assert.Contains("share: Rickless Stunt Rider- Racing Bicycle Game : https://play.google.com/store/apps/details?id=com.example.stuntbike", printed.ToString());
    }

    [Fact]
    public void CarouselWrapsAndHidesOwnedBuyButton()
    {
        Do("Buttons play");
        Menu.bicyclenum = 3;
        // From 3, Next wraps to bicycle0, and Prev wraps back to bicycle3.
        Do("bicycleNext");
        Assert.True(Shown("bicycle0"));
        Do("bicyclePrev");
        Assert.True(Shown("bicycle3"));
        Assert.True(Shown("buy3"));
        Do("pref bikeselec6k 1");
        // pref runs no frame, so this Frame is needed before Update reflects the owned bicycle.
        Engine.Frame();
        Assert.False(Shown("buy3"));
        Assert.True(Shown("select3"));
    }

    [Fact]
    public void BuyingTakesCoinsOrAsksForMore()
    {
        Do("pref coins 2500");
        Do("buy1");
        // 2500 less the price of bicycle 1 leaves 500; bicycle 3 costs more than that, so coins
        // stay and buymorecoins opens.
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("bikeselec2k"));
        Assert.Equal(1, PlayerPrefs.GetInt("bikeselec"));
        Do("buy3");
        Assert.Equal(500, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("bikeselec6k"));
        Assert.True(Shown("buymorecoins"));
        Do("closepanels");
        Assert.False(Shown("buymorecoins"));
    }

    [Fact]
    public void WatchingAVideoRewardsCoins()
    {
        Do("watchvideos");
        Assert.Contains("ad: Unity Ads rewardedVideo", printed.ToString());
        Assert.True(Shown("coins: 500"));
    }

    [Fact]
    public void ChoosingABicycleOpensLevelSelection()
    {
        Do("bicycles2");
        Assert.Equal(2, PlayerPrefs.GetInt("bikeselec"));
        Assert.True(Shown("Levelselection"));
    }

    [Fact]
    public void UnlockedLevelsAreInteractable()
    {
        Do("pref Unlocked 2");
        Do("bicycleselectionFun");
        Assert.True(Shown("level3"));
        Assert.True(Shown("level4 (not interactable)"));
    }

    [Fact]
    public void LevelSelectionLoadsGameAfterFiveSeconds()
    {
        Do("LevelSelection 3");
        Assert.Equal(3, PlayerPrefs.GetInt("lvlselec"));
        Assert.True(Shown("Loading"));
        // Counting the command's own frame, 145 frames, about 4.83 s, have passed; 0.2 s adds 6
        // more, past 5 s, and the load happens at the end of that frame.
        Engine.Run(4.8f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SoundToggleMutesAndIsKept()
    {
        Do("soundon");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(20, PlayerPrefs.GetInt("soundd"));
        Assert.True(Shown("sof"));
        printed.GetStringBuilder().Clear();
        Do("Buttons play");
        Assert.DoesNotContain("sound:", printed.ToString());
        // Volume is reset by hand, so the reload must restore muting from the soundd pref.
        AudioListener.volume = 1;
        LoadMenu();
        Assert.True(Shown("sof"));
        Assert.Equal(0, AudioListener.volume);
        Do("soudoff");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("so"));
        Do("Buttons play");
        Assert.Contains("sound: click", printed.ToString());
    }

    [Fact]
    public void LevelStartsWithChosenBicycleAndIntro()
    {
        Do("pref bikeselec 2");
        StartLevel();
        Assert.True(Shown("bike2"));
        Assert.True(Shown("AdsManager") && Shown("Bgsoundscript"));
        Assert.True(Shown("tiltgm"));
        Assert.False(Shown("Hudall"));
        // After the load, the intro lasts about 3 s: at 2.9 s the HUD is still hidden, and at 3.1
        // s it shows with 03:00 left.
        Engine.Run(2.9f);
        Assert.False(Shown("Hudall"));
        Engine.Run(0.2f);
        Assert.True(Shown("Hudall"));
        Assert.False(Shown("tiltgm"));
        Assert.Equal("03:00", TimeText());
    }

    [Fact]
    public void TimerRunsOutIntoTheFailPanelOnce()
    {
        StartLevel();
        // 3 s of intro and 90 s of play leave 01:30 of the three minutes; 90 more bring it to
        // zero, and the fail panel comes within one more second.
        Engine.Run(3 + 90);
        Assert.Equal("01:30", TimeText());
        Engine.Run(90);
        Assert.False(Shown("Failedpanel"));
        Engine.Run(1);
        Assert.True(Shown("Failedpanel"));
        Engine.Run(5);
        // A single interstitial means the fail path does not repeat its ad on later frames.
        Assert.Single(Regex.Matches(printed.ToString(), "ad: Admob interstitial"));
    }

    [Fact]
    public void FailedCallingOpensTheFailPanel()
    {
        StartLevel();
        Do("pref failedcalling 100");
        // A frame of Update is needed to read failedcalling, which the game resets to 0.
        Engine.Run(1);
        Assert.True(Shown("Failedpanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("failedcalling"));
        Engine.Run(185);
        Assert.Single(Regex.Matches(printed.ToString(), "ad: Admob interstitial"));
    }

    [Fact]
    public void CompleteCallingRewardsAndShowsAds()
    {
        StartLevel();
        Do("pref completecalling 100");
        Engine.Run(3);
        Assert.True(Shown("Completpanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("Unlocked"));
        Assert.Equal(100, PlayerPrefs.GetInt("coins"));
        Assert.Equal(5, PlayerPrefs.GetInt("Completedscore"));
        Assert.Contains("ad: show Admob 320x50 at TopLeft", printed.ToString());
        Assert.Contains("ad: show Admob 300x250 at TopRight", printed.ToString());
        Assert.Contains("ad: Unity Ads video", printed.ToString());
        // Running past the whole timer checks that a completed level does not fail later.
        Engine.Run(185);
        Assert.False(Shown("Failedpanel"));
    }

    [Fact]
    public void PauseFreezesTheTimer()
    {
        StartLevel();
        // Five more seconds put the level past its intro, so the timer is running before the
        // pause.
        Engine.Run(5);
        Do("paused");
        Assert.True(Shown("PausedPanel"));
        var frozen = TimeText();
        Engine.Run(3);
        Assert.Equal(frozen, TimeText());
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Assert.DoesNotContain("ad: Unity Ads video", printed.ToString());
        Do("resume");
        Engine.Run(2);
        Assert.False(Shown("PausedPanel"));
        Assert.NotEqual(frozen, TimeText());
    }

    [Fact]
    public void NextRestartAndMenuLoadTheirScenes()
    {
        StartLevel();
        Do("paused");
        Do("restart");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Shown("PausedPanel"));
        Do("next");
        // next returns to MainMenu, index 0, which opens on Levelselection.
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown("Levelselection"));
        StartLevel();
        Do("menu");
        Assert.True(Shown("MenuPenal"));
    }

    [Fact]
    public void LevelTimerCarriesARoundedMinute()
    {
        StartLevel();
        Engine.Run(3);
        // The expected value is 119.6 s shown as 02:00, its rounded value carried into minutes.
        Engine.Behaviours().OfType<scriptt>().Single().UpdateLevelTimer(119.6f);
        Assert.Equal("02:00", TimeText());
    }
}
