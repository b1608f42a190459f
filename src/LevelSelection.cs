/*
 * Level selection screen that goes back one scene on Escape or a GUI button. It shows the large
 * Android activity spinner when a Loading flag in PlayerPrefs is raised or while the A key is
 * held.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {
	public GUISkin skin;
	public Texture BGImage;
	// Use this for initialization
	void Start () {
				// Creates the Loading key as 0 so that Update always reads a defined value.
				if (!PlayerPrefs.HasKey ("Loading")) {
						PlayerPrefs.SetInt ("Loading", 0);
				}

		}
	
		// Update is called once per frame
	void Update () {
		if (PlayerPrefs.GetInt("Loading")==1) {
			Debug.Log("Loading");
			// The flag is cleared before the coroutine starts, so one raise starts the spinner
			// once rather than every frame.
			PlayerPrefs.SetInt ("Loading", 0);
				if (Application.loadedLevelName == "LevelSelection") {
						StartCoroutine (Load ());
				}
		}
				if (Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel (Application.loadedLevel - 1);
				}

		// GetKey is true on every frame the key is held, so a new Load coroutine starts each of
		// those frames.
		if (Input.GetKey (KeyCode.A)) {
			StartCoroutine(Load ());}
		}

		void OnGUI () {
				GUI.skin = skin;

				if (GUI.Button (new Rect (Screen.width * 0.82f  , Screen.height * 0.85f, Screen.width * 0.16f, Screen.height * 0.08f), string.Empty, skin.customStyles [18])) {
						Application.LoadLevel (Application.loadedLevel - 1);
				}
		}



		IEnumerator Load(){


		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
			yield return new WaitForSeconds (0);
	}

	}
