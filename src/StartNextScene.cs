/*
 * Starts loading the Menu scene in the background when the object starts, and each physics step
 * copies the load's progress onto the LoadingFiller image as its fill amount.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartNextScene : MonoBehaviour
{
    public Image LoadingFiller;
    [HideInInspector] public AsyncOperation asyncLevelLoad;

    public float mPlaySceneInSeconds = 6;

    void Start()
    {
        StartCoroutine(PlayScene("Menu"));
    }
    void FixedUpdate()
    {
        try
        {
            if (asyncLevelLoad != null)
            {
                // Stays null until PlayScene runs, so no fill is set before then; an unassigned
                // LoadingFiller throws and is logged below.
                LoadingFiller.GetComponent<Image>().fillAmount = asyncLevelLoad.progress;
            }
        }
        catch (System.NullReferenceException)
        {
            Debug.Log("Loading bar not assigned!");
        }

    }

    IEnumerator PlayScene(string LevelName)
    {
        asyncLevelLoad = SceneManager.LoadSceneAsync(LevelName);
        yield return asyncLevelLoad;
    }
}
