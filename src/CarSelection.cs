/*
 * Drives the bike selection screen: a static Counter picks which of six bikes is on show, and
 * Update redraws that bike pair, its price, name and buttons every frame from PlayerPrefs. The
 * arrow handlers hide every bike and step Counter, and the next Update turns the new pair on.
 * btn_buy spends coins saved under TotalScore and marks the bike owned, while buy_with_money and
 * unlockAllBikes pass product indices to the in-app purchase controller. back and next load
 * another scene asynchronously while FixedUpdate fills the loading bar.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using ConsoliSDK;

public class CarSelection : MonoBehaviour
{
	/// <summary>
	/// Index of the bike on show, handled as 0 to 5 by Update; being static, it is shared by all
	/// instances and outlives a scene load until Start resets it to 0.
	/// </summary>
	public static int Counter;
	/// <summary>
	/// Holds two objects per bike: Update shows Bikes[Counter] together with Bikes[Counter + 6], so
	/// Counter 3 shows entries 3 and 9, and the array needs at least 12 entries.
	/// </summary>
	[Header ("Bikes")]
	[SerializeField] public GameObject[] Bikes;
	public GameObject[] Specification;

	[Space (5f)]
	[Header ("Buttons")]
	[SerializeField] public GameObject buy;
	public GameObject btnNext, btnBuy, LeftArrow, RightArrow, unlockBikes;

	[Space (5f)]
	[Header ("Panels")]
	[SerializeField] public GameObject unAableToPurchase;
	public GameObject purchasesccessfully,unlockallPanel;

	[Space (5f)]
	[Header ("Others")]
	[SerializeField] public Text TotalCoins;
	public Text car_rates, car_rates_buy, car_Name;

	public AudioClip click;

	public Transform LoadingDailog;
	public Image LoadingFiller;
	[HideInInspector]
	public AsyncOperation asyncLevelLoad;

	/// <summary>
	/// Found by name in Start; every click handler plays its sound through this object's
	/// AudioSource, so a scene with no object named Click makes each button throw on press.
	/// </summary>
	GameObject clickObject;
    public static bool camForGameplay;
	int Total, seeAdd;


    void Start()
    {
        Time.timeScale = 1;
        // The screen always opens on the first, free bike, so the Counter == 0 block below always
        // runs here.
        CarSelection.Counter = 0;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // PlayerPrefs.GetInt returns 0 for a missing key, so the unlock-all button stays visible
        // until that key is set to 1.
        if (PlayerPrefs.GetInt("bike.racing.games_unlockbikes") == 1)
        {
            unlockBikes.SetActive(false);
        }

        clickObject = GameObject.Find("Click");


        if (Counter == 0)
        {
            // Starts from a clean state with only the first pair, entries 0 and 6, shown.
            foreach (GameObject bike in Bikes)
                bike.SetActive(false);

            Bikes[0].SetActive(true);
			Bikes [6].SetActive (true);

            buy.SetActive(false);
            btnBuy.SetActive(false);
            LeftArrow.SetActive(false);
            RightArrow.SetActive(true);
            btnNext.SetActive(true);
		}
    }

	// Using async for smoother transition
	void FixedUpdate()
	{
		try{
			if (asyncLevelLoad != null) {
				// Copies the scene load's progress into the bar; asyncLevelLoad stays null until
				// back or next starts Loading.
				LoadingFiller.GetComponent<Image> ().fillAmount = asyncLevelLoad.progress;
			}
		}catch(System.NullReferenceException){
			Debug.Log ("Loading bar not assigned!");
		}
	}

    void Update()
    {
        // Read again every frame, so the coin display follows a btn_buy purchase at once.
        Total = PlayerPrefs.GetInt("TotalScore");
        TotalCoins.text = Total.ToString();

        // Each branch only turns objects on; hiding the previous bike is left to CounterLeft and
        // CounterRight, which switch every bike off before changing Counter.
        if (Counter == 0)
        {
            Bikes[0].SetActive(true);
			Bikes [6].SetActive (true);
            buy.SetActive(false);
            btnBuy.SetActive(false);
            LeftArrow.SetActive(false);
            RightArrow.SetActive(true);
            btnNext.SetActive(true);
            car_rates.text = "Free";
			car_rates_buy.text = "Free";
			car_Name.text = "Street Bike";
        }

        if (Counter == 1)
        {
            Bikes[1].SetActive(true);
			Bikes [7].SetActive (true);
			LeftArrow.SetActive(true);
			RightArrow.SetActive(true);
            btnBuy.SetActive(false);
            car_rates.text = "8000";
            car_rates_buy.text = "$";
            car_Name.text = "Trail Bike";
			// The bike counts as owned if car2 was set by a coin purchase or the unlock-all key is
			// set; otherwise buy shows and btnNext hides, so next is not offered for an unowned
			// bike. btnBuy stays hidden for this bike in both cases.
			if (PlayerPrefs.GetInt ("car2") == 1 || PlayerPrefs.GetInt("bike.racing.games_unlockbikes") == 1)
            {
                buy.SetActive(false);
                btnBuy.SetActive(false);
                btnNext.SetActive(true);
            }
            else
            {
                buy.SetActive(true);
                btnNext.SetActive(false);
            }
        }

        if (Counter == 2)
        {
			Bikes [2].SetActive (true);
			Bikes [8].SetActive (true);
			LeftArrow.SetActive (true);
			RightArrow.SetActive (true);
			car_rates.text = "15000";
			car_rates_buy.text = "$";
			car_Name.text = "Sport Bike";
			// Bikes 2 to 5 follow one pattern: the key carN, with N one more than Counter, or that
			// bike's own unlock key marks it owned, and only an unowned bike shows both buy and
			// btnBuy.
			if (PlayerPrefs.GetInt ("car3") == 1 || PlayerPrefs.GetInt("bike.riding.games_sportsbike") == 1)
            {
                buy.SetActive(false);
                btnBuy.SetActive(false);

                btnNext.SetActive(true);
            }
            else
            {
                buy.SetActive(true);
                btnBuy.SetActive(true);
                btnNext.SetActive(false);
            }
        }

        if (Counter == 3)
        {
            Bikes[3].SetActive(true);
			Bikes [9].SetActive (true);
            LeftArrow.SetActive(true);
            RightArrow.SetActive(true);
			car_rates.text = "25000";
			car_rates_buy.text = "$";
			car_Name.text = "Heavy Bike";
			if (PlayerPrefs.GetInt ("car4") == 1 || PlayerPrefs.GetInt("bike.riding.games_heavybike") == 1)
            {
                buy.SetActive(false);
                btnBuy.SetActive(false);

                btnNext.SetActive(true);
            }
            else
            {
                buy.SetActive(true);
                btnBuy.SetActive(true);
                btnNext.SetActive(false);
            }
        }

        if (Counter == 4)
        {
            Bikes[4].SetActive(true);
			Bikes [10].SetActive (true);
            LeftArrow.SetActive(true);
            RightArrow.SetActive(true);
			car_rates.text = "45000";
			car_rates_buy.text = "$";
			car_Name.text = "Chopper";
			if (PlayerPrefs.GetInt ("car5") == 1 || PlayerPrefs.GetInt("bike.riding.games_chopper") == 1)
            {
                buy.SetActive(false);

                btnNext.SetActive(true);
                btnBuy.SetActive(false);
            }
            else
            {
                buy.SetActive(true);
                btnNext.SetActive(false);
                btnBuy.SetActive(true);


            }
        }

        if (Counter == 5)
        {
            Bikes[5].SetActive(true);
			Bikes [11].SetActive(true);

			LeftArrow.SetActive(true);
			// On the last bike the right arrow hides, so stepping right stops here.
			RightArrow.SetActive(false);
			car_rates.text = "75000";
			car_rates_buy.text = "$";
			car_Name.text = "Diamond Wing";
	    	if (PlayerPrefs.GetInt ("car6") == 1 || PlayerPrefs.GetInt("bike.riding.games_tourer") == 1)
            {
                buy.SetActive(false);
                btnBuy.SetActive(false);

                btnNext.SetActive(true);
            }
            else
            {
                buy.SetActive(true);
                btnBuy.SetActive(true);
                btnNext.SetActive(false);
            }
        }
        // Also checked every frame so the button hides as soon as the unlock-all key is set,
        // without reloading the scene.
        if (PlayerPrefs.GetInt("bike.racing.games_unlockbikes") == 1)
        {
            unlockBikes.SetActive(false);
        }
    }
        
    /// <summary>
    /// Spends coins on the bike on show, at the price Update displays for it. Example: with
    /// TotalScore 10000 at Counter 1, 10000 &gt;= 8000 passes, TotalScore becomes 2000, car2 is set
    /// to 1 and the success panel runs. A bike already owned only plays the click; too few coins
    /// opens unAableToPurchase, which ok closes. Counter 0 has no case because the first bike is
    /// free.
    /// </summary>
    public void btn_buy()
    {
        clickObject.GetComponent<AudioSource>().PlayOneShot(click);

        if (Counter == 1)
        {
            if (PlayerPrefs.GetInt("car2") != 1)
            {
				int i = PlayerPrefs.GetInt("TotalScore");
				if(PlayerPrefs.GetInt("TotalScore") >= 8000)
				{
				i = i - 8000;
				PlayerPrefs.SetInt("TotalScore", i);
                PlayerPrefs.SetInt("car2", 1);
                    // Started by name as a string, so renaming my_method breaks this call without
                    // a compile error.
                    StartCoroutine("my_method");
                }
                else
                {
                    unAableToPurchase.SetActive(true);
                }
            }
        }

        if (Counter == 2)
        {
            if (PlayerPrefs.GetInt("car3") != 1)
            {
				int i = PlayerPrefs.GetInt("TotalScore");
				if(PlayerPrefs.GetInt("TotalScore") >= 15000)
				{
				i = i - 15000;
				PlayerPrefs.SetInt("TotalScore", i);
                PlayerPrefs.SetInt("car3", 1);
                   StartCoroutine("my_method");
                }
                else
                {
                    unAableToPurchase.SetActive(true);
                }
            }
        }
        if (Counter == 3)
        {
            if (PlayerPrefs.GetInt("car4") != 1)
            {
				int i = PlayerPrefs.GetInt("TotalScore");
				if(PlayerPrefs.GetInt("TotalScore") >= 25000)
				{
				i = i - 25000;
				PlayerPrefs.SetInt("TotalScore", i);

                PlayerPrefs.SetInt("car4", 1);
                    StartCoroutine("my_method");
                }
                else
                {
                    unAableToPurchase.SetActive(true);
                }
            }
        }
        if (Counter == 4)
        {
            if (PlayerPrefs.GetInt("car5") != 1)
            {
				int i = PlayerPrefs.GetInt("TotalScore");
				if(PlayerPrefs.GetInt("TotalScore") >= 45000)
				{
				i = i - 45000;
				PlayerPrefs.SetInt("TotalScore", i);

                PlayerPrefs.SetInt("car5", 1);
                    StartCoroutine("my_method");
                }
                else
                {
                    unAableToPurchase.SetActive(true);
                }
            }
        }
        if (Counter == 5)
        {
            if (PlayerPrefs.GetInt("car6") != 1)
            {
				int i = PlayerPrefs.GetInt("TotalScore");
				if(PlayerPrefs.GetInt("TotalScore") >= 75000)
				{
				i = i - 75000;
				PlayerPrefs.SetInt("TotalScore", i);

                PlayerPrefs.SetInt("car6", 1);
                    StartCoroutine("my_method");
                }
                else
                {
                    unAableToPurchase.SetActive(true);
                }
            }
        }
    }


	/// <summary>
	/// Counter 2 to 5 map to product indices 1 to 4; Counter 0 and 1 start no purchase here.
	/// </summary>
	public void buy_with_money()
	{
		clickObject.GetComponent<AudioSource>().PlayOneShot(click);
		if (Counter == 2)
		{
			GSF_InAppController.Instance.BuyInAppProduct (1);
        }
		if (Counter == 3)
		{
			GSF_InAppController.Instance.BuyInAppProduct (2);
        }
		if (Counter == 4)
		{
			GSF_InAppController.Instance.BuyInAppProduct (3);
        }
		if (Counter == 5)
		{
			GSF_InAppController.Instance.BuyInAppProduct (4);
        }
	}
	public void unlockAllBikes()
	{
		clickObject.GetComponent<AudioSource>().PlayOneShot(click);
		// Product index 5 unlocks all bikes; MainMenu passes index 0 for its own purchase.
		GSF_InAppController.Instance.BuyInAppProduct (5);
	}


	/// <summary>
	/// Shows the success panel for two seconds, then hides it and the buy button; Update already
	/// hides buy on the next frame once it reads the owned key.
	/// </summary>
	IEnumerator my_method ()
	{
        purchasesccessfully.SetActive (true);
		yield return new WaitForSeconds (2);
		buy.SetActive (false);
		purchasesccessfully.SetActive (false);
	}
	IEnumerator unlock ()
	{
		yield return new WaitForSeconds(2);
		unlockallPanel.SetActive (true);
	}

	public void back()
	{
		clickObject.GetComponent<AudioSource>().PlayOneShot(click);
		// The dialog is shown before the load starts, so FixedUpdate has a visible bar to fill.
		LoadingDailog.gameObject.SetActive (true);
		StartCoroutine (Loading ("Menu"));
	}


	public void next()
	{
		clickObject.GetComponent<AudioSource>().PlayOneShot(click);
		LoadingDailog.gameObject.SetActive (true);
		StartCoroutine (Loading ("SceneSelection"));

        // The interstitial is requested only on Android and iOS, and only while the
        // bike.riding.games_rds key reads 0, which is also its value when unset.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (PlayerPrefs.GetInt("bike.riding.games_rds") == 0)
            {
                ConsoliAds.Instance.ShowInterstitial(BASE_ADS.INTERSTITIAL.CARSELECTION);
            }
        }
	}

	/// <summary>
	/// Hides every bike before stepping back; Counter stops at 0, and the next Update shows the new
	/// pair.
	/// </summary>
	public void CounterLeft()
	{
		foreach (GameObject bike in Bikes)
		bike.SetActive(false);
		clickObject.GetComponent<AudioSource>().PlayOneShot(click);
		if (Counter > 0){
			Counter--;
		}
	}

	/// <summary>
	/// Closes both the not-enough-coins panel and the unlock-all panel, whichever is open.
	/// </summary>
	public void ok(){
		clickObject.GetComponent<AudioSource>().PlayOneShot(click);
		unAableToPurchase.SetActive (false);
		unlockallPanel.SetActive (false);
	}

	/// <summary>
	/// Mirrors CounterLeft in the other direction; Update hides the right arrow at Counter 5.
	/// </summary>
	public void CounterRight()
	{
		foreach (GameObject bike in Bikes)
			bike.SetActive (false);
		clickObject.GetComponent<AudioSource>().PlayOneShot(click);
		if (Counter < 6) {
			Counter++;
		}
	}
	/// <summary>
	/// Keeps the operation in asyncLevelLoad so FixedUpdate can read its progress while the scene
	/// loads.
	/// </summary>
	IEnumerator Loading (string LevelName)
	{
		asyncLevelLoad = SceneManager.LoadSceneAsync (LevelName);
		yield return asyncLevelLoad;
	}
}
