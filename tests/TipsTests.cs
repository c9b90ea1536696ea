/*
 * Exercises TipsPanel's floating tips, its table-driven hints and its show-once hint check. It
 * also covers AnimatorManager's parameter setters on a driver model taken from CarSelectPanel.
 */
using Xunit;

public class TipsTests
{
    [Fact]
    public void ATipFloatsUpAndOneArrivingMeanwhileIsDropped()
    {
        Game.Start();
        TipsPanel.Instance.ShowTips("first");
        // A second tip sent while the first is still showing is expected to be dropped, so only
        // "first" appears.
        TipsPanel.Instance.ShowTips("second");
        Assert.Contains("tipsTxt: first", Player.Run("wait 1"));
        Assert.Equal(165, TipsPanel.Instance.tipsItemTransform.localPosition.y, 3);
        // After another second the tip item is gone, so a new tip, "third", shows without any
        // wait.
        Assert.DoesNotContain("tipsItemTransform", Player.Run("wait 1"));
        TipsPanel.Instance.ShowTips("third");
        Assert.Contains("tipsTxt: third", Player.Run("wait 0"));
    }

    [Fact]
    public void AHintTakesItsIconScaleAndTextFromTheTables()
    {
        Game.Start();
        var tips = TipsPanel.Instance;
        // Hint id 2 is expected to take its text, icon name, 0.8 icon scale and font size 40 from
        // the tables.
        Assert.Contains("hintText: Swipe to choose your driver\n    hintImg [hint_role]\n", Player.Run("click TipsPanel.ShowHintTips 2"));
        Assert.Equal(0.8f, tips.hintImg.transform.localScale.x);
        Assert.Equal(40, tips.hintText.fontSize);
        Player.Run("wait 4");
        // After four seconds the line is expected at x = -190 and the hint collapsed to zero
        // height.
        Assert.Equal(-190, tips.lineTran1.localPosition.x, 3);
        Assert.Equal(0, tips.hintTransform.localScale.y);
    }

    [Fact]
    public void CheckShowHintShowsAMarkedHintOnce()
    {
        Game.Start();
        // Marking id 0 shows no hint, while marking id 3 shows that hint's text.
        Assert.DoesNotContain("hintTransform", Game.Run("click TipsPanel.MarkShowHintId 0", "click TipsPanel.CheckShowHint"));
        Assert.Contains("hintText: Sign in every day for a reward", Game.Run("click TipsPanel.MarkShowHintId 3", "click TipsPanel.CheckShowHint"));
        TipsPanel.Instance.hintTransform.gameObject.SetActive(false);
        // With the hint hidden, another CheckShowHint shows nothing, so a marked hint appears only
        // once.
        Assert.DoesNotContain("hintTransform", Player.Run("click TipsPanel.CheckShowHint"));
    }

    [Fact]
    public void AnimatorManagerSetsTheDriverModelsParameters()
    {
        Game.Start();
        var model = Game.Panel<CarSelectPanel>().charactorItemList[0].driverModel;
        var manager = model.GetComponent<AnimatorManager>();
        manager.Init();
        // Init is expected to leave exactly one AnimatorEventManager on the model.
        Assert.Single(model.gameObject.GetComponents<AnimatorEventManager>());
        manager.Show();
        manager.Wait();
        manager.Run();
        manager.Gas();
        manager.IsRun(true);
        foreach (var name in new[] { "IdleTrigger", "ShowTrigger", "WaitTrigger", "RunTrigger", "GasTrigger", "IsRun" })
            Assert.True(model.GetBool(name), name);
        // After Show, ShowBlend is checked to be either 0 or 1.
        Assert.Contains(model.GetFloat("ShowBlend"), new[] { 0f, 1f });
        manager.SetSpeed(2);
        manager.SetWaitBlend(0.3f);
        manager.SetRunBlend(0.7f);
        manager.SetEnabled(false);
        Assert.Equal(2, model.speed);
        Assert.Equal(0.3f, model.GetFloat("WaitBlend"));
        Assert.Equal(0.7f, model.GetFloat("RunBlend"));
        Assert.False(model.enabled);
    }
}
