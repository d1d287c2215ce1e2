using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's scene, time and PlayerPrefs are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, time 0, no keys, and a billing service that answers unpaid.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        GSF_InAppController.Instance.answersPaid = false;
    }

    protected static void Wait(float seconds)
    {
        for (int i = (int)System.Math.Round(seconds * 60); i > 0; i--)
            Engine.Frame(1 / 60f);
    }

    protected static bool Logged(string text) => Engine.Log.Any(line => line.Contains(text));
}
