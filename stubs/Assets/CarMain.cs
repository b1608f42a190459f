// Stand-in for the vehicle asset's main car component that soundChk reads: the car's speed in
// metres a second, taken from its Rigidbody's velocity.
using UnityEngine;

public class CarMain : MonoBehaviour {
	public float SpeedMS {
		get { return GetComponent<Rigidbody>().velocity.magnitude; }
	}
}
