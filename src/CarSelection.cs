/*
 * Returns to the previous scene in build order on Escape or on a GUI button, and draws a cash
 * background image top-left.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour {
	public Texture CashBG;
	public GUISkin skin;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
				Application.LoadLevel (Application.loadedLevel - 1);
		}
	}

	void OnGUI () {
				GUI.skin = skin;

				// The rect is in screen fractions, so at 1920x1080 the button sits at 1574,918 and
				// is 307x86 pixels.
				if (GUI.Button (new Rect (Screen.width * 0.82f , Screen.height * 0.85f, Screen.width * 0.16f, Screen.height * 0.08f), string.Empty, skin.customStyles [18])) {
						Application.LoadLevel (Application.loadedLevel - 1);
				}
		GUI.DrawTexture(new Rect (Screen.width*0.02f,Screen.height*0.02f,Screen.width*0.25f,Screen.height*0.1f),CashBG);
		}

	}
