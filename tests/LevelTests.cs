/*
 * Plays Level1 and later levels through the Play harness and checks the level's controls, pause
 * menu, cargo health, timer, parking win, traffic, camera and ads by what they write to
 * PlayerPrefs, which objects are shown, the loaded scene and the standard output. Each test begins
 * with Play.Start, which gives it a fresh PlayerPrefs file and resets time scale, volume and held
 * input.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

public class LevelTests
{
    [Fact]
    public void HeldButtonWritesItsValueEachFrameAndLettingGoClearsIt()
    {
        Play.Start("Level1");
        Play.Run("call UIcontroller OnPointerDown_Up");
        Assert.Equal(1, PlayerPrefs.GetFloat("Race"));
        // Overwriting Race with 0.5 and seeing 1 again one frame later shows that the held button
        // rewrites it every frame, not just on press.
        PlayerPrefs.SetFloat("Race", 0.5f);
        Play.Run("wait 0.02");
        Assert.Equal(1, PlayerPrefs.GetFloat("Race"));
        Play.Run("call UIcontroller OnPointerUp_Up");
        Assert.Equal(0, PlayerPrefs.GetFloat("Race"));
    }

    [Fact]
    public void DraggingTheWheelWritesSteerUntilADialogTurnsItOff()
    {
        Play.Start("Level1");
        Input.mousePosition = new Vector3(150, 80, 0);
        Input.held.Add(KeyCode.Mouse0);
        Play.Run("wait 0.04");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("steer"));
        Input.held.Clear();
        Play.Run("wait 0.04");
        Assert.Equal(0, PlayerPrefs.GetFloat("steer"));

        // While paused, the held button leaves steer at 0, and Resume alone, with no frame
        // passing, brings it back to 0.5.
        Play.Run("call UIcontroller Pause");
        Input.held.Add(KeyCode.Mouse0);
        Play.Run("wait 0.04");
        Assert.Equal(0, PlayerPrefs.GetFloat("steer"));
        Play.Run("call UIcontroller Resume");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("steer"));
    }

    [Fact]
    public void PauseStopsTheLevelAndResumeUndoesIt()
    {
        Play.Start("Level1");
        Assert.Contains("AdMob: interstitial shown", Play.Output("call UIcontroller Pause"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Play.Object("Steering").GetComponent<Rotation>().enabled);
        Assert.True(Play.Shown("pauseDailog"));
        Play.Run("call UIcontroller Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.False(Play.Shown("pauseDailog"));
    }

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        // Menu and Restart wait about two seconds before loading Main or temp, while RestartFree
        // loads Level1 at once; the 2.1 second waits cover the delayed loads.
        foreach (var (button, seconds, scene) in new[] { ("Menu", 2.1f, "Main"), ("Restart", 2.1f, "temp"), ("RestartFree", 0f, "Level1") })
        {
            Play.Start("Level1", ("Level", 1));
            Play.Run("call UIcontroller Pause", "call UIcontroller " + button);
            Assert.Equal(seconds > 0 ? "Level1" : scene, Application.loadedLevelName);
            Play.Run("wait " + seconds);
            Assert.Equal(scene, Application.loadedLevelName);
        }
        // After the loop, RestartFree has loaded Level1 with Level 1; one frame on, Next loads
        // temp and advances Level to 2.
        Play.Run("wait 0.02", "call UIcontroller Next");
        Assert.Equal("temp", Application.loadedLevelName);
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void LosingTheCargoShrinksTheHealthBarUntilTheGameIsOver()
    {
        Play.Start("Level1");
        Assert.Contains("vibrate", Play.Output("move box1 0 0 20", "wait 0.02"));
        // Moving box1, one of the four boxes, to (0, 0, 20) shrinks the bar to 0.75; moving all
        // four brings it to 0.
        Assert.Equal(0.75f, Play.Object("healthBar").transform.localScale.x);
        Play.Run("move box2 0 0 20", "move box3 0 0 20", "move box4 0 0 20", "wait 1.9");
        Assert.Equal(0, Play.Object("healthBar").transform.localScale.x);
        Assert.False(Play.Shown("gameOverDailog"));
        // The dialog is not shown 1.9 seconds after the last boxes move, but is by 2.1 seconds, so
        // it follows the empty bar with a delay.
        Play.Run("wait 0.2");
        Assert.True(Play.Shown("gameOverDailog"));
        Assert.Equal("lose", PlayerPrefs.GetString("gameover"));
    }

    [Fact]
    public void RunningOutOfTimeEndsTheGame()
    {
        Play.Start("Level1");
        Play.Run("wait 0.5");
        // The dialog does not appear the moment the timer reaches 0, only within the next 2.1
        // seconds.
        Assert.Equal("100", Play.Text("timer"));
        Play.Run("wait 99.5");
        Assert.Equal("0", Play.Text("timer"));
        Assert.False(Play.Shown("gameOverDailog"));
        Play.Run("wait 2.1");
        Assert.True(Play.Shown("gameOverDailog"));
    }

    [Fact]
    public void ParkingWinsAndUnlocksTheNextLevelOfTheMode()
    {
        Play.Start("VehicleSelection", ("truckMod", 1), ("totalEarning", 100));
        // Owning truckMod lets ModTruck go on to LevelSelection, the click at (100, 300) opens
        // Level1, and the truck is then moved to (3.8, -1, 30.8).
        Play.Run("call VehicleSelection ModTruck", "wait 2.1", "click 100 300", "wait 2", "move truck 3.8 -1 30.8", "wait 2.1");
        Assert.True(Play.Shown("Stones") && Play.Shown("pointerGoal"));
        Assert.False(Play.Shown("truckPart13"));
        // The parts show 9.1 seconds after the move and the dialog 3.1 seconds after that: 2.1 + 7
        // + 3.1 = 12.2 seconds in all, matching the 12 or 13 sec reading.
        Play.Run("wait 7");
        Assert.False(Play.Shown("parking"));
        Assert.True(Play.Shown("truckPart13") && Play.Shown("truckPart0"));
        Assert.False(Play.Shown("sucsesDailog"));
        Play.Run("wait 3.1");
        Assert.True(Play.Shown("sucsesDailog"));
        Assert.Equal("win", PlayerPrefs.GetString("gameover"));
        Assert.Matches("^1[23] sec$", Play.Text("successTime"));
        // Earnings go from 100 to 600, so the win adds 500, and the unlocked level stored under
        // the key beginning with 1 becomes 2.
        Assert.Equal(600, PlayerPrefs.GetInt("totalEarning"));
        Assert.Equal(2, PlayerPrefs.GetInt("1UnlockedLevel"));

        Play.Run("call UIcontroller Menu", "wait 2.1", "load LevelSelection", "click 250 300", "wait 2");
        Assert.Equal("Level2", Application.loadedLevelName);

        // At level 2 with 3 already unlocked the count stays 3, and at level 20 it stays 20; 12.2
        // seconds covers the wait traced above.
        foreach (var (level, unlocked) in new[] { (2, 3), (20, 20) })
        {
            Play.Start("Level" + level, ("mod", 1), ("Level", level), ("1UnlockedLevel", unlocked));
            Play.Run("move truck 3.8 -1 30.8", "wait 12.2");
            Assert.True(Play.Shown("sucsesDailog"));
            Assert.Equal(unlocked, PlayerPrefs.GetInt("1UnlockedLevel"));
        }
    }

    [Fact]
    public void TrafficLoopsItsWaypoints()
    {
        Play.Start("Level1");
        var car = Play.Object("trafficCar").GetComponent<Traffic>();
        // The car's index reaches 3 within 20 seconds, with way0 hidden at that point; once the
        // index wraps to 0, way0 shows again and way3 hides.
        Play.Until(() => car.i == 3, 20);
        Assert.False(Play.Shown("way0"));
        Play.Until(() => car.i == 0, 10);
        Assert.True(Play.Shown("way0"));
        Assert.False(Play.Shown("way3"));
        Play.Run("wait 3");
        Assert.True(Play.Shown("way1") && Play.Shown("way2") && Play.Shown("way3"));
        Assert.NotEqual(0, Play.Object("wheel1").transform.eulerAngles.x);
    }

    [Fact]
    public void CameraFollowsBehindAndAboveAndTheArrowFacesTheParking()
    {
        Play.Start("Level1");
        Play.Run("wait 5");
        Assert.InRange(System.Numerics.Vector3.Distance(new Vector3(0, 5, -10), Play.Object("Main Camera").transform.position), 0, 0.01f);
        // After settling at (0, 5, -10), a truck turned to a yaw of 90 degrees makes the camera
        // swing gradually, with a yaw between 10 and 80 after 0.1 seconds, and then settle at
        // (-10, 5, 0), the first offset turned 90 degrees about y.
        Play.Object("truck").transform.localRotation = Quaternion.Euler(0, 90, 0);
        Play.Run("wait 0.1");
        float yaw = Play.Object("Main Camera").transform.eulerAngles.y;
        Assert.InRange(yaw, 10, 80);
        Play.Run("wait 5");
        Assert.InRange(System.Numerics.Vector3.Distance(new Vector3(-10, 5, 0), Play.Object("Main Camera").transform.position), 0, 0.01f);

        var arrow = Play.Object("arrow").transform;
        var toParking = System.Numerics.Vector3.Normalize(Play.Object("parkingArea").transform.position - arrow.position);
        // A dot product within 0.001 of 1 means the arrow's forward points straight at
        // parkingArea.
        Assert.InRange(System.Numerics.Vector3.Dot(toParking, arrow.forward), 0.999f, 1.001f);
    }

    [Fact]
    public void AdsLoadAndShowOnce()
    {
        Play.Start("Level1");
        // Reloading Level1 must print the banner load and show the Chartboost interstitial on
        // exactly one line of output.
        var output = Play.Output("load Level1", "wait 0.5");
        Assert.Contains("AdMob: banner loaded", output);
        Assert.Single(output.Split('\n'), line => line.Contains("Chartboost: interstitial shown"));
    }
}
