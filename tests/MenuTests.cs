/*
 * Covers the main menu scene (scene 0) and the store purchase path. Prefs are cleared only when a
 * test starts, so an Engine.Reset between Open calls stands for another app start with the saved
 * progress kept. SDK calls and opened links are checked as text in the captured console output.
 * Purchases are raised by calling StoreEvents.OnMarketPurchase directly with goods built by
 * SoomlaTest.
 */
using Soomla;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstStartWritesDefaultsOnceAndLaterStartsKeepProgress()
    {
        Open(0);
        Assert.True(PlayerPrefsX.GetBool("isFirstTime"));
        // Passing true as the default makes this pass only if false was actually stored.
        Assert.False(PlayerPrefsX.GetBool("bcts_unlock_remove_ads", true));
        Assert.Equal(1, PlayerPrefs.GetInt("rating_dialog"));
        Assert.Equal(1, PlayerPrefs.GetInt("trackcounter"));
        PlayerPrefs.SetInt("trackcounter", 4);
        // A later start must not rewrite trackcounter, but it raises rating_dialog from 1 to 2, so
        // the value counts starts.
        Engine.Reset();
        Open(0);
        Assert.Equal(4, PlayerPrefs.GetInt("trackcounter"));
        Assert.Equal(2, PlayerPrefs.GetInt("rating_dialog"));
    }

    [Fact]
    public void MenuOpensWithBannerAndLogsTheScreen()
    {
        Open(0);
        Assert.False(Active("RestoreBtn"));
        Assert.False(Active("RateUs"));
        Assert.Equal(1, Count("GSSdk.ShowBanner"));
        Assert.Equal(1, Count("GSSdk.ShowSequence 0"));
        Assert.Equal(1, Count("GSSdk.LogScreen MainMenu Screen"));
    }

    [Fact]
    public void RemovedAdsShowNoBannerNorSequences()
    {
        PlayerPrefsX.SetBool("isFirstTime", true);
        PlayerPrefsX.SetBool("bcts_unlock_remove_ads", true);
        PlayerPrefs.SetInt("trackcounter", 1);
        Open(0);
        Open(1);
        Game.currentLevel = 1;
        Open(2);
        Do("tap Controlls pauseButton");
        // Count matches substrings, so 0 rules out ShowBanner and every ShowSequence across all
        // three scenes and the pause.
        Assert.Equal(0, Count("GSSdk.Show"));
    }

    [Fact]
    public void RatePromptOpensOnEverySeventhVisitAndBlocksTheMenu()
    {
        // Each pass is one more start. The prompt shows only on visits 7 and 14, where visit % 7
        // is 0.
        for (int visit = 1; visit <= 14; visit++)
        {
            Engine.Reset();
            Open(0);
            Assert.Equal(visit % 7 == 0, Active("RateUs"));
        }
        // The prompt from visit 14 is still open, so the mode panel must stay at -8.
        Do("tap MainMenu RaceBtnUp", "wait 1");
        Assert.Equal(-8, X("ModeSelect"));
    }

    [Fact]
    public void RatePromptAnswers()
    {
        // A stored value of 6 makes this Open the seventh visit, which brings up the prompt.
        PlayerPrefs.SetInt("rating_dialog", 6);
        Open(0);
        Do("tap MainMenu hideRateUs");
        Assert.False(Active("RateUs"));
        Do("tap MainMenu RateUsBtn");
        // Rating records a non-empty RatingDate and logs the store link.
        Assert.NotEqual("", PlayerPrefs.GetString("RatingDate"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.trucks", log.ToString());
        Do("tap MainMenu SendEmail");
        Assert.Contains("OpenURL mailto:support@example.com?subject=Feeback&body=", log.ToString());
    }

    [Fact]
    public void ModePanelSlidesInAndOutAndModeLoadsTrackSelection()
    {
        Open(0);
        Do("tap MainMenu RaceBtnUp", "wait 0.6");
        Assert.Equal(0, X("ModeSelect"));
        Do("tap MainMenu HideModeScreen", "wait 0.6");
        Assert.Equal(-8, X("ModeSelect"));
        Do("tap MainMenu SelectMode 2", "wait 0.1");
        Assert.Equal(2, Game.selectedMode);
        Assert.Contains("CareerModeSelect", log.ToString());
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void HelpBlocksTheOtherOverlaysUntilHidden()
    {
        Open(0);
        // With the help screen up, the RaceBtnUp tap is ignored. After HideHelpScreen the same tap
        // brings the panel to 0.
        Do("tap MainMenu HelpBtnUp", "tap MainMenu RaceBtnUp", "wait 0.6");
        Assert.True(Active("HelpScreen"));
        Assert.Equal(-8, X("ModeSelect"));
        Do("tap MainMenu HideHelpScreen", "tap MainMenu RaceBtnUp", "wait 0.6");
        Assert.False(Active("HelpScreen"));
        Assert.Equal(0, X("ModeSelect"));
    }

    [Fact]
    public void BackKeyOpensTheExitDialog()
    {
        Open(0);
        Do("key escape");
        Assert.True(Active("ExitDialog"));
        Do("tap MainMenu NoButtonUp");
        Assert.False(Active("ExitDialog"));
        Assert.False(Engine.QuitRequested);
        // Quitting is only requested; the test reads Engine.QuitRequested instead of ending the
        // process.
        Do("key escape", "tap MainMenu YesButtonUp");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void UpdateScreenMoreFunRestoreAndPause()
    {
        Open(0);
        // HideUpdateScreen, MoreFun, RestoreBtnUp and the pause command are checked only through
        // the panel position and the lines they log.
        Do("tap MainMenu HideUpdateScreen", "wait 0.6", "tap MainMenu MoreFun", "tap MainMenu RestoreBtnUp", "pause");
        Assert.Equal(-8, X("NewUpdate"));
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Games", log.ToString());
        Assert.Contains("MainMenuScene / RestoreBtn", log.ToString());
        Assert.Contains("ExitGame / MainMenuScene", log.ToString());
    }

    [Fact]
    public void RemoveAdsIsAnsweredUnpaid()
    {
        Open(0);
        Do("tap MainMenu RemoveAdsUp");
        Assert.Contains("OnMarketPurchaseStarted: com.example.trucks.remove_ads", log.ToString());
        // The purchase is started but reported unpaid, so ads are not removed and HideBanner is
        // never logged.
        Assert.Contains("not paid", log.ToString());
        Assert.False(PlayerPrefsX.GetBool("bcts_unlock_remove_ads"));
        Assert.Equal(0, Count("HideBanner"));
    }

    [Fact]
    public void PaidPurchaseRemovesAdsOnceAndOnlyForTheFirstId()
    {
        Open(0);
        // A good other than goods[0] leaves ads on.
        StoreEvents.OnMarketPurchase(new SingleUseVG("Coins", "", "coins", null), "", null);
        Assert.False(PlayerPrefsX.GetBool("bcts_unlock_remove_ads"));
        StoreEvents.OnMarketPurchase(SoomlaTest.goods[0], "", null);
        // The second purchase of the same good must not log HideBanner again.
        StoreEvents.OnMarketPurchase(SoomlaTest.goods[0], "", null);
        Assert.True(PlayerPrefsX.GetBool("bcts_unlock_remove_ads"));
        Assert.Equal(1, Count("HideBanner"));
    }

    [Fact]
    public void RemoveAdsIdMakesALifetimeGoodAndOthersASingleUseOne()
    {
        // Each constructor call rebuilds SoomlaTest.goods from the ids it is given.
        new SoomlaTest(new[] { "com.example.remove_ads" });
        Assert.IsType<LifetimeVG>(SoomlaTest.goods[0]);
        new SoomlaTest(new[] { "com.example.coins", "other" });
        Assert.IsType<SingleUseVG>(SoomlaTest.goods[0]);
        // With two ids, only the first slot is filled.
        Assert.Null(SoomlaTest.goods[1]);
    }

    [Fact]
    public void OneBackgroundSoundSurvivesSceneLoads()
    {
        Open(0);
        GameObject first = GameObject.Find("BgSound");
        Do("tap MainMenu SelectMode 1", "wait 0.1", "tap Selection BackButton", "wait 0.1");
        Assert.True(first && first.audio.isPlaying);
        Object.Destroy(first);
        Engine.Frame();
        // Find returns an active object of that name. Null after destroying the first BgSound
        // shows that returning to the menu did not make a second one.
        Assert.True(GameObject.Find("BgSound") == null);
    }
}
