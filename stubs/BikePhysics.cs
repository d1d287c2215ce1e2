// Stand-in for the bike physics script pro_bike5, which is not rebuilt: BikeCustomization tunes it
// by SendMessage, and it keeps the last value of each setting and logs it.
using UnityEngine;

public class pro_bike5 : MonoBehaviour
{
    public float min_rpm, max_rpm, speed, front_suspension, rare_suspension, front_brake;

    void msg_min_rpm(float value) => Debug.Log("pro_bike5 min_rpm " + (min_rpm = value));

    void msg_max_rpm(float value) => Debug.Log("pro_bike5 max_rpm " + (max_rpm = value));

    void msg_speed(float value) => Debug.Log("pro_bike5 speed " + (speed = value));

    void msg_front_suspension(float value) => Debug.Log("pro_bike5 front_suspension " + (front_suspension = value));

    void msg_rare_suspension(float value) => Debug.Log("pro_bike5 rare_suspension " + (rare_suspension = value));

    void msg_front_brake(float value) => Debug.Log("pro_bike5 front_brake " + (front_brake = value));
}
