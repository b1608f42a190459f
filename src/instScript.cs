using UnityEngine;

/// <summary>
/// Spawns one copy of instObject at the world origin with no rotation on start.
/// </summary>
public class instScript : MonoBehaviour {

	public GameObject instObject ;
	// Use this for initialization
	void Start () {
		Instantiate(instObject, Vector3.zero,Quaternion.identity );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
