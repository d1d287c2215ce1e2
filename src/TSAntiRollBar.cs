/*
 * Each physics step applies equal and opposite forces to two wheels, scaled from their compression
 * difference.
 */
using UnityEngine;

public class TSAntiRollBar : MonoBehaviour {

    public TSSimpleCar_Wheel wheel1;
    public TSSimpleCar_Wheel wheel2;
    public float coefficient = 6000;

    void FixedUpdate()
    {
        var val = (wheel1.compression - wheel2.compression) * coefficient;
        wheel1.AntiRollBarForce = val;
        wheel2.AntiRollBarForce = -val;
    }
}
