/*
 * Checks that the splash scene loads the menu asynchronously, with its fill bar mirroring load
 * progress mid-load, and reaches the menu within half a second.
 */
using UnityEngine;
using Xunit;

public class SplashTest : SceneTest
{
    [Fact]
    public void SplashLoadsTheMenuAndItsBarFollowsTheLoad()
    {
        var splash = Load<StartNextScene>("Splash");
        Scenes.Wait(2 / 60f);
        Assert.InRange(splash.asyncLevelLoad.progress, 0.1f, 0.9f);
        Assert.Equal(splash.asyncLevelLoad.progress, splash.LoadingFiller.fillAmount);
        Scenes.Wait(0.5f);
        Assert.Equal("Menu", Engine.SceneName);
    }
}
