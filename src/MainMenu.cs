/*
 * Runs the main menu: on start it shows a banner ad unless the bike.riding.games_rds key is
 * non-zero, logs a progression start event and keeps the screen awake. Its buttons load the Store
 * scene asynchronously behind a filling loading bar, request an in-app purchase, open external
 * pages or quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GameAnalyticsSDK;
using ConsoliSDK;

public class MainMenu : MonoBehaviour {

    private static MainMenu instance = null;

    public Transform LoadingDailog;
    public Image LoadingFiller;
    [HideInInspector]
    public AsyncOperation asyncLevelLoad;

    private MainMenu()
    {
    }

    public static MainMenu Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new MainMenu();
            }
            return instance;
        }
    }
    // Use this for initialization
    void Start () {
        // Registers the scene's menu object as the one Instance returns.
        instance = this;
        Time.timeScale = 1;

        // GetInt yields 0 for a missing key, so the banner shows until that key is set to another
        // value.
        if (PlayerPrefs.GetInt ("bike.riding.games_rds") == 0)
        {
            ConsoliAds.Instance.ShowBanner();
        }
		GameAnalytics.NewProgressionEvent (GAProgressionStatus.Start, "Main Menu");
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

    }
	
	// Using async for smoother transition
	void FixedUpdate()
	{
		try{
			if (asyncLevelLoad != null) {
				// Mirrors the bar update in the selection screen: asyncLevelLoad is null until
				// PlayButton starts Loading.
				LoadingFiller.GetComponent<Image> ().fillAmount = asyncLevelLoad.progress;
			}
		}catch(System.NullReferenceException){
			Debug.Log ("Loading bar not assigned!");
		}
	}
	public void PlayButton()
	{
		LoadingDailog.gameObject.SetActive (true);
		// The load starts before the interstitial is requested, which happens only on Android and
		// iOS while the bike.riding.games_rds key reads 0.
		StartCoroutine (Loading ("Store"));
        
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (PlayerPrefs.GetInt ("bike.riding.games_rds") == 0)
			{
                ConsoliAds.Instance.ShowInterstitial(BASE_ADS.INTERSTITIAL.MAINMENU);
            }
		}
	}
	public void RemoveAdsButton()
	{
        // Passes product index 0 to the in-app purchase controller.
        GSF_InAppController.Instance.BuyInAppProduct (0);
    }
	public void MoreGamesButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

	}
	public void RateUsButton()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bike.riding.simulator");

	}

	public void yes()
	{
		Application.Quit ();
	}

	IEnumerator Loading (string LevelName)
	{
		asyncLevelLoad = SceneManager.LoadSceneAsync (LevelName);
		yield return asyncLevelLoad;
    }
}
