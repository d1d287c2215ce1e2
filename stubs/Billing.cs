// Stand-in for the in-app billing controller (GSF_InAppController): no store is reached here, so it
// answers unpaid and grants nothing. Only a test's own call (answersPaid = true) makes it answer
// paid; then it sets the bought product's PlayerPrefs keys to 1, as the game reads them.
using UnityEngine;

public class GSF_InAppController
{
    public static readonly GSF_InAppController Instance = new GSF_InAppController();

    static readonly string[][] keys =
    {
        new[] { "bike.riding.games_rds" },
        new[] { "bike.riding.games_sportsbike" },
        new[] { "bike.riding.games_heavybike" },
        new[] { "bike.riding.games_chopper" },
        new[] { "bike.riding.games_tourer" },
        new[] { "bike.racing.games_unlockbikes", "bike.riding.games_sportsbike", "bike.riding.games_heavybike",
            "bike.riding.games_chopper", "bike.riding.games_tourer" },
        new[] { "bike.driving.games_unlock_env" },
    };

    public bool answersPaid;

    public void BuyInAppProduct(int product)
    {
        if (!answersPaid)
        {
            Debug.Log("billing: product " + product + " refused, unpaid");
            return;
        }
        foreach (var key in keys[product])
            PlayerPrefs.SetInt(key, 1);
        Debug.Log("billing: product " + product + " paid");
    }
}
