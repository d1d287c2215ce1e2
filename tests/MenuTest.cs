/*
 * Checks the main menu scene through the engine log and PlayerPrefs. Loading it logs a banner ad
 * unless the key set in the second test is 1, and it always logs a progression event. Each
 * button's effect is then read back from the log, the active scene or the quit flag.
 */
using UnityEngine;
using Xunit;

public class MenuTest : SceneTest
{
    [Fact]
    public void MenuShowsAdsAndItsButtonsWork()
    {
        var menu = Load<MainMenu>("Menu");
        Assert.True(Logged("ad: banner"));
        Assert.True(Logged("analytics: progression Start Main Menu"));
        menu.RemoveAdsButton();
        // Billing answers unpaid by default, so the refusal is logged and the preference stays 0.
        Assert.True(Logged("billing: product 0 refused"));
        Assert.Equal(0, PlayerPrefs.GetInt("bike.riding.games_rds"));
        menu.MoreGamesButton();
        menu.RateUsButton();
        Assert.True(Logged("open https://play.google.com/store/apps/developer?id="));
        Assert.True(Logged("open https://play.google.com/store/apps/details?id="));
        menu.PlayButton();
        Assert.True(Shown("LoadingDialog"));
        Scenes.Wait(0.5f);
        Assert.Equal("Store", Engine.SceneName);
        menu.yes();
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void MenuShowsNoBannerOnceAdsAreRemoved()
    {
        PlayerPrefs.SetInt("bike.riding.games_rds", 1);
        Load<MainMenu>("Menu");
        Assert.False(Logged("ad:"));
        Assert.True(Logged("analytics:"));
    }
}
