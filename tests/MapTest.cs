/*
 * Checks the map-selection scene. Each of the three maps, and Back, is expected to show the
 * loading dialog, set SceneSelection.Number and load the named scene half a second later. Coin
 * unlocks are expected to spend coins and show either the purchased panel or the can't-buy panel.
 * The unlock-all offer stays until billing answers paid.
 */
using System;
using UnityEngine;
using Xunit;

public class MapTest : SceneTest
{
    [Fact]
    public void EachMapLoadsItsSceneAndBackLoadsTheStore()
    {
        var picks = new (string scene, int number, Action<SceneSelection> pick)[]
        {
            ("GamePlay_BigCity", 1, maps => maps.BigCity()),
            ("GamePlay_SmallCity", 2, maps => maps.SmallCity()),
            ("GamePlay_Airport", 3, maps => maps.Airport()),
            ("Store", 0, maps => maps.Back()),
        };
        foreach (var (scene, number, pick) in picks)
        {
            pick(Load<SceneSelection>("SceneSelection"));
            Assert.True(Shown("LoadingDialog"));
            Assert.Equal(number, SceneSelection.Number);
            // Half a second is 30 frames, more than the four frames the engine's load needs at a
            // quarter of progress per frame.
            Scenes.Wait(0.5f);
            Assert.Equal(scene, Engine.SceneName);
        }
    }

    [Fact]
    public void MapUnlocksCostCoinsAndTheUnlockAllPanelFollowsItsKey()
    {
        PlayerPrefs.SetInt("TotalScore", 7500);
        var maps = Load<SceneSelection>("SceneSelection");
        Assert.True(Shown("UnlockAllMaps"));
        maps.smallCityUnlock();
        // The assertions put the small city's price at 5000 coins: 7500 less 5000 leaves 2500.
        Assert.Equal(2500, PlayerPrefs.GetInt("TotalScore"));
        Assert.True(Shown("PurchasedPanel"));
        maps.airportUnlock();
        Assert.True(Shown("CantBuyPanel"));
        // With 2500 coins the airport unlock is refused and nothing is spent.
        Assert.Equal(2500, PlayerPrefs.GetInt("TotalScore"));
        maps.ok();
        Assert.False(Shown("CantBuyPanel"));
        Scenes.Wait(2.1f);
        Assert.False(Shown("PurchasedPanel"));
        Assert.False(Shown("SmallCityLock"));
        Assert.True(Shown("AirportLock"));
        Assert.Equal("2500", Label("Coins"));

        PlayerPrefs.SetInt("TotalScore", 7500);
        maps.airportUnlock();
        // Here 7500 coins buy the airport and leave 0.
        Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
        Scenes.Wait(2.1f);
        Assert.False(Shown("AirportLock"));

        maps.unlockAllMaps();
        Scenes.Wait(1 / 60f);
        Assert.True(Shown("UnlockAllMaps"));
        GSF_InAppController.Instance.answersPaid = true;
        maps.unlockAllMaps();
        Scenes.Wait(1 / 60f);
        Assert.False(Shown("UnlockAllMaps"));
    }
}
