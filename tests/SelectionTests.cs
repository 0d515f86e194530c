/*
 * Plays the VehicleSelection and LevelSelection scenes through the Play harness: buying a vehicle
 * mode with enough or too little cash, choosing an owned mode, opening unlocked and locked level
 * tiles, paging and the back controls, all checked by PlayerPrefs, shown objects and the loaded
 * scene.
 */
using UnityEngine;
using Xunit;

public class SelectionTests
{
    [Fact]
    public void EnoughCashBuysAModeAndAnOwnedModeLoadsTheLevels()
    {
        Play.Start("VehicleSelection", ("totalEarning", 2500));
        Assert.Equal("$2500", Play.Text("Earning"));
        Play.Run("call VehicleSelection ModTruck");
        Assert.True(Play.Shown("unlockDailog"));
        Play.Run("call VehicleSelection buyYes");
        // Buying the truck mode takes 2000 of the 2500, marks truckMod as owned and updates the
        // Earning text without a reload.
        Assert.Equal(500, PlayerPrefs.GetInt("totalEarning"));
        Assert.Equal(1, PlayerPrefs.GetInt("truckMod"));
        Assert.False(Play.Shown("unlockDailog"));
        Assert.False(Play.Shown("truckLock"));
        Assert.Equal("$500", Play.Text("Earning"));

        // An owned mode loads LevelSelection after a delay between 1.9 and 2.1 seconds and records
        // mod 1.
        Play.Run("call VehicleSelection ModTruck", "wait 1.9");
        Assert.Equal("VehicleSelection", Application.loadedLevelName);
        Play.Run("wait 0.2");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("mod"));
    }

    [Fact]
    public void TooLittleCashOpensLowCashAndTakesNothing()
    {
        Play.Start("VehicleSelection", ("totalEarning", 4999));
        // With 4999, lowCash opens instead of the unlock dialog, and buyYes after Ok takes nothing
        // and keeps the lock.
        Play.Run("call VehicleSelection ModTractor");
        Assert.True(Play.Shown("lowCash"));
        Assert.False(Play.Shown("unlockDailog"));
        Play.Run("call VehicleSelection Ok", "call VehicleSelection buyYes");
        Assert.False(Play.Shown("lowCash"));
        Assert.Equal(4999, PlayerPrefs.GetInt("totalEarning"));
        Assert.True(Play.Shown("tractorLock"));

        Play.Run("key Escape", "wait 2.1");
        Assert.Equal("Main", Application.loadedLevelName);
    }

    [Fact]
    public void UnlockedTileOrNextLoadsItsLevel()
    {
        Play.Start("LevelSelection");
        // The first tile's star animates and the second's does not; clicking the first at (100,
        // 300) loads Level1 within 2 seconds and stores Level 1, and the click at (740, 440) loads
        // Level1 within half a second.
        Assert.True(Play.Object("tile1 star").GetComponent<Animation>().isPlaying);
        Assert.False(Play.Object("tile2 star").GetComponent<Animation>().isPlaying);
        Play.Run("click 100 300", "wait 2");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));

        Play.Start("LevelSelection");
        Play.Run("click 740 440", "wait 0.5");
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void LockedTileOpensTheLockDialogAndBackLeaves()
    {
        Play.Start("LevelSelection");
        Play.Run("click 250 300");
        Assert.True(Play.Shown("lockDialog"));
        Play.Run("wait 3");
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Play.Run("click 400 240");
        Assert.False(Play.Shown("lockDialog"));

        // With levels scrolled to x = -70, the click at (60, 440) moves it to -62.2, a step of
        // 7.8, and loads VehicleSelection within 2 seconds.
        Play.Object("levels").transform.localPosition = new Vector3(-70, 0, 0);
        Play.Run("click 60 440");
        Assert.Equal(-62.2f, Play.Object("levels").transform.localPosition.x);
        Play.Run("wait 2");
        Assert.Equal("VehicleSelection", Application.loadedLevelName);
    }

    [Fact]
    public void LeftAndRightShowTheirPage()
    {
        Play.Start("LevelSelection");
        // The controls at the right and left edges, (775, 240) and (25, 240), switch between page2
        // and page1.
        Play.Run("click 775 240");
        Assert.True(Play.Shown("page2") && !Play.Shown("page1"));
        Play.Run("click 25 240");
        Assert.True(Play.Shown("page1") && !Play.Shown("page2"));
    }
}
