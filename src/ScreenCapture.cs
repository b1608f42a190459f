using UnityEngine;

public class ScreenCapture : MonoBehaviour {
	int shotNumber;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{		
		
		 if (Input.GetKey (KeyCode.A)) {
			shotNumber=shotNumber+1;
			Application.CaptureScreenshot("ScreenShot"+shotNumber+".png");
			
		}
	}
}
