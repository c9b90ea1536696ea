/*
 * Checks which red points the main menu shows at start. It also checks that pause and resume
 * freeze and then restore the time scale, the global shader LOD and a panel's opening scale tween.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartShowsTheMainMenuWithItsRedPoints()
    {
        var screen = Game.Start();
        Assert.StartsWith("---- screen ----\nMainPanel\n  signInRedPoint\n", screen);
        Assert.DoesNotContain("carSelectRedPoint", screen);
    }

    [Fact]
    public void PauseHoldsTweensAndResumeGivesBackTheTimeScale()
    {
        Game.Start();
        Time.timeScale = 0.5f;
        Player.Run("click MainPanel.CarSelectOnClick");
        var panel = Game.Panel<CarSelectPanel>().transform;
        float scale = panel.localScale.x;
        // With time scale at 0.5 after the click, the panel's scale tween is expected to be
        // partway, between 0.8 and 0.99.
        Assert.InRange(scale, 0.8f, 0.99f);

        Player.Run("pause");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1000, Shader.globalMaximumLOD);
        Player.Run("wait 1");
        // While paused, a one-second wait must leave the scale exactly where it was.
        Assert.Equal(scale, panel.localScale.x);

        Player.Run("resume");
        Assert.Equal(0.5f, Time.timeScale);
        Assert.Equal(9001, Shader.globalMaximumLOD);
        Player.Run("wait 1");
        // After resuming, one more second lets the tween finish at full scale 1.
        Assert.Equal(1, panel.localScale.x);
    }
}
