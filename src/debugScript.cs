using UnityEngine;

/// <summary>
/// Logs dummyString and hides ABC on start; ABC must be assigned or Start throws.
/// </summary>
public class debugScript : MonoBehaviour {
	public string dummyString;
	public GameObject ABC ;
	// Use this for initialization
	void Start () {
		print(dummyString);
		ABC.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
