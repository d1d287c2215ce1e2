using System.Linq;
using UnityEngine;
using Xunit;

public class StoreTest : SceneTest
{
    [Fact]
    public void ArrowsStepThroughTheSixBikes()
    {
        var store = Load<CarSelection>("Store");
        string[] names = { "Street Bike", "Trail Bike", "Sport Bike", "Heavy Bike", "Chopper", "Diamond Wing" };
        string[] prices = { "Free", "8000", "15000", "25000", "45000", "75000" };
        for (int i = 0; i < 6; i++)
        {
            if (i > 0)
                store.CounterRight();
            Scenes.Wait(1 / 60f);
            // Bikes holds two objects per bike, i and i + 6, and only that pair is active.
            Assert.Equal(new[] { store.Bikes[i], store.Bikes[i + 6] }, store.Bikes.Where(b => b.activeSelf));
            Assert.Equal(names[i], Label("BikeName"));
            Assert.Equal(prices[i], Label("Price"));
            // Coins can buy every bike but the first, and money every bike from the third on. Next
            // shows only for the owned free bike.
            Assert.Equal(i > 0, Shown("BuyWithCoins"));
            Assert.Equal(i > 1, Shown("BuyWithMoney"));
            Assert.Equal(i == 0, Shown("Next"));
            Assert.Equal(i > 0, Shown("LeftArrow"));
            Assert.Equal(i < 5, Shown("RightArrow"));
        }
        // This is one press more than needed from the last bike, and the counter is expected to
        // stay at 0 rather than go below it.
        for (int i = 0; i < 6; i++)
            store.CounterLeft();
        Assert.Equal(0, CarSelection.Counter);
    }

    [Fact]
    public void CoinsBuyTheBikeOnShowOnlyWhenEnoughAndOnlyOnce()
    {
        // 7999 is one coin short of the 8000 price, so the purchase is refused and nothing is
        // debited.
        PlayerPrefs.SetInt("TotalScore", 7999);
        var store = Load<CarSelection>("Store");
        store.CounterRight();
        store.btn_buy();
        Assert.True(Shown("CantBuyPanel"));
        Assert.Equal(7999, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(0, PlayerPrefs.GetInt("car2"));
        store.ok();
        Assert.False(Shown("CantBuyPanel"));

        int[] prices = { 8000, 15000, 25000, 45000, 75000 };
        for (int bike = 1; bike <= 5; bike++)
        {
            if (bike > 1)
                store.CounterRight();
            // An exact balance buys the bike and leaves 0. Bike i is recorded under key "car" + (i
            // + 1).
            PlayerPrefs.SetInt("TotalScore", prices[bike - 1]);
            store.btn_buy();
            Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));
            Assert.Equal(1, PlayerPrefs.GetInt("car" + (bike + 1)));
        }
        Assert.True(Shown("PurchasedPanel"));
        Scenes.Wait(2.1f);
        Assert.False(Shown("PurchasedPanel"));
        Assert.False(Shown("BuyWithCoins"));
        Assert.True(Shown("Next"));
        Assert.Equal("0", Label("Coins"));

        // Buying the already owned last bike again charges nothing.
        PlayerPrefs.SetInt("TotalScore", 75000);
        store.btn_buy();
        Assert.Equal(75000, PlayerPrefs.GetInt("TotalScore"));
    }

    [Fact]
    public void MoneyBuysOnlyWhenPaidAndUnlockAllOpensEveryBike()
    {
        var store = Load<CarSelection>("Store");
        store.CounterRight();
        store.CounterRight();
        // The third bike is the first sold for money. Unpaid, the refusal is logged as product 1
        // and the bike stays locked.
        store.buy_with_money();
        Scenes.Wait(1 / 60f);
        Assert.True(Logged("billing: product 1 refused"));
        Assert.True(Shown("BuyWithCoins"));

        GSF_InAppController.Instance.answersPaid = true;
        store.buy_with_money();
        Scenes.Wait(1 / 60f);
        Assert.False(Shown("BuyWithCoins"));
        Assert.True(Shown("Next"));

        // After unlocking all bikes, the test steps back to bike 1 and checks that all five show
        // as owned.
        store.unlockAllBikes();
        store.CounterLeft();
        for (int i = 1; i <= 5; i++)
        {
            if (i > 1)
                store.CounterRight();
            Scenes.Wait(1 / 60f);
            Assert.False(Shown("UnlockAllBikes"));
            Assert.False(Shown("BuyWithCoins"));
            Assert.True(Shown("Next"));
        }
    }

    [Fact]
    public void NextAndBackLoadTheirScenesWithAnInterstitialOnlyWhileAdsAreOn()
    {
        // The platform is set before loading, because the interstitial is expected only on this
        // platform.
        Application.platform = RuntimePlatform.Android;
        Load<CarSelection>("Store").next();
        Assert.True(Logged("ad: interstitial"));
        Scenes.Wait(0.5f);
        Assert.Equal("SceneSelection", Engine.SceneName);

        PlayerPrefs.SetInt("bike.riding.games_rds", 1);
        // The log is cleared so the earlier ad entry cannot satisfy the next check.
        Engine.Log.Clear();
        Load<CarSelection>("Store").next();
        Assert.False(Logged("ad:"));
        Load<CarSelection>("Store").back();
        Assert.True(Shown("LoadingDialog"));
        Scenes.Wait(0.5f);
        Assert.Equal("Menu", Engine.SceneName);
    }
}
