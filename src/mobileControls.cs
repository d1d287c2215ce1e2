/*
 * Turns touch drags and UI button callbacks into input values on the shared controlHub found on
 * "gameScenario". A drag on the right half of the screen moves the right knob and sets throttle
 * and steering. A drag on the lower left moves the left knob and sets mass shift. The button
 * handlers write single fields such as brake, reverse, restart and ESPMode, and some also show or
 * hide helper objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using UnityEngine.SceneManagement;

public class mobileControls : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
	public Image bgImgJoyRight;
	public Image bgImgJoyLeft;
	public Image joystickImg;
	public Image joystickImgLeft;
	
	Vector3 inputVector;
	Vector3 inputVectorLeft;

	public GameObject ReverseOn, ForwardOn;
	public GameObject speedUpDumy;
	public GameObject speedUp;
	public GameObject handbrakeDumy;
	public GameObject handbrake;
	public GameObject btnStunt;
	public bool rearBrakeOn, restartBike;

	public AudioClip[] shoot;
	AudioClip shootClip;
	GameObject ctrlHub;
	controlHub outsideControls;
	AudioSource audioSource;

	void Start()
	{
		audioSource = gameObject.GetComponent<AudioSource>();
		ctrlHub = GameObject.Find("gameScenario");
		outsideControls = ctrlHub.GetComponent<controlHub>();
	}

	public virtual void OnDrag(PointerEventData ped) {
		
		Vector2 pos;
		
		// RIGHT
		if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImgJoyRight.rectTransform, ped.position, ped.pressEventCamera, out pos))
		{
			// Both joysticks are tested on every drag, so the raw pointer's screen half decides
			// which one reacts.
			if(ped.position.x > Screen.width/2)
			{
				// Dividing by the image size turns the local point into fractions of its width and
				// height.
				pos.x = (pos.x / bgImgJoyRight.rectTransform.sizeDelta.x);
				pos.y = (pos.y / bgImgJoyRight.rectTransform.sizeDelta.y);

				// Example on a 100x100 image: the local point (-50, 50) becomes (-0.5, 0.5) and
				// gives input (0, 0), while (0, 0) gives (1, -1).
				inputVector = new Vector3(pos.x*2 +1, 0, pos.y*2 - 1);
		 		// Clamps input to the unit circle, so (1, -1) with a magnitude of about 1.41
		 		// becomes about (0.71, -0.71).
		 		inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;

				// move joystick img
				joystickImg.rectTransform.anchoredPosition =
					new Vector3(inputVector.x * (bgImgJoyRight.rectTransform.sizeDelta.x/2), inputVector.z * (bgImgJoyRight.rectTransform.sizeDelta.y/2));
				// The knob's z axis drives Vertical and its x axis drives Horizontal.
				outsideControls.Vertical = inputVector.z;
				outsideControls.Horizontal = inputVector.x;
			}
		}

		//LEFT
		Vector2 posLeft;
		if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImgJoyLeft.rectTransform, ped.position, ped.pressEventCamera, out posLeft))
		{
			if(ped.position.x < Screen.width/2 )
			{
				// The left stick takes only touches below 170 pixels, counted from the bottom of
				// the screen as Unity screen coordinates are.
				if(ped.position.y<170){
				posLeft.x = (posLeft.x / bgImgJoyLeft.rectTransform.sizeDelta.x);
				posLeft.y = (posLeft.y / bgImgJoyLeft.rectTransform.sizeDelta.y);

				inputVectorLeft = new Vector3(posLeft.x*2 +1, 0, posLeft.y*2 - 1);
		 		inputVectorLeft = (inputVectorLeft.magnitude > 1.0f) ? inputVectorLeft.normalized : inputVectorLeft;

				// move joystick img
				joystickImgLeft.rectTransform.anchoredPosition =
					new Vector3(inputVectorLeft.x * (bgImgJoyLeft.rectTransform.sizeDelta.x/2), inputVectorLeft.z * (bgImgJoyLeft.rectTransform.sizeDelta.y/2));
				outsideControls.VerticalMassShift = inputVectorLeft.z;
				outsideControls.HorizontalMassShift = inputVectorLeft.x;
				}
			}
		}
	}

	public virtual void OnPointerDown(PointerEventData ped) { 
	}

	public virtual void OnPointerUp(PointerEventData ped) {
	}
	
	void Update()
	{
	}
	public void load_vertical_front(float vertical_front){
		outsideControls.VerticalMassShift = vertical_front;
	}
	public void load_vertical_back(float vertical_back){
		outsideControls.VerticalMassShift = vertical_back;
	}
	public void load_shift_left(float horizontal_left){
		outsideControls.HorizontalMassShift = horizontal_left;
	}
	public void load_shift_right(float horizontal_right){
		outsideControls.HorizontalMassShift = horizontal_right;
	}
	public void bike_speed_up(float speed_up){
		outsideControls.Vertical = speed_up;
		// Throttle clears reverse and hides speedUpDumy, and handBrake below does the opposite by
		// setting reverse and showing it.
		outsideControls.reverse = false;
		speedUpDumy.SetActive(false);
	}
	public void bike_speed_up_Dumy(float speed_up){
		outsideControls.Vertical = speed_up;
		// The dummy throttle releases the rear brake but leaves reverse as it is.
		outsideControls.rearBrakeOn = false;
	}
	public void bikeBack(float back){
		outsideControls.VerticalBack = back;
	}
	public void bike_speed_down(float speed_down){
		outsideControls.Vertical = speed_down;
	}
	public void bike_turn_left(float turn_left){
		outsideControls.Horizontal = turn_left;
	}
	public void bike_turn_right(float turn_right){
		outsideControls.Horizontal = turn_right;
	}
	public void handBrake(bool hand_brake){
		outsideControls.rearBrakeOn = hand_brake;
		outsideControls.reverse = true;
		speedUpDumy.SetActive(true);
	}
	public void RestratBike(bool restart_bike){
		outsideControls.restartBike = restart_bike;
	}
	public void reverse(bool reverse_bike){
		outsideControls.reverse = reverse_bike;
	}
	public void standUPFun()
	{
		outsideControls.standUpValue = true;

		// The integer Random.Range leaves out its upper bound, so the index runs from 0 to
		// Length-1 and shoot needs at least one clip.
		int randomIndex = Random.Range(0, shoot.Length);           //Choose a random number between 0 and the length of our array.
        shootClip = shoot[randomIndex];            								//Set shootClip to the clip at the randomIndex in our sounds array.				
        audioSource.clip = shootClip;            //Set the clip of our effects audio source to shootClip.
        audioSource.Play();
		// Disabling the Button blocks repeat stunts until stuntOff turns it back on after one
		// second of scaled game time.
		btnStunt.GetComponent<Button>().enabled = false;
		StartCoroutine("stuntOff");
	}
	IEnumerator stuntOff(){
		yield return new WaitForSeconds(1f);
		btnStunt.GetComponent<Button>().enabled = true;
	}
	public void reverseToggle(){
		// Flips reverse and swaps the two indicators so that exactly one of them shows the current
		// direction.
		if(!outsideControls.reverse){
			outsideControls.reverse = true;
			ReverseOn.SetActive(true);
			ForwardOn.SetActive(false);
		}
		else{
			outsideControls.reverse = false;
			ForwardOn.SetActive(true);
			ReverseOn.SetActive(false);
		}
	}
	public void wheelie(){
		// Toggles ESPMode, while wheelieOn below sets it straight from a bool.
		if(!outsideControls.ESPMode){
			outsideControls.ESPMode = true;
		}
		else{
			outsideControls.ESPMode = false;
		}
	}

	public void wheelieOn(bool wheelion){

		outsideControls.ESPMode = wheelion;
			
		}

}
