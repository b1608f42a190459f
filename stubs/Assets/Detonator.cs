// Stand-in for the Detonator explosion-effect asset that damageSystem spawns. There is no renderer
// here, so the explosion only says where it goes off.
using UnityEngine;

public class Detonator : MonoBehaviour {
	public float size = 10f;
	public float detail = 1f;

	void Start () {
		Debug.Log("Detonator: explosion at " + transform.position + ", size " + size + ", detail " + detail);
	}
}
