/*
 * Tests two helpers through the Play harness: a loading circle whose fill restarts near empty when
 * ModBus runs and fills within about 1.7 seconds, and Utilss, which scales 800 by 480 layout
 * coordinates to the screen and reports Escape only on the frame it goes down.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests
{
    [Fact]
    public void LoadingCircleIsEmptyWhenShownAndFullAfterItsTime()
    {
        Play.Start("VehicleSelection");
        Play.Object("loading").GetComponent<Image>().fillAmount = 0.7f;
        Play.Run("call VehicleSelection ModBus");
        var circle = Play.Object("loading").GetComponent<Image>();
        Assert.InRange(circle.fillAmount, 0f, 0.02f);
        Play.Run("wait 0.5");
        Assert.InRange(circle.fillAmount, 0.3f, 0.37f);
        Play.Run("wait 1.2");
        Assert.Equal(1, circle.fillAmount);
    }

    [Fact]
    public void LayoutMapsToTheScreenAndBackIsPressedOnItsFirstFrame()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        Assert.Equal(960, Utilss.getX(400));
        Assert.Equal(540, Utilss.getY(240));
        // Play.Start does not reset the screen size, so it is put back to the stub's 800 by 480
        // here.
        Screen.width = 800;
        Screen.height = 480;

        Play.Start("Main");
        Input.held.Add(KeyCode.Escape);
        Assert.True(new Utilss().isBackKeyPressed());
        Play.Run("wait 0.02");
        Assert.False(new Utilss().isBackKeyPressed());
        Input.held.Clear();
    }
}
