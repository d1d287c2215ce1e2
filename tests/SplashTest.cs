using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashTest : SceneTest
{
    [Fact]
    public void SplashLoadsTheMenuAndItsBarFollowsTheLoad()
    {
        Engine.Scenes["Menu"] = () => new GameObject("Menu");
        Engine.Scenes["Splash"] = () => new GameObject("Splash").AddComponent<StartNextScene>().LoadingFiller =
            new GameObject("LoadingFiller").AddComponent<Image>();
        Engine.LoadScene("Splash");
        var splash = GameObject.Find("Splash").GetComponent<StartNextScene>();
        Wait(3 / 60f);
        Assert.InRange(splash.asyncLevelLoad.progress, 0.1f, 0.9f);
        Assert.Equal(splash.asyncLevelLoad.progress, splash.LoadingFiller.fillAmount);
        Wait(0.5f);
        Assert.Equal("Menu", Engine.SceneName);
        Assert.NotNull(GameObject.Find("Menu"));
    }
}
