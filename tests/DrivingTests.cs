using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DrivingTests
{
    public DrivingTests()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
        Application.LoadLevel("test");
        Application.RunFrame(0.02f);
    }

    [Fact]
    public void HeldButtonWritesItsValueEachFrameAndLettingGoClearsIt()
    {
        var ui = new GameObject("UIcontroller").AddComponent<UIController>();
        Application.RunFrame(0.02f);
        ui.OnPointerDown_Up();
        Application.RunFrame(0.02f);
        Assert.Equal(1, PlayerPrefs.GetFloat("Race"));
        PlayerPrefs.SetFloat("Race", 0.5f);
        Application.RunFrame(0.02f);
        Assert.Equal(1, PlayerPrefs.GetFloat("Race"));
        ui.OnPointerUp_Up();
        Application.RunFrame(0.02f);
        Assert.Equal(0, PlayerPrefs.GetFloat("Race"));
    }

    [Fact]
    public void DraggingTheWheelWritesSteerAndLettingGoWritesZero()
    {
        var wheel = new GameObject("Steering").AddComponent<Rotation>();
        wheel.transform.position = new Vector3(100, 80, 0);
        Input.mousePosition = new Vector3(150, 80, 0);
        Input.held.Add(KeyCode.Mouse0);
        Application.RunFrame(0.02f);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("steer"));
        Input.held.Clear();
        Application.RunFrame(0.02f);
        Assert.Equal(0, PlayerPrefs.GetFloat("steer"));

        wheel.enabled = false;
        Input.held.Add(KeyCode.Mouse0);
        Application.RunFrame(0.02f);
        Input.held.Clear();
        Application.RunFrame(0.02f);
        Assert.Equal(0, PlayerPrefs.GetFloat("steer"));
    }
}
