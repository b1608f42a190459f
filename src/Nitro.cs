/*
 * Nitro boost for a car. Holding Left Shift, or a still touch on the NOS button, drains a 0–100
 * point pool, shows both flame objects, plays sound and lets FixedUpdate push the rigidbody.
 * Without boost the pool refills and the field of view eases back to normal. OnGUI draws the pool
 * as a bar and fades a full-screen overlay by the same NitroBoost flag.
 */
using UnityEngine;

public class Nitro : MonoBehaviour{

	public WheelCollider[] Wheels;
	public GameObject lnitro;
	public GameObject rnitro;
	
	public bool NitroBoost;
	 bool nosButtonHeld;

	float NosPoints= 100.0f;
	float MaxNosPoints=100.0f; 
	public float nosRefilRate=0.03f;
	public float nosUseRate = 30.0f;



    public AudioClip NitroSound_spray;
    public AudioClip NitroSound;
    
	bool applyForce;
	
	public int zoom = 100;
	public int normal = 60;
	public float smooth = 2.0f;
	public float NitroPower = 50.0F;
	
	public float shakey = 0.01f;
	public float shakex = -0.01f;

	void Start (){
		CamNeutralPosition=Cam.transform.localPosition;
		alpha = 1.0f;
		fadeIn();
		timer=1.5f;
				
		}
		
		void Update(){
		foreach (var touch in Input.touches) {
						// Each touch overwrites nosButtonHeld, so only the last touch counts, and it must
						// be stationary on the button.
						if (touch.phase == TouchPhase.Stationary && BtnNOS.HitTest (touch.position)) {
								nosButtonHeld = true;
					NOSIndicate=false;
						} else
								nosButtonHeld = false;
		}
		// Boost needs at least 1 point, and otherwise the else branch below turns it off and stops
		// the sound.
		if ((Input.GetKey(KeyCode.LeftShift) || nosButtonHeld == true) && NosPoints>=1)
       
		{
			if(!audio.isPlaying)
			{
				audio.PlayOneShot(NitroSound);
				audio.Play();
			}
			NitroBoost=true;
		}
		else if(Input.GetKeyUp(KeyCode.LeftShift)||NosPoints<= 1 ||nosButtonHeld==false){
			NitroBoost=false;
			audio.Stop();
			}
		if(NitroBoost==false)
		{
			lnitro.renderer.enabled=false;
			rnitro.renderer.enabled=false;
			applyForce=false;
		}
		else if(NitroBoost==true)
		{
			applyForce=true;
			// The drain scales with frame time, so at nosUseRate 30 a full pool of 100 lasts about
			// 3.3 seconds.
			NosPoints = Mathf.Clamp((NosPoints - (nosUseRate * Time.deltaTime)),0.0f,MaxNosPoints);
			lnitro.renderer.enabled=true;
			rnitro.renderer.enabled=true;
		}
		// While boosting, the field of view is left as it is, and it eases toward normal only when
		// boost is off.
		if(Camera.main!=null && (NitroBoost==true && Camera.main.fieldOfView== normal))
		{

		}
		else if(NitroBoost==false && Camera.main !=null)
		{
			Camera.main.fieldOfView = Mathf.Lerp (Camera.main.fieldOfView, normal, Time.deltaTime * smooth);
		}
		if(NitroBoost==false && NosPoints<=MaxNosPoints){
			
			// Refill is per frame, not per second: with nosRefilRate 0.03 each frame adds about
			// 0.03 + 0.05/1.0005 ≈ 0.08. Because the check allows exactly 100, the pool can end
			// slightly above MaxNosPoints.
			NosPoints+=(nosRefilRate+(0.05f /Mathf.Clamp(1+(nosRefilRate*Time.deltaTime),0.0f,100.0f)));
		}
		else {
				}
		}

	
	public Vector3 CamNeutralPosition;


	void OnGUI () {
		GUI.DrawTexture(new Rect(Screen.width*0.05f,Screen.height*0.4f,Screen.width*0.015f,Screen.height*0.2f),NOSBG);
		// The negative height makes the fill grow upward from 60% of screen height, so at 50
		// points it is about 0.099 of the screen height tall.
		GUI.DrawTexture(new Rect(Screen.width*0.051f,Screen.height*0.6f,Screen.width*0.013f,(Screen.height*0.198f)*(-NosPoints/MaxNosPoints)),NOSFuel);
		// Alpha advances only on Repaint events, which is once per frame, and it rises at
		// fadeSpeed per second while fadeDir is 1.
		if (Event.current.type == EventType.Repaint)
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
		alpha = Mathf.Clamp01(alpha);
		
		
		
		alphaColor.a = alpha;
		
		GUI.color = alphaColor;
		
		GUI.depth = drawDepth;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fadeOutTexture);

		if(NitroBoost==true){

			fadeOut ();
		
		}

		else if (NitroBoost == false) {
						fadeIn ();
				}
		}
	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.3f;
	public int drawDepth = -1000;
	float alpha = 1.0f;
	float fadeDir = -1;
	
	Color alphaColor = GUI.color;
	
	void fadeIn(){
		fadeDir = -1;
		}
	void fadeOut(){
		fadeDir =  1;
		}
		

	
	public Transform Cam;
	public GUITexture BtnNOS;
		public Texture NOSBG;
		public Texture NOSFuel;
		public float timer;
		public bool blink;
	public bool NOSIndicate;
		void FixedUpdate (){
		if (applyForce) {
						if (Camera.main != null) {
								rigidbody.AddForce (Camera.main.transform.forward * NitroPower);
						}
						rigidbody.AddForce (transform.forward * NitroPower);
				}
				}

	void OnTriggerEnter (Collider box)
	{

		NOSIndicate = true;
	}
	}
