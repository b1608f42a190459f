using UnityEngine;

public class ScreenCapture : MonoBehaviour {
	int i;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{		
		
		 if (Input.GetKey (KeyCode.A)) {
			i=i+1;
			Application.CaptureScreenshot("ScreenShot"+i+".png");
			
		}
	}
}
