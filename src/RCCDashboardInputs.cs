using UnityEngine;

public class RCCDashboardInputs : MonoBehaviour {

	public float RPM;
	public float KMH;
	/// <summary>
	/// Gear is zero-based; any negative value is shown as R on the dashboard.
	/// </summary>
	public float Gear;

}
