using UnityEngine;

/// <summary>
/// Prints a message every frame.
/// </summary>
public class abcScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		print("Hello World");
	}
}
