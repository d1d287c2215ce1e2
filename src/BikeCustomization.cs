/*
 * Drives a customization panel whose slider callbacks show each setting as a percentage label and
 * send an adjusted number to the player bike through SendMessage. Start caches the player
 * Rigidbody and the controlHub on "gameScenario", so both objects must exist when it runs. Each
 * slider handler finds the player again by tag and picks its payload by comparing the slider value
 * with 5.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using UnityEngine.SceneManagement;

public class BikeCustomization : MonoBehaviour {
	public GameObject customize_panel;
	public GameObject PausePanel;
	public Text minimun_rpm;
	public Text maxmimum_rpm;
	public Text bike_speed;
	public Text front_suspension;
	public Text rare_suspension;
	public Text front_brake;

	Rigidbody playerRigidbody;
	void Start () {
		// Puts time back to normal speed when this component starts, whatever scale was set
		// before.
		Time.timeScale = 1;
		playerRigidbody = GameObject.FindWithTag("Player").GetComponent<Rigidbody>();
		ctrlHub = GameObject.Find("gameScenario");
		outsideControls = ctrlHub.GetComponent<controlHub>();
	}
	public void customize()
	{
		customize_panel.SetActive (true);
		PausePanel.SetActive (false);
		// Zeroes only the linear velocity so the bike stops moving while the panel is open;
		// angular velocity is left as it is.
		playerRigidbody.velocity = Vector3.zero;
	}
	public void save()
	{
		customize_panel.SetActive (false);
	}
	public void no()
	{
		customize_panel.SetActive(false);
	}
	public void min_rpm(float value)
	{
		// The label scales the raw slider value by 100, so a value of 6 shows "600%"; the payload
		// below is worked out separately.
		minimun_rpm.text = Mathf.RoundToInt(value*100) + "%";
		GameObject g = GameObject.FindWithTag ("Player");
		// Payload trace: value 6 sends 306, value 2 sends -298, and exactly 5 sends the float 5
		// itself instead of an int. SendMessage reaches every MonoBehaviour on the player object
		// that has a matching method.
		if(value>5)
			g.GetComponent("pro_bike5").SendMessage("msg_min_rpm",Mathf.RoundToInt(value + 300));
		if(value<5)
			g.GetComponent("pro_bike5").SendMessage("msg_min_rpm",Mathf.RoundToInt(value - 300));
		if (value == 5)
			g.GetComponent ("pro_bike5").SendMessage ("msg_min_rpm", value);
		
	}
	public void max_rpm(float value)
	{
		maxmimum_rpm.text = Mathf.RoundToInt(value*100) + "%";
		GameObject g = GameObject.FindWithTag ("Player");
		if(value>5)
			g.GetComponent("pro_bike5").SendMessage("msg_max_rpm",Mathf.RoundToInt(value + 300));
		if(value<5)
			g.GetComponent("pro_bike5").SendMessage("msg_max_rpm",Mathf.RoundToInt(value - 300));
		if (value == 5)
			g.GetComponent ("pro_bike5").SendMessage ("msg_max_rpm", value);
	}
	public void bikespeed(float value)
	{
		// Speed uses a factor of 30 for its label and an offset of 20, so value 6 shows "180%" and
		// sends 26.
		bike_speed.text = Mathf.RoundToInt(value*30) + "%";
		GameObject g = GameObject.FindWithTag ("Player");
		if(value>5)
		g.GetComponent("pro_bike5").SendMessage("msg_speed", Mathf.RoundToInt(value + 20));
		if(value<5)
			g.GetComponent("pro_bike5").SendMessage("msg_speed", Mathf.RoundToInt(value - 20));
		if (value == 5)
			g.GetComponent ("pro_bike5").SendMessage ("msg_speed", value);
	}
	public void frontsuspension(float value)
	{
		front_suspension.text = Mathf.RoundToInt(value*100) + "%";
		GameObject g = GameObject.FindWithTag ("Player");
		if(value>5)
			g.GetComponent("pro_bike5").SendMessage("msg_front_suspension",Mathf.RoundToInt(value + 100));
		if(value<5)
			g.GetComponent("pro_bike5").SendMessage("msg_front_suspension",Mathf.RoundToInt(value - 100));
		if (value == 5)
			g.GetComponent ("pro_bike5").SendMessage ("msg_front_suspension", value);
	}
	public void raresuspension(float value)
	{
		rare_suspension.text = Mathf.RoundToInt(value*100) + "%";
		GameObject g = GameObject.FindWithTag ("Player");
		if(value>5)
			g.GetComponent("pro_bike5").SendMessage("msg_rare_suspension", Mathf.RoundToInt(value + 100));
		if(value<5)
			g.GetComponent("pro_bike5").SendMessage("msg_rare_suspension",  Mathf.RoundToInt(value - 100));
		if (value == 5)
			g.GetComponent ("pro_bike5").SendMessage ("msg_rare_suspension", value);
	}
	public void frontbrake(float value)
	{
		// Brake uses a factor of 50 and an offset of 200, so value 2 shows "100%" and sends -198.
		front_brake.text = Mathf.RoundToInt(value*50) + "%";
		GameObject g = GameObject.FindWithTag ("Player");
		if(value>5)
			g.GetComponent("pro_bike5").SendMessage("msg_front_brake", Mathf.RoundToInt(value + 200));
		if(value<5)
			g.GetComponent("pro_bike5").SendMessage("msg_front_brake", Mathf.RoundToInt(value - 200));
		if (value == 5)
			g.GetComponent ("pro_bike5").SendMessage ("msg_front_brake", value);
	}

	GameObject ctrlHub;
	controlHub outsideControls;


}
