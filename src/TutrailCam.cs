using UnityEngine;

public class TutrailCam : MonoBehaviour {
	private float x, y;
	public Transform vehicleRoot;
	public float cameraRotateSpeed = 5.0f;

	void Start () {



	}
	
	// Update is called once per frame
	void Update () {


		// Searches for the Player tag every frame, so the camera follows whichever object
		// currently carries it.
		vehicleRoot = GameObject.FindGameObjectWithTag ("Player").transform;
		// Eases the per-frame orbit angle toward cameraRotateSpeed times 0.05; the default 5 gives
		// 0.25 degrees per frame.
		x = Mathf.Lerp(x, cameraRotateSpeed * 0.05f, Time.deltaTime * 3.0f);
		Camera.main.fieldOfView = Mathf.Lerp (Camera.main.fieldOfView, 50, Time.deltaTime);
		transform.RotateAround (vehicleRoot.position, Vector3.down, x);

	}
}
