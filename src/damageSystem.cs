/*
 * Handles car crashes, falls and pausing. Update sets GameOver when the car drops below y -5 in
 * Level1, and counts timer down from 3 while GameOver holds. OnGUI shows the game-over menu once
 * timer is negative, or else the pause menu while Pause is set. Both menus freeze time, mute sound
 * and music through PlayerPrefs, and hide the controls and the Nitro component, and each button
 * undoes this before it resumes, reloads the level or loads scene 0.
 */
using UnityEngine;
using System.Collections;


public class damageSystem : MonoBehaviour {

	public GameObject currentDetonator;
	public GameObject[] detonatorPrefabs;
	public GameObject FL; 
	public GameObject FR; 
	public GameObject RL; 
	public GameObject RR; 
	public GameObject Body; 	

	public bool Pause,GameOver;
		int _currentExpIdx=-1;

		public float explosionLife = 10.0f;
		public float timeScale = 1.0f;
		public float detailLevel = 1.0f;

	public GUITexture PauseT;
	public GUISkin skin;
	public Texture PauseBGT;
	public Texture GameOverT;
	public Nitro NOS;
	public GameObject Buttons;
	public float timer=3f;
	public float turnOverTimer=3f;
	public int AdCounter;
	/// <summary>
	/// These make the GameOver and Pause PlayerPrefs flags be written once per showing. PauseAd is
	/// set again on resume, but GameOverAd is never set back in this class.
	/// </summary>
	bool PauseAd=true,GameOverAd=true;

void Start () {
			NOS=GetComponent<Nitro>();
	}
		// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName == "Level1") {
			if (transform.localPosition.y<-5f){
				GameOver=true;}
				}
		// Gives a 3 second delay between the crash and the game-over menu, and any frame without
		// GameOver puts the timer back to 3.
		if(GameOver==true){timer=timer-Time.deltaTime;}else timer=3.0f;
		foreach (var touch in Input.touches) {
			// Only a touch in its Began phase that lands on the pause texture sets Pause.
			if (touch.phase == TouchPhase.Began  && PauseT.HitTest(touch.position)) 
			{Pause=true;}
		}

		if(Input.GetKey(KeyCode.Escape))
		{Pause=true;}
		


		}
	
	void OnGUI () {
		GUI.skin = skin;


		// Once Time.timeScale is 0, deltaTime is 0, so timer stays negative and this menu keeps
		// drawing on each GUI pass until a button is pressed.
		if(timer<0){
			if(GameOverAd==true){
				PlayerPrefs.SetInt("GameOver",1);
				GameOverAd=false; 
			}
			PlayerPrefs.SetInt("Sound",0);	
			PlayerPrefs.SetInt("Music",0);
			Buttons.SetActive(false);
			PauseT.enabled=false;
			NOS.enabled=false;
			NOS.BtnNOS.enabled=false;

			GUI.DrawTexture(new Rect (0f, 0f, Screen.width, (Screen.height * 0.15f)), GameOverT);
			Time.timeScale = 0f;
			if (GUI.Button (new Rect ((Screen.width * 0.3f), (Screen.height * 0.38f), (Screen.width * 0.4f), (Screen.height * 0.1f)), string.Empty, skin.customStyles [1])) {
				// Sound and music come back only if SoundOff and MusicOff read 0, and a missing
				// key also reads 0.
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{PlayerPrefs.SetInt("Sound",1);}
				if(PlayerPrefs.GetInt("MusicOff")==0)
				{
					Debug.Log("Music is on");
				PlayerPrefs.SetInt("Music",1);}
				Buttons.SetActive(true);
				PauseT.enabled=true;
				NOS.enabled=true;
				NOS.BtnNOS.enabled=true;
				Time.timeScale = 1f;
				GameOver=false;
				// Clears the game-over state before reloading the current scene, then starts the
				// loading spinner.
				timer=5f;
				Application.LoadLevel(Application.loadedLevel);
				StartCoroutine(Load ());
			}
			if (GUI.Button (new Rect ((Screen.width * 0.3f) , (Screen.height * 0.54f) , (Screen.width * 0.4f), (Screen.height * 0.1f)), string.Empty, skin.customStyles [0])) {
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{PlayerPrefs.SetInt("Sound",1);}
				if(PlayerPrefs.GetInt("MusicOff")==0)
				{PlayerPrefs.SetInt("Music",1);}
				Buttons.SetActive(true);
				PauseT.enabled=true;
				NOS.enabled=true;
				NOS.BtnNOS.enabled=true;
				timer=5f;
				Application.LoadLevel(0);
				Time.timeScale = 1f;
				GameOver=false;
				StartCoroutine(Load ());
			}
		}
		// GameOver takes precedence, so the pause menu never draws together with the game-over
		// menu.
		if (Pause && !GameOver) {
			if(PauseAd==true){
				PlayerPrefs.SetInt("Pause",1);
				PauseAd=false;
			}
			PlayerPrefs.SetInt("Sound",0);	
			PlayerPrefs.SetInt("Music",0);
			PauseT.enabled=false;
			NOS.enabled=false;
			NOS.BtnNOS.enabled=false;
			Buttons.SetActive(false);
			Time.timeScale = 0f;
			GUI.DrawTexture(new Rect (0f, 0f, Screen.width, (Screen.height * 0.15f)), PauseBGT);
			if(GUI.Button (new Rect ((Screen.width*0.3f), (Screen.height * 0.30f), (Screen.width * 0.4f), (Screen.height * 0.1f)),string.Empty,skin.customStyles[5]))
			{
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{PlayerPrefs.SetInt("Sound",1);}
				if(PlayerPrefs.GetInt("MusicOff")==0)
				{PlayerPrefs.SetInt("Music",1);}
				PauseT.enabled=true;
				NOS.enabled=true;
				Buttons.SetActive(true);
				NOS.BtnNOS.enabled=true;
				Time.timeScale=1.0f;
				Pause=false;
				// Resuming sets PauseAd again, so the next pause writes the Pause flag again.
				PauseAd=true;
			}
			if(GUI.Button (new Rect ((Screen.width*0.3f), (Screen.height * 0.45f), (Screen.width * 0.4f), (Screen.height * 0.1f)),string.Empty,skin.customStyles[1]))
			{
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{PlayerPrefs.SetInt("Sound",1);}
				if(PlayerPrefs.GetInt("MusicOff")==0)
				{PlayerPrefs.SetInt("Music",1);}
				PauseT.enabled=true;
				NOS.enabled=true;
				NOS.BtnNOS.enabled=true;
				Buttons.SetActive(true);
				Time.timeScale=1.0f;
				Pause=false;
				Application.LoadLevel(Application.loadedLevel);
				StartCoroutine(Load ());
			}
			if(GUI.Button (new Rect ((Screen.width*0.3f) , (Screen.height * 0.6f), (Screen.width * 0.4f), (Screen.height * 0.1f)),string.Empty,skin.customStyles[0]))
			{
				if(PlayerPrefs.GetInt("SoundOff")==0)
				{PlayerPrefs.SetInt("Sound",1);}
				if(PlayerPrefs.GetInt("MusicOff")==0)
				{PlayerPrefs.SetInt("Music",1);}
				PauseT.enabled=true;
				NOS.enabled=true;
				NOS.BtnNOS.enabled=true;
				Buttons.SetActive(true);
				Application.LoadLevel(0);
				Time.timeScale=1.0f;
				Pause=false;
				StartCoroutine(Load ());
			
			}
		}
	}
		
	void OnCollisionEnter (Collision box)
		{

		// Each wheel and the body get their own Rigidbody (the wheels at mass 500) and a
		// BoxCollider, so they come apart under physics. The null checks cover AddComponent
		// returning no Rigidbody.
		if (box.collider.tag == "car") {
			Rigidbody rigidBodyFL;
			rigidBodyFL = FL.AddComponent<Rigidbody>();
			if (rigidBodyFL != null)
				rigidBodyFL.mass = 500;
			FL.AddComponent<BoxCollider>();
			Rigidbody rigidBodyFR;
			rigidBodyFR = FR.AddComponent<Rigidbody>();

			if (rigidBodyFR != null)
				rigidBodyFR.mass = 500;
			FR.AddComponent<BoxCollider>();
			Rigidbody rigidBodyRL;
			rigidBodyRL = RL.AddComponent<Rigidbody>();
			if (rigidBodyRL != null)
				rigidBodyRL.mass = 500;
			RL.AddComponent<BoxCollider>();
			Rigidbody rigidBodyRR;
			rigidBodyRR = RR.AddComponent<Rigidbody>();

			if (rigidBodyRR != null)
				rigidBodyRR.mass = 500;
			RR.AddComponent<BoxCollider>();

			Body.AddComponent<Rigidbody>();


			Body.AddComponent<BoxCollider>();

			// Instantiate a detonator
			Detonator Dscript = currentDetonator.GetComponent<Detonator>();
			float spawnOffset = Dscript.size / 3.0f;
			ContactPoint contact = new ContactPoint();
			// With no contacts the default ContactPoint is used, so the explosion spawns at the
			// world origin.
			if(box.contacts != null){
				contact = box.contacts[0];
			}
			
			Vector3 pos = contact.point;
			GameObject newDet = (GameObject)Instantiate(currentDetonator, pos, Quaternion.identity);
			
			Dscript = newDet.GetComponent<Detonator>();
			// The spawned copy gets the detail level and is destroyed after explosionLife seconds,
			// which is 10 by default.
			Dscript.detail = detailLevel;
			
			Destroy (newDet, explosionLife);
			Debug.Log("Explode");
			GameOver=true;
						}
				}

	void OnTriggerEnter(Collider obj){
		// Entering a trigger tagged turn ends the game in the same way, starting the 3 second
		// countdown.
		if (obj.collider.tag == "turn") {
			GameOver=true;
				}
				}

		IEnumerator Load(){
	
		
		// Shows the large Android activity indicator, then waits zero seconds.
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds (0);
	}
}
