/*
 * Eases two shift particle emitters toward an on or off booster state, and each frame copies the
 * rear-brake flag from the shared controlHub onto three brake-light materials. Callers flip the
 * booster flag through bike_speed and bike_speed_zero, and Update only reads it.
 */
using UnityEngine;
using System;

public class Booster : MonoBehaviour {
	
	[SerializeField]
	public BikeParticles bikeParticles;
	[SerializeField]
	public BikeLights bikeLights;
	[SerializeField]
	public BikeSounds bikeSounds;

	bool boosterOn;
	GameObject ctrlHub;
	controlHub outsideControls;
	GameObject[] Particle = new GameObject[4];

	void Start()
	{
		ctrlHub = GameObject.Find("gameScenario");
		outsideControls = ctrlHub.GetComponent<controlHub>();
	}

	void Update()
	{
		if(boosterOn)
		{
			// A lerp factor of deltaTime*10 closes part of the gap each frame: at 60 fps that is
			// about a sixth, so the rate goes 0, 8.3, 15.3 and on toward 50.
			bikeParticles.shiftParticle1.emissionRate = Mathf.Lerp(bikeParticles.shiftParticle1.emissionRate, 50, Time.deltaTime * 10);
			bikeParticles.shiftParticle2.emissionRate = Mathf.Lerp(bikeParticles.shiftParticle2.emissionRate, 50, Time.deltaTime * 10);
		}
		if(!boosterOn)
		{
			bikeParticles.shiftParticle1.emissionRate = Mathf.Lerp(bikeParticles.shiftParticle1.emissionRate, 0, Time.deltaTime * 10);
			bikeParticles.shiftParticle2.emissionRate = Mathf.Lerp(bikeParticles.shiftParticle2.emissionRate, 0, Time.deltaTime * 10);
		}
		if(outsideControls.rearBrakeOn){
			// Renderer.material gives each light its own material instance, so only these three
			// renderers change color.
			bikeLights.breakLights.material.SetColor("_EmissionColor",Color.red);
			bikeLights.breakLights1.material.SetColor("_EmissionColor",Color.red);
			bikeLights.breakLights2.material.SetColor("_EmissionColor",Color.red);
		}
		if(!outsideControls.rearBrakeOn){
			bikeLights.breakLights.material.SetColor("_EmissionColor",Color.black);
			bikeLights.breakLights1.material.SetColor("_EmissionColor",Color.black);
			bikeLights.breakLights2.material.SetColor("_EmissionColor",Color.black);
		}
	}

	public void bike_speed()
	{
		boosterOn=true;
	}
	public void bike_speed_zero()
	{
		boosterOn = false;
	}
	
	
	/// <summary>
	/// Serializable groups make the inspector show these references as foldouts under Booster.
	/// </summary>
	[Serializable]
	public class BikeParticles
	{
		
		public ParticleSystem shiftParticle1;
		public ParticleSystem shiftParticle2;

	}

	[Serializable]
	public class BikeLights
	{
		public MeshRenderer breakLights;
		public MeshRenderer breakLights1;
		public MeshRenderer breakLights2;
	}

	[Serializable]
	public class BikeSounds
	{
		public AudioSource nitro;
		
	}
	
}
