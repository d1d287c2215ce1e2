// Stand-in for a traffic car's wheel (TSSimpleCar_Wheel), whose physics are not rebuilt: it holds
// the compression that the anti-roll bar reads and the force that the bar hands back.
public class TSSimpleCar_Wheel : UnityEngine.MonoBehaviour
{
    public float compression, AntiRollBarForce;
}
