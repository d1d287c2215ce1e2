using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's scene, time and PlayerPrefs are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, time 0, no keys, and a billing service that answers
/// unpaid, and loads its scenes through the example's builders.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        GSF_InAppController.Instance.answersPaid = false;
        Scenes.Register();
    }

    /// <summary>Loads the scene and runs its first frame.</summary>
    protected static T Load<T>(string scene)
    {
        Engine.LoadScene(scene);
        Scenes.Wait(1 / 60f);
        return Get<T>();
    }

    protected static T Get<T>() => Scenes.Active<T>().First();

    protected static GameObject Obj(string name) => Engine.Objects.First(o => o.name == name);

    protected static bool Shown(string name) => Obj(name).activeSelf;

    protected static string Label(string name) => Obj(name).GetComponent<Text>().text;

    protected static bool Logged(string text) => Engine.Log.Any(line => line.Contains(text));
}
