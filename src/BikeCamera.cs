using UnityEngine;
 
public class BikeCamera : MonoBehaviour 
{
    public Transform target;        //The object being followed
    public Camera thisCam;
    public float smooth = 0.3f; 
    public float distance = 5.0f;   //Distance from target
    public float height = 1.0f;     //Height from target
    public float Angle = 20.0f;
    public LayerMask lineOfSightMask = 0;   //Objects sorrounding our center between our object and the cam
 
    float thisAngle = -150; 
    float yVelocity = 0.0F;
    float xVelocity = 0.0F;

    [HideInInspector]
    public int Switch;
    int gearst;

    Rigidbody myRigidbody;
    int PLValue;
    GameObject ctrlHub;
    controlHub outsideControls;

	// Use this for initialization
    void Start()
    {
		ctrlHub = GameObject.Find("gameScenario");
		outsideControls = ctrlHub.GetComponent<controlHub>();
		target = GameObject.FindWithTag("Player").transform;
		myRigidbody = target.GetComponent<Rigidbody>();
    }
 
	// Update is called once per frame
    void Update()
    {
        if (!target)
            return;

		 // Fetched again every frame, so a swapped target is picked up.
		 myRigidbody = target.GetComponent<Rigidbody>();

        float x = Mathf.SmoothDampAngle(transform.eulerAngles.x, target.eulerAngles.x + Angle, ref xVelocity, smooth);
        float y = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);

         // Pitch is pinned to Angle and roll to 0. Only yaw follows the target, smoothed over
         // about smooth seconds.
         transform.eulerAngles = new Vector3(Angle, y, 0);

        //Find direction based on angles by returning the rotation times the forward vecotr
        Vector3 dir = transform.rotation * -Vector3.forward;

        //Find a vaild posistion behind target by checking the distance and line of sight from our target
        float newDist = AdjustLineOfSight(target.position + new Vector3(0f, height, 0f), dir);

        //Set it to the target point + the direction being headed, scaled by the newdist
        transform.position = target.position + new Vector3(0f, height, 0f) + (dir * (newDist));
    }
	void LateUpdate(){
	}
    /// <summary>
    /// Casts from the pivot above the target back toward the camera. With distance 5 and a masked
    /// wall 3 units behind, the camera sits at 3, so it never ends up behind the wall.
    /// </summary>
    float AdjustLineOfSight(Vector3 target, Vector3 direction)
    {
        RaycastHit hit;
 
        if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
            return hit.distance;
        else
            return distance;
    }
}
