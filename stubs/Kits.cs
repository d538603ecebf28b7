// Stand-ins for the two asset-kit classes the game calls: Realistic Car Controller's settings
// singleton and the bike kit's follow camera. They hold the values the scripts set; nothing steers
// or renders.
using UnityEngine;

public class RCC_Settings {
	public static readonly RCC_Settings Instance = new RCC_Settings();

	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}

public class BikeCamera : MonoBehaviour {
	public Transform target;
	public float distance;
}
