/*
 * Covers the track selection scene (scene 1). Tracks above the stored trackcounter carry one child
 * and can't be started. Selecting an open track shows a loading bar and a preview, then loads the
 * driving scene about 5 s later, and further taps and the back button are ignored meanwhile.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : GameTest
{
    [Fact]
    public void TracksAboveTheCounterAreLocked()
    {
        PlayerPrefs.SetInt("trackcounter", 3);
        Open(1);
        // With a counter of 3, Track1 to Track3 have no child and Track4 to Track10 have one each.
        for (int i = 1; i <= 10; i++) Assert.Equal(i > 3 ? 1 : 0, Obj("Track" + i).transform.childCount);
        Assert.Equal(1, Count("GSSdk.ShowSequence 1"));
    }

    [Fact]
    public void PlayerGoesFromTheMenuToTheFirstTrack()
    {
        Open(0);
        // Two seconds after selecting track 1, the loading bar, the level-1 preview and a loading
        // width above 90 are expected. 3.1 s more gives scene 2 with level 1 and mode 2.
        Do("tap MainMenu RaceBtnUp", "tap MainMenu SelectMode 2", "wait 0.1", "tap Selection SelectTrack 1", "wait 2");
        Assert.True(Active("LoadingBar"));
        Assert.True(Active("LevelPre1"));
        Assert.True(Obj("LoadingUppers").GetComponent<tk2dSlicedSprite>().dimensions.x > 90);
        Do("wait 3.1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, Game.currentLevel);
        Assert.Equal(2, Game.selectedMode);
        Assert.True(GameObject.Find("Controlls"));
    }

    [Fact]
    public void LockedTrackAndSecondTapAreIgnored()
    {
        PlayerPrefs.SetInt("trackcounter", 2);
        Open(1);
        // A locked track starts no loading, even after 5.1 s.
        Do("tap Selection SelectTrack 3", "wait 5.1");
        Assert.False(Active("LoadingBar"));
        Assert.Equal(1, Application.loadedLevel);
        // Once track 1 is loading, the taps on track 2 and Back change nothing. The load still
        // finishes 5 s later with level 1.
        Do("tap Selection SelectTrack 1", "tap Selection SelectTrack 2", "tap Selection BackButton");
        Assert.False(Active("LevelPre2"));
        Assert.Equal(1, Application.loadedLevel);
        Do("wait 5");
        Assert.Equal(1, Game.currentLevel);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void BackButtonAndBackKeyReturnToTheMenu()
    {
        Open(1);
        Do("tap Selection BackButton");
        Assert.Equal(0, Application.loadedLevel);
        Open(1);
        Do("key escape");
        Assert.Equal(0, Application.loadedLevel);
    }
}
