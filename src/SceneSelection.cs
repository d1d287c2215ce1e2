using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
#if UNITY_ANDROID
using UnityEngine.Advertisements;
#endif

public class SceneSelection : MonoBehaviour
{
	[HideInInspector]
	public AsyncOperation asyncLevelLoad;
	public Image LoadingFiller;
	public Transform LoadingDailog;
	int totalScore;
	public Text LevelScore;

	[Space(5)]
	[Header("Panels")]
	[SerializeField]
	public GameObject unAableToPurchase;
	public GameObject purchasesccessfully;
	public GameObject buy;
	public GameObject buy1;
	public GameObject unlockAllEnv;
	public static int Number = 0;
	bool callOnce = true;
	void Start()
	{
 		Time.timeScale = 1;
		Number = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	  }      
	
      void Update()
      {
		if (PlayerPrefs.GetInt("bike.driving.games_unlock_env") == 0)
		{
			unlockAllEnv.SetActive(true);
		}
		else
		{
			unlockAllEnv.SetActive(false);
		}
	}
	void FixedUpdate()
	{
		try
		{
			if(asyncLevelLoad != null)
			{
				LoadingFiller.fillAmount = Mathf.Clamp(asyncLevelLoad.progress, 0, 1);
				if (asyncLevelLoad.progress >= 0.9f && callOnce){
						callOnce = false;
					}
			}
		}
		catch (System.NullReferenceException)
		{
			Debug.Log("Loading bar not assigned!");
		}
		totalScore = PlayerPrefs.GetInt("TotalScore");
		LevelScore.text = totalScore.ToString();
	}
	
	public void Airport()
	{
		Number = 3;
		StartCoroutine(Loading("GamePlay_Airport"));
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (PlayerPrefs.GetInt("bike.riding.games_rds") == 0 ) {

				ConsoliAds.Instance.ShowInterstitial(1);
			}
			}
	}
	public void SmallCity()
	{
		Number = 2;
		StartCoroutine(Loading("GamePlay_SmallCity"));
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (PlayerPrefs.GetInt("bike.riding.games_rds") == 0)
			{

				ConsoliAds.Instance.ShowInterstitial(1);
			}
		}
	}
	public void BigCity()
	{
		Number = 1;
		StartCoroutine(Loading("GamePlay_BigCity"));
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (PlayerPrefs.GetInt("bike.riding.games_rds") == 0)
			{

				ConsoliAds.Instance.ShowInterstitial(1);
			}
		}
	}
	public void unlockAllCity()
	{
		StartCoroutine("my_method");
		StartCoroutine("my_method1");
	}
	public void Back()
	{
		StartCoroutine(Loading("Store"));
	}
	IEnumerator Loading(string LevelName)
	{
		LoadingDailog.gameObject.SetActive(true);
		asyncLevelLoad = SceneManager.LoadSceneAsync(LevelName);
		yield return asyncLevelLoad;
	}
	public void smallCityUnlock()
	{
		int tickets = PlayerPrefs.GetInt("TotalScore");
		if (PlayerPrefs.GetInt("TotalScore") >= 5000 || PlayerPrefs.GetInt("bike.driving.games_unlock_env") == 1)
		{
			tickets = tickets - 5000;
			PlayerPrefs.SetInt("TotalScore", tickets);
			StartCoroutine("my_method");
		}
		else
		{
			unAableToPurchase.SetActive(true);
		}
	}
	public void airportUnlock()
	{
		int tickets = PlayerPrefs.GetInt("TotalScore");
		if (PlayerPrefs.GetInt("TotalScore") >= 7500|| PlayerPrefs.GetInt("bike.driving.games_unlock_env") == 1)
		{
			tickets = tickets - 7500;
			PlayerPrefs.SetInt("TotalScore", tickets);
			StartCoroutine("my_method1");
		}
		else
		{
			unAableToPurchase.SetActive(true);
		}
	}
	public void unlockAllMaps()
	{
			GSF_InAppController.Instance.BuyInAppProduct(6);
	}

	public void ok()
	{
		unAableToPurchase.SetActive(false);
	}

	IEnumerator my_method()
	{
		purchasesccessfully.SetActive(true);
		yield return new WaitForSeconds(2);
		buy.SetActive(false);
		purchasesccessfully.SetActive(false);
	}
	IEnumerator my_method1()
	{
		purchasesccessfully.SetActive(true);
		yield return new WaitForSeconds(2);
		buy1.SetActive(false);
		purchasesccessfully.SetActive(false);

	}
}
