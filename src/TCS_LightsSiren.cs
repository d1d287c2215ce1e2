/*
 * Makes emergency lights flash each frame by setting the intensity of three assigned light groups
 * from the whole-number part of Time.time at several scales. With sirenOn, group 1 and group 2
 * flicker in turn and the headlights pulse. With flashLightsOn, only group 1 blinks. If both flags
 * are set, both blocks write group 1 in the same frame.
 */
using UnityEngine;

public class TCS_LightsSiren : MonoBehaviour {

	public bool sirenOn = false;
	public bool flashLightsOn = false;

	public  Light[] lightGroup1;
	public  Light[] lightGroup2;
	public Light[] headLights;
	// Use this for initialization
	void Start () {

		// Resets the time scale to 1, so Time.time and deltaTime keep advancing and the flash
		// patterns run.
		Time.timeScale = 1.0f;
	}
	
	// Update is called once per frame
	void Update () {

		if (sirenOn)
		{
			// Example: at Time.time 2.1, (int)2.1 % 2 is 0 and (int)42 % 3 is 0, so group 1
			// brightens. At 2.15, 43 % 3 is 1, so it fades. Odd seconds always fall to the else
			// branch.
			if (Mathf.Approximately((int)Time.time % 2, 0) && Mathf.Approximately((int)(Time.time * 20.0f) % 3, 0))
			{

				foreach (Light ltGroup1 in lightGroup1)
				{
					// Lerp clamps its factor to 1, so at 50 fps or slower the light jumps straight
					// to 3. The 10x fade factor dims it over several frames.
					ltGroup1.intensity = Mathf.Lerp(ltGroup1.intensity, 3.0f, Time.deltaTime * 50.0f);
				}
			}
			else
			{

				foreach (Light ltGroup1 in lightGroup1)
				{

					ltGroup1.intensity = Mathf.Lerp(ltGroup1.intensity, 0.0f, Time.deltaTime * 10.0f);
				}

				if (Mathf.Approximately((int)(Time.time * 20.0f) % 3, 0))
				{

					foreach (Light ltGroup2 in lightGroup2)
					{
						ltGroup2.intensity = Mathf.Lerp(ltGroup2.intensity, 3.0f, Time.deltaTime * 50.0f);
					}

				}
				else
				{

					foreach (Light ltGroup2 in lightGroup2)
					{
						ltGroup2.intensity = Mathf.Lerp(ltGroup2.intensity, 0.0f, Time.deltaTime * 10.0f);
					}

				}

			}


			// True for one 0.1-second tick out of every 40, so the headlights pulse once every 4
			// seconds.
			if (Mathf.Approximately((int)(Time.time * 10.0f) % 40, 0))
			{

				foreach (Light headLight in headLights)
				{
					headLight.intensity = Mathf.Lerp(headLight.intensity, 3.0f, Time.deltaTime * 50.0f);
				}
			}
			else
			{


				foreach (Light headLight in headLights)
				{
					headLight.intensity = Mathf.Lerp(headLight.intensity, 0.0f, Time.deltaTime * 10.0f);
				}


			}
		}

		if (flashLightsOn)
		{
			if (Mathf.Approximately((int)(Time.time * 20.0f) % 2, 0))
			{

				// Brightens only on the first 1/20 second of each second. Other even ticks leave
				// group 1 unchanged, and odd ticks fade it.
				if (Mathf.Approximately((int)(Time.time * 20.0f) % 20, 0))
				{

					foreach (Light ltGroup1 in lightGroup1)
					{
						ltGroup1.intensity = Mathf.Lerp(ltGroup1.intensity, 3.0f, Time.deltaTime * 50.0f);
					}
				}


			}
			else
			{


				foreach (Light ltGroup1 in lightGroup1)
				{

					ltGroup1.intensity = Mathf.Lerp(ltGroup1.intensity, 0.0f, Time.deltaTime * 10.0f);
				}

			}

		}

	}
}
