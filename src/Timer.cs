/*
 * Runs a fuel countdown that only advances after StartTimer has set stop to false and found the
 * player and the gameScenario controls. When the time goes below zero, Update stops the player,
 * shows the fuel panel and fills the refuel button. The OK button appears once that fill reaches
 * 1, and pressing it calls ok(), which restarts the countdown.
 */
using UnityEngine;
using UnityEngine.UI;
public class Timer : MonoBehaviour
{
    public Slider timeSlider;
    public float timeLeft = 300;
    public bool stop = true;
    bool callOnce = true;
    public Image refuleButton;
    public GameObject fuelPanel, OtherButtons, btnOK;

    float minutes, seconds, totalTime;
    Rigidbody playerRigidbody;
    bool refueling;

    GameObject ctrlHub;
    controlHub outsideControls;

    public void StartTimer(float from)
    {
        stop = false;
        timeLeft = from;
        totalTime = from;
        playerRigidbody = GameObject.FindWithTag("Player").GetComponent<Rigidbody>();
        ctrlHub = GameObject.Find("gameScenario");
        outsideControls = ctrlHub.GetComponent<controlHub>();
    }

    // Update is called once per frame
    void Update()
    {

        // refueling is set when fuel runs out. The fill grows 0.008 per frame, so about 125 frames
        // pass before OK appears.
        if (refueling)
        {
            refuleButton.fillAmount += 0.008f;
        }
        // This runs before the stop check, so the fill keeps growing and OK can appear while the
        // countdown is halted.
        if (refuleButton.fillAmount >= 1)
        {
            btnOK.SetActive(true);
        }

        if (stop == true)
        {
            return;
        }

        timeLeft -= Time.deltaTime;
        minutes = Mathf.Floor(timeLeft / 60);
        seconds = Mathf.Floor(timeLeft % 60);


        if (seconds > 59)
        {
            seconds = 59;
        }
        // Example: at timeLeft -0.2, Floor(-0.2 / 60) is -1, so the countdown ends the first frame
        // the time goes below zero, not at exactly zero.
        if (minutes < 0)
        {
            stop = true;
            minutes = 0;
            seconds = 0;
            playerRigidbody.velocity = Vector3.zero;
            fuelPanel.SetActive(true);
            OtherButtons.SetActive(false);
            refueling = true;
        }
        timeSlider.value = timeLeft;
    }

    public void ok()
    {
        outsideControls.afterFuleEnd = true;
        fuelPanel.SetActive(false);
        OtherButtons.SetActive(true);
        // Restarts the countdown at 180 seconds and finds the player and controls again.
        StartTimer(180);
        refuleButton.fillAmount = 0f;
        refueling = false;

        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // The interstitial shows only on iPhone or Android builds, and only while this saved
            // integer is 0 or unset.
            if (PlayerPrefs.GetInt("bike.riding.games_rds") == 0)
            {
                ConsoliAds.Instance.ShowInterstitial(3);
            }
        }
    }


}
