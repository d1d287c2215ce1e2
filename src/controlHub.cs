using UnityEngine;

/// <summary>
/// The rider's inputs, on the scene object named "gameScenario". mobileControls and Timer write
/// them; Booster reads the rear brake for the brake lights.
/// </summary>
public class controlHub : MonoBehaviour
{
	public float Vertical, Horizontal, VerticalMassShift, HorizontalMassShift, VerticalBack;
	public bool rearBrakeOn, restartBike, reverse, standUpValue, ESPMode, afterFuleEnd;
}
