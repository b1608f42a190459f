using UnityEngine;

public class soundChk : MonoBehaviour {
	public GameObject CarSpeed;//Car main object
	public void Start () {
		CarSpeed = GameObject.Find("Main"); //car main object find
	}
	public void Update () {
		// Pitch is 0.5 when the car stands still.
		audio.pitch = CarSpeed.GetComponent<CarMain>().SpeedMS/30 + 0.5f;//Car speed sound control
		// Any value but 1, including an unset key, mutes.
		if (PlayerPrefs.GetInt("Sound") == 1) audio.mute = false;//sound on
		else audio.mute = true;//sound off
	}
}
