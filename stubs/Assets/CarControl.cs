// Stand-in for the vehicle asset's player-driving component. Switching and Switching1 only turn it
// on and off; there is no vehicle simulation here.
using UnityEngine;

public class CarControl : MonoBehaviour {
}
