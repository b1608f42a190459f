/*
 * Drives a swipe carousel shared by a level-picker scene and a car-picker scene. Start reads saved
 * unlock flags from PlayerPrefs to hide lock and price markers, then sets up a SwipeControl with
 * one step per entry of obj. Each Update reads the saved reward balance and handles ray taps on
 * buy and lock objects. It also shows buy or price markers against fixed costs, loads the chosen
 * scene when the level button is released (mouse or touch), and slides the objects along x by the
 * swipe's smoothed value. OnGUI draws the no-balance and purchase dialogs raised by those taps,
 * and a confirmed purchase writes the unlock flag and deducts the cost from the saved balance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class Example3DObjects : MonoBehaviour
{
	public SwipeControl swipeCtrl;
	/// <summary>
	/// Carousel items; item i belongs to swipe value i, and the array length sets the swipe range.
	/// </summary>
	public Transform[] obj = new Transform[0];
	/// <summary>
	/// In the level scene, lock N-1 belongs to level N; in the car scene, lock 0 and lock 1 belong
	/// to car slots 1 and 2.
	/// </summary>
	public GameObject[] LockText;
	public GameObject BuySLRTex;
	public GameObject BuyHummerTex;
	/// <summary>
	/// Price markers for the two paid cars: index 0 costs 2500 and index 1 costs 3500.
	/// </summary>
	public GameObject[] Price;
	public float minXPos = 0f;
	public float maxXPos = 115f;
	private float xDist;
	private float xDistFactor;
	/// <summary>
	/// Set in Start to 1/maxValue so that swipe steps become fractions of the track length xDist.
	/// </summary>
	private float swipeSmoothFactor = 1f;
	private float rememberYPos;
	public GUITexture BtnLevel;
	public Text Pricetxt;

	/// <summary>
	/// Copy of the saved "Reward" balance, refreshed at the top of every Update.
	/// </summary>
	public float RewardMoney;
	/// <summary>
	/// Set by tapping an object named "Lock"; it shows the no-balance dialog and blocks car loading
	/// on mouse release until the dialog is dismissed.
	/// </summary>
	public bool NoMoney;
	/// <summary>
	/// Opens the purchase dialog; BuySLR and BuyHummer choose which car the confirm button buys,
	/// and a buy tap always leaves exactly one of them true.
	/// </summary>
	public bool Buy;
	public bool BuySLR;
	public bool BuyHummer;

	public Texture NoBalanceT;
	public Texture BuyT;
	public GUISkin skin;

	public virtual void Start()
	{
		// A saved value of 1 for key LevelN hides lock N-1, so this scene needs at least eight
		// entries in LockText.
		if (Application.loadedLevelName == "LevelSelection")
		{
			if (PlayerPrefs.GetInt("Level1") == 1)
				LockText[0].SetActive(false);

			if (PlayerPrefs.GetInt("Level2") == 1)
				LockText[1].SetActive(false);

			if (PlayerPrefs.GetInt("Level3") == 1)
				LockText[2].SetActive(false);

			if (PlayerPrefs.GetInt("Level4") == 1)
				LockText[3].SetActive(false);

			if (PlayerPrefs.GetInt("Level5") == 1)
				LockText[4].SetActive(false);

			if (PlayerPrefs.GetInt("Level6") == 1)
				LockText[5].SetActive(false);

			if (PlayerPrefs.GetInt("Level7") == 1)
				LockText[6].SetActive(false);

			if (PlayerPrefs.GetInt("Level8") == 1)
				LockText[7].SetActive(false);
		}

		if (Application.loadedLevelName == "CarSelection")
		{
			// Owned cars hide their price and buy markers, and unowned cars show their price; the
			// buy marker always starts hidden until Update compares the balance with the cost.
			if (PlayerPrefs.GetInt("SLR") == 1)
			{
				LockText[0].SetActive(false);
				BuySLRTex.SetActive(false);
				Price[0].SetActive(false);
			}
			else
			{
				Price[0].SetActive(true);
				BuySLRTex.SetActive(false);
			}

			if (PlayerPrefs.GetInt("Hummer") == 1)
			{
				LockText[1].SetActive(false);
				BuyHummerTex.SetActive(false);
				Price[1].SetActive(false);
			}
			else
			{
				LockText[1].SetActive(true);
				Price[1].SetActive(true);
				BuyHummerTex.SetActive(false);
			}
		}
		
		xDist = maxXPos - minXPos;
		xDistFactor = 1/xDist;

		// A SwipeControl is added if none is assigned, and skipAutoSetup is set before Setup so
		// that the values below drive it.
		if (!swipeCtrl)
			swipeCtrl = gameObject.AddComponent<SwipeControl>();
		swipeCtrl.skipAutoSetup = true;
		swipeCtrl.clickEdgeToSwitch = false;
		swipeCtrl.SetMouseRect(new Rect(0, 0, Screen.width, Screen.height));
		// The swipe range is 0 to obj.Length-1, and startValue evaluates to 0.
		swipeCtrl.maxValue = obj.Length-1;
		swipeCtrl.currentValue = swipeCtrl.maxValue;
		swipeCtrl.startValue = Mathf.RoundToInt(swipeCtrl.maxValue*0);
		swipeCtrl.partWidth = Screen.width/5;
		swipeCtrl.Setup();

		// Needs at least two entries in obj, because a maxValue of 0 would make this factor
		// infinite.
		swipeSmoothFactor = 1/(float)swipeCtrl.maxValue;

		rememberYPos = obj[0].position.y;
	}

	public virtual void Update()
	{
		RewardMoney = PlayerPrefs.GetFloat("Reward");

		// On mouse press, the name of the first collider hit decides the action, so these strings
		// must match the scene's object names.
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit))
			{
				Debug.Log("User tapped on game object " + hit.collider.gameObject.name);
				if (hit.collider.gameObject.name == "BuySLR")
				{
					BuySLR = true;
					BuyHummer = false;
					Buy = true;
					Debug.Log("User tapped on game object " + hit.collider.gameObject.name);
				}
				
				if (hit.collider.gameObject.name == "BuyHummer")
				{
					BuyHummer = true;
					BuySLR = false;
					Buy = true;
					Debug.Log("User tapped on game object " + hit.collider.gameObject.name);
				}

				if (hit.collider.gameObject.name == "Lock")
					NoMoney = true;
			}
		}


		// A negative saved balance is reset to 0, but RewardMoney already holds this frame's
		// unclamped value until the next frame.
		if (PlayerPrefs.GetFloat("Reward") >= 0){}
		else
		{
			PlayerPrefs.SetFloat("Reward", 0);
		}
		
		Pricetxt.text = PlayerPrefs.GetFloat("Reward").ToString();
		
		// There is no scene check here, so both scenes need Price and LockText entries. Example:
		// with a balance of 3000 and neither car owned, the first car shows its buy marker and the
		// second shows its price.
		if (RewardMoney >= 2500 && PlayerPrefs.GetInt("SLR") == 0)
		{
			Debug.Log("SLR Bug");
			Debug.Log("Buy show");
			LockText[0].SetActive(false);
			Price[0].SetActive(false);
			BuySLRTex.SetActive(true);
		}
		else if (RewardMoney < 2500 && PlayerPrefs.GetInt("SLR") == 0)
		{
			if (Application.loadedLevelName == "CarSelection")
				LockText[0].SetActive(true);
			
			Price[0].SetActive(true);
			BuySLRTex.SetActive(false);
		}

		if (RewardMoney >= 3500 && PlayerPrefs.GetInt("Hummer") == 0)
		{
			Debug.Log("Buy show");
			LockText[1].SetActive(false);
			Price[1].SetActive(false);
			BuyHummerTex.SetActive(true);
		}
		else if (RewardMoney < 3500 && PlayerPrefs.GetInt("Hummer") == 0)
		{
			if (Application.loadedLevelName == "CarSelection")
				LockText[1].SetActive(true);
			
			Price[1].SetActive(true);
			BuyHummerTex.SetActive(false);
		}

		// On release over BtnLevel, slot 0 always loads Level1, and slot n loads Level(n+1) only
		// when key LevelN is 1; for example, slot 3 needs Level3 = 1 to load Level4.
		if (Input.GetMouseButtonUp(0) && BtnLevel.HitTest(Input.mousePosition))
		{
			if (Application.loadedLevelName == "LevelSelection")
			{
				var slot = swipeCtrl.currentValue;
				if (slot == 0)
				{
					Application.LoadLevel("Level1");
					PlayerPrefs.SetInt("Loading", 1);
					Debug.Log("Level load");
				}
				else if (slot == 1)
				{
					if (PlayerPrefs.GetInt("Level1") == 1)
						Application.LoadLevel("Level2");
				}
				else if (slot == 2)
				{
					if (PlayerPrefs.GetInt("Level2") == 1)
						Application.LoadLevel("Level3");
				}
				else if (slot == 3)
				{
					if (PlayerPrefs.GetInt("Level3") == 1)
						Application.LoadLevel("Level4");
				}
				else if (slot == 4)
				{
					if (PlayerPrefs.GetInt("Level4") == 1)
						Application.LoadLevel("Level5");
				}
				else if (slot == 5)
				{
					if (PlayerPrefs.GetInt("Level5") == 1)
						Application.LoadLevel("Level6");
				}
				else if (slot == 6)
				{
					if (PlayerPrefs.GetInt("Level6") == 1)
						Application.LoadLevel("Level7");
				}
				else if (slot == 7)
				{
					if (PlayerPrefs.GetInt("Level7") == 1)
						Application.LoadLevel("Level8");
				}
				else if (slot == 8)
				{
					if (PlayerPrefs.GetInt("Level8") == 1)
						Application.LoadLevel("Level9");
				}
			}

			// Saves the slot as the "Vehicle" index and loads the next build index; paid slots
			// load only when the car's ownership key is 1.
			if (Application.loadedLevelName == "CarSelection" && !NoMoney)
			{
				var value = swipeCtrl.currentValue;
				if (value == 0)
				{
					PlayerPrefs.SetInt("Vehicle", 0);
					Application.LoadLevel(Application.loadedLevel+1);
				}

				else if (value == 1)
				{
					PlayerPrefs.SetInt("Vehicle", 1);
					Pricetxt.text = "2500";

					if (PlayerPrefs.GetInt("SLR") == 1)
						Application.LoadLevel(Application.loadedLevel+1);
				}

				else if (value == 2)
				{
					PlayerPrefs.SetInt("Vehicle", 2);
					Pricetxt.text = "3500";

					if (PlayerPrefs.GetInt("Hummer") == 1)
						Application.LoadLevel(Application.loadedLevel+1);
				}
			}

		}

		// The touch path mirrors the mouse path, but it saves a "CarName" string instead of
		// "Vehicle", ignores NoMoney, and starts the activity indicator through Load.
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended)
			{
				if (BtnLevel.HitTest(touch.position))
				{
					if (Application.loadedLevelName == "LevelSelection")
					{
						var slot = swipeCtrl.currentValue;
						if (slot == 0)
						{
							Application.LoadLevel("Level1");
							Load();
						}
						else if (slot == 1)
						{
							if (PlayerPrefs.GetInt("Level1") == 1)
							{
								Application.LoadLevel("Level2");
								Load();
							}
						}
						else if (slot == 2)
						{
							if (PlayerPrefs.GetInt("Level2") == 1)
							{
								Application.LoadLevel("Level3");
								Load();
							}
						}
						else if (slot == 3)
						{
							if (PlayerPrefs.GetInt("Level3") == 1)
							{
								Application.LoadLevel("Level4");
								PlayerPrefs.SetInt("Loading", 1);
							}
						}
						else if (slot == 4)
						{
							if (PlayerPrefs.GetInt("Level4") == 1)
							{
								Application.LoadLevel("Level5");
								Load();
							}
						}
						else if (slot == 5)
						{
							if (PlayerPrefs.GetInt("Level5") == 1)
							{
								Application.LoadLevel("Level6");
								Load();
							}
						}
						else if (slot == 6)
						{
							if (PlayerPrefs.GetInt("Level6") == 1)
							{
								Application.LoadLevel("Level7");
								Load();
							}
						}
						else if (slot == 7)
						{
							if (PlayerPrefs.GetInt("Level7") == 1)
							{
								Application.LoadLevel("Level8");
								Load();
							}
						}
						else if (slot == 8)
						{
							if (PlayerPrefs.GetInt("Level8") == 1)
							{
								Application.LoadLevel("Level9");
								Load();
							}
						}
					}

					if (Application.loadedLevelName == "CarSelection")
					{
						var value = swipeCtrl.currentValue;
						if (value == 0)
						{
							PlayerPrefs.SetString("CarName", "Dodge");
							Load();
							Application.LoadLevel(Application.loadedLevel+1);
						}

						else if (value == 1)
						{
							PlayerPrefs.SetString("CarName", "SLR");
							Pricetxt.text = "2500";
							
							if (PlayerPrefs.GetInt("SLR") == 1)
							{
								Load();
								Application.LoadLevel(Application.loadedLevel+1);
							}
						}
						
						else if (value == 2)
						{
							PlayerPrefs.SetString("CarName", "Hummer");
							Pricetxt.text = "3500";
							
							if (PlayerPrefs.GetInt("Hummer") == 1)
							{
								Load();
								Application.LoadLevel(Application.loadedLevel+1);
							}
						}
					}
				}
			}
		}

		for (var i = 0; i < obj.Length; i++)
		{
			// Simplifies to x = minXPos + (i - s) * xDist / maxValue, with s as the smoothed swipe
			// value. With three items and xDist 115, neighbours are 57.5 apart, and the selected
			// item sits at minXPos.
			var xPos = minXPos + (i * (xDist * swipeSmoothFactor)) - ((swipeCtrl.smoothValue * swipeSmoothFactor)*xDist);
			
			var position = obj[i].position;
			position.x = xPos;
			obj[i].position = position;

			// Height is 5 for the item under the swipe and falls linearly to 0 one step away; at s
			// = 0.5, items 0 and 1 both sit at 2.5.
			var height = 5 * (1 - Mathf.Clamp(Mathf.Abs(i - swipeCtrl.smoothValue), 0, 1));

			position = obj[i].position;
			position.y = height;
			obj[i].position = position;
		}
	}

	public virtual void OnGUI()
	{
		GUI.skin = skin;

		// The second button covers the whole screen, so a click anywhere closes the dialog, not
		// just on the smaller button.
		if (NoMoney)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.18f, Screen.width * 0.6f, Screen.height * 0.5f), NoBalanceT);

			if (GUI.Button(new Rect(Screen.width * 0.3f, Screen.height * 0.58f, Screen.width * 0.4f, Screen.height * 0.07f), string.Empty, skin.customStyles[20]))
				NoMoney = false;
			if (GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty, skin.customStyles[21]))
				NoMoney = false;
		}

		if (Buy)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.18f, Screen.width * 0.6f, Screen.height * 0.5f), BuyT);
			
			// The deduction reads the saved balance at click time; if the result is negative,
			// Update resets it to 0 on the next frame.
			if (GUI.Button(new Rect(Screen.width * 0.24f, Screen.height * 0.48f, Screen.width * 0.23f, Screen.height * 0.08f), string.Empty, skin.customStyles[19]))
			{
				if (BuySLR)
				{
					PlayerPrefs.SetInt("SLR", 1);
					PlayerPrefs.SetFloat("Reward", PlayerPrefs.GetFloat("Reward")-2500);
					BuySLRTex.SetActive(false);
					Buy = false;
				}
				if (BuyHummer)
				{
					PlayerPrefs.SetInt("Hummer", 1);
					PlayerPrefs.SetFloat("Reward", PlayerPrefs.GetFloat("Reward")-3500);
					BuyHummerTex.SetActive(false);
					Buy = false;
				}
			}
			
			// Cancel closes the dialog and leaves the balance and the selection flags unchanged.
			if (GUI.Button(new Rect(Screen.width * 0.53f, Screen.height * 0.48f, Screen.width * 0.23f, Screen.height * 0.08f), string.Empty, skin.customStyles[17]))
				Buy = false;
		}
	}

	/// <summary>
	/// Starts the large handheld activity indicator; every caller shown here discards the returned
	/// zero-second wait.
	/// </summary>
	public virtual WaitForSeconds Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();

		return new WaitForSeconds(0);
	}

	public virtual void Main()
	{
	}
}
