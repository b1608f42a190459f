/*
 * Runs a menu scene as a small state machine: mainMenuState decides which screen OnGUI draws and
 * what the Escape key does in Update, moving between main menu, settings, car selection, level
 * selection and loading. Every image and button is sized as a fraction of Screen.width and
 * Screen.height. Each button is styled by an index into mainMenuSkin.customStyles, so those
 * indices and the skin's style list must stay in step. Choices persist through PlayerPrefs: Start
 * reads the Music, Sound, Control and LevelsUnlocked keys, the settings toggles write them back,
 * car selection writes Vehicle, and level selection loads scene currentLevel + 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class StaticMenuScript : MonoBehaviour
{
	/// <summary>
	/// Showcase models; changeDisplay indexes entries 0, 1 and 2 for the three cars, so at least
	/// three non-null entries are needed.
	/// </summary>
	public GameObject[] vehicleArray;
	public Texture BGImage,levelSelBG,objBG,levelSelTex;
	/// <summary>
	/// Indexed by currentLevel (0 to 8) on the level screen, so it needs one texture per level
	/// slot.
	/// </summary>
	public Texture[] objTex;
	private int currentLevel;
	public Texture loadingTex;
	public Texture carSelTex;
	public Camera vehicleCamera;
	/// <summary>
	/// customStyles indices for a level button's selected look (ACTIVE) and its unselected or
	/// locked look (DEACTIVE).
	/// </summary>
	const int DEACTIVE = 27,ACTIVE = 28;
	/// <summary>
	/// One entry per level slot, nine in all; updateLevel keeps exactly one entry ACTIVE, starting
	/// with level 0.
	/// </summary>
	int[] levelStatus = {ACTIVE,DEACTIVE,DEACTIVE,DEACTIVE,DEACTIVE,DEACTIVE,DEACTIVE,DEACTIVE,DEACTIVE};
	/// <summary>
	/// Level i (0-based) is clickable only while levelsUnlocked &gt; i, so the default of 1 allows
	/// only level 0.
	/// </summary>
	int levelsUnlocked = 1;
	public Texture optionsTex, steeringControlTex, audioControlTex;
	public GUISkin mainMenuSkin;
	public string bundleID, publisherLink;
	enum GameState{MAINMENU, SETTINGS, CARSELECTION, LEVELSELECTION, LOADING};
	GameState mainMenuState;
	/// <summary>
	/// SwitchCar steps through these by adding or subtracting 1, so the declaration order is the
	/// cycling order.
	/// </summary>
	enum CurrentCar {SPORTS, MUSCLE, SPEEDSTER};
	CurrentCar showCaseCar;
	bool musicOn, soundOn, buttonControl;
	/// <summary>
	/// customStyles index of the label shown for the current car (13, 14 or 15); subtracting 13
	/// gives the saved Vehicle number.
	/// </summary>
	int carIndex;
	int musicState, soundState, controlState;
	/// <summary>
	/// customStyles indices for the on and off indicator drawn beside each setting.
	/// </summary>
	int OnIndex = 9, OffIndex = 10;
	static Dictionary<string, int> gm ;
	static  Dictionary<string, int> gn ;

	// Use this for initialization
	void Start ()
	{
		// Time.timeScale is process-wide and persists across scene loads, so the menu sets it back
		// to 1 here.
		Time.timeScale = 1;
		mainMenuState = GameState.MAINMENU;
		showCaseCar = CurrentCar.SPORTS;
		// 13 matches the SPORTS choice set above, the same pairing changeDisplay assigns.
		carIndex = 13;
		currentLevel = 0 ;

		// On first run the key is created with 1 and levelsUnlocked keeps its field default of 1,
		// so both paths start from the same value.
		if(!PlayerPrefs.HasKey("LevelsUnlocked") )
		{
			PlayerPrefs.SetInt("LevelsUnlocked",1);
		}
		else
		{
			levelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");
		}
		// Each call loads one toggle into its field; a missing key is stored as on first.
		InitialSettings("Music");
		InitialSettings("Sound");
		InitialSettings("Control");
	}

	private void updateLevel(int active)
	{
		// The chosen level also selects objTex[currentLevel] and the scene loaded later. All nine
		// entries are cleared before the chosen one is marked, so only one button shows the ACTIVE
		// style; active must be 0 to 8.
		currentLevel = active;
		for(int i = 0 ; i < 9 ; i ++)
		{
			levelStatus[i] = DEACTIVE ;
		}
		levelStatus[active] = ACTIVE ;
	}

	private void changeDisplay()
	{
		// Hides every showcase vehicle first, so exactly one is visible after the switch below.
		foreach(GameObject vehicle in vehicleArray)
		{
			vehicle.SetActive(false);
		}
		switch (showCaseCar)
		{
		case CurrentCar.SPORTS :
			vehicleArray[0].SetActive(true);
			// Keeps carIndex in step with the visible car; the Vehicle preference is saved as
			// carIndex - 13, so 13, 14 and 15 become 0, 1 and 2.
			carIndex = 13 ;
			break;

		case CurrentCar.MUSCLE :
			vehicleArray[1].SetActive(true);
			carIndex = 14 ;
			break;

		case CurrentCar.SPEEDSTER :
			vehicleArray[2].SetActive(true);
			carIndex = 15 ;
			break;

		default :
			Debug.Log("Error in changeDisplay ()");
			break;
		}

	}

	private void SwitchCar(string direction)
	{
		switch (direction)
		{
		// Wraps around: right from SPEEDSTER returns to SPORTS; otherwise it takes the next enum
		// value, e.g. SPORTS (0) + 1 = MUSCLE (1). Left wraps the other way.
		case "right" :
			if(showCaseCar == CurrentCar.SPEEDSTER)
			{
				showCaseCar = CurrentCar.SPORTS;
			}
			else
				showCaseCar = showCaseCar + 1 ;
			break;
		case "left" :
			if(showCaseCar == CurrentCar.SPORTS)
			{
				showCaseCar = CurrentCar.SPEEDSTER;
			}
			else
				showCaseCar = showCaseCar - 1;
			break;
		default:
			Debug.Log("Error in car switch");
			break;
		}
		// Shows the newly chosen car and updates carIndex to match it.
		changeDisplay();
	}

	private void InitialSettings(string option)
	{
		// A missing key is written as 1 so the read below always finds a value.
		if(!PlayerPrefs.HasKey(option))
		{
			PlayerPrefs.SetInt(option,1);
			Debug.Log("No key for "+ option);
		}
		bool result;
		// Only a stored 1 counts as on; 0 or any other number is off.
		if(PlayerPrefs.GetInt(option) == 1)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		switch(option)
		{
		case "Music" :
			musicOn = result;
			// Music is applied by enabling or disabling the AudioSource on this same GameObject,
			// which must have one.
			gameObject.GetComponent<AudioSource>().enabled = result;
			break;
		case "Sound" :
			soundOn = result;
			break;
		case "Control" :
			buttonControl = result;
			break;
		default:
			Debug.Log("Error here");
			break;
		}
		Debug.Log(option + " has been set to " + result );

	}
	// Update is called once per frame
	void Update ()
	{
		// Escape steps back one screen. It quits from the main menu and returns to the main menu
		// from settings or car selection. From level selection it returns to car selection,
		// switching the vehicle camera to match the screen.
		switch (mainMenuState)
		{
		case GameState.MAINMENU :
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.Quit();
			}
			break;
		case GameState.SETTINGS:
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				mainMenuState = GameState.MAINMENU ;
			}
			break;
		case GameState.CARSELECTION:
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				mainMenuState = GameState.MAINMENU ;
				vehicleCamera.enabled= false;
			}
			break;
		case GameState.LEVELSELECTION:
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				mainMenuState = GameState.CARSELECTION;
				vehicleCamera.enabled = true;
			}
			break;
		default:
			Debug.Log("Problem here");
			break;
		}


	}

	void OnGUI()
	{
		switch (mainMenuState)
		{
		case GameState.MAINMENU :
			// Four stacked buttons on the right, each 30% wide and 15% tall, at 15%, 35%, 55% and
			// 75% of screen height. Their labels are empty, so customStyles entries 0 to 3 supply
			// the whole look.
			GUI.DrawTexture(new Rect (0,0,Screen.width,Screen.height),BGImage);
			if(GUI.Button(new Rect(Screen.width * 0.65f ,Screen.height * 0.15f ,Screen.width * 0.3f ,Screen.height * 0.15f), string.Empty, mainMenuSkin.customStyles[0] ))
			{
				mainMenuState = GameState.CARSELECTION ;
				// The vehicle camera is on only while car selection is showing; every path into or
				// out of that state sets it.
				vehicleCamera.enabled = true;
			}
			if(GUI.Button(new Rect(Screen.width * 0.65f ,Screen.height * 0.35f ,Screen.width * 0.3f ,Screen.height * 0.15f), string.Empty, mainMenuSkin.customStyles[1] ))
			{
				mainMenuState = GameState.SETTINGS ;
			}
			if(GUI.Button(new Rect(Screen.width * 0.65f ,Screen.height * 0.55f ,Screen.width * 0.3f ,Screen.height * 0.15f ), string.Empty, mainMenuSkin.customStyles[2] ))
			{
				// Opens a share address with bundleID appended as the last query value.
				Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=https%3A//play.google.com/store/apps/details?id="+ bundleID );
			}
			if(GUI.Button(new Rect(Screen.width * 0.65f ,Screen.height * 0.75f ,Screen.width * 0.3f ,Screen.height * 0.15f), string.Empty, mainMenuSkin.customStyles[3] ))
			{
				Application.OpenURL(publisherLink);
			}
			break;

		case GameState.CARSELECTION :
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height *0.15f), carSelTex);
			// The left and right arrows sit on opposite screen edges and cycle the showcase car
			// through SwitchCar.
			if(GUI.Button(new Rect(0,Screen.height * 0.4f ,Screen.width * 0.2f ,Screen.height*0.2f), string.Empty, mainMenuSkin.customStyles[12]))
			{
				SwitchCar("left");
			}

			if(GUI.Button(new Rect(Screen.width * 0.8f ,Screen.height * 0.4f ,Screen.width * 0.2f ,Screen.height*0.2f), string.Empty, mainMenuSkin.customStyles[11]))
			{
				SwitchCar("right");
			}

			// Each branch draws the same label button styled by carIndex; its body is empty, so it
			// only displays the current car.
			switch (showCaseCar)
			{
			case CurrentCar.SPORTS :
				if(GUI.Button(new Rect(Screen.width * 0.3f,Screen.height* 0.75f ,Screen.width * 0.4f ,Screen.height*0.2f ), string.Empty, mainMenuSkin.customStyles[carIndex]))
				{
				}
				break;
			case CurrentCar.MUSCLE :
				if(GUI.Button(new Rect(Screen.width * 0.3f,Screen.height* 0.75f ,Screen.width * 0.4f ,Screen.height*0.2f ), string.Empty, mainMenuSkin.customStyles[carIndex]))
				{
				}
				break;
			case CurrentCar.SPEEDSTER :
				if(GUI.Button(new Rect(Screen.width * 0.3f,Screen.height* 0.75f ,Screen.width * 0.4f ,Screen.height*0.2f), string.Empty, mainMenuSkin.customStyles[carIndex]))
				{
				}
				break;
			}
			if(GUI.Button(new Rect(Screen.width * 0.8f,Screen.height* 0.8f ,Screen.width * 0.2f ,Screen.height*0.2f), string.Empty, mainMenuSkin.customStyles[16]))
			{
				mainMenuState = GameState.LEVELSELECTION ;
				vehicleCamera.enabled = false ;
				// Saves the car choice as 0, 1 or 2 before leaving; e.g. MUSCLE has carIndex 14,
				// so Vehicle becomes 1.
				PlayerPrefs.SetInt("Vehicle", carIndex - 13 );

			}

			break;
		case GameState.LEVELSELECTION :
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),levelSelBG);
			GUI.DrawTexture(new Rect (0,0,Screen.width,Screen.height* 0.15f),levelSelTex);
			GUI.DrawTexture(new Rect (Screen.width * 0.7f, Screen.height*0.15f , Screen.width * 0.3f,Screen.height * 0.7f) , objBG)  ;
			// The right-hand panel shows the picture for the currently chosen level.
			GUI.DrawTexture(new Rect (Screen.width * 0.72f ,Screen.height * 0.18f , Screen.width * 0.25f , Screen.height * 0.6f) , objTex[currentLevel]) ;
			// Each level slot is two buttons in one rect. The first, styled by levelStatus,
			// selects the level. The second draws a fixed per-level style (17 for level 0, 18 to
			// 25 for levels 1 to 8) and has an empty body. Level 0 is never locked.
			if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.3f , Screen.width*0.1f , Screen.height * 0.2f),string.Empty, mainMenuSkin.customStyles[levelStatus[0]] ))
			{
				updateLevel(0);
			}
			if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.3f , Screen.width*0.1f , Screen.height * 0.2f),string.Empty, mainMenuSkin.customStyles[17] ))
			{
			}
			// With levelsUnlocked = 3, levels 1 and 2 pass their checks and can be chosen. Levels
			// 3 to 8 take the else branch, drawing the DEACTIVE style plus style 29 with no
			// action.
			if(levelsUnlocked > 1 )
			{
				if(GUI.Button(new Rect(Screen.width * 0.18f,Screen.height* 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[levelStatus[1]]) )
				{
					updateLevel(1);
				}
				if(GUI.Button(new Rect(Screen.width * 0.18f,Screen.height* 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[18]) )
				{
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width * 0.18f,Screen.height* 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[DEACTIVE]) )
				{
				}
				if(GUI.Button(new Rect(Screen.width * 0.18f,Screen.height* 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[29]) )
				{
				}
			}
			if(levelsUnlocked > 2 )
			{
				if(GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[levelStatus[2]] ))
				{
					updateLevel(2);
				}
				if(GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[19] ))
				{
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[DEACTIVE] ))
				{
				}
				if(GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[29] ))
				{
				}
			}

			if(levelsUnlocked > 3 )
			{
				if(GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[levelStatus[3]]))
				{
					updateLevel(3);
				}
				if(GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[20]))
				{
				}

			}
			else
			{
				if(GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[DEACTIVE]))
				{
				}
				if(GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[29]))
				{
				}
			}

			if(levelsUnlocked > 4 )
			{
				if(GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[levelStatus[4]]))
				{
					updateLevel(4);
				}
				if(GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[21]))
				{
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[DEACTIVE]))
				{
				}
				if(GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.3f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[29]))
				{
				}
			}

			if(levelsUnlocked > 5 )
			{
				if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[levelStatus[5]]))
				{
					updateLevel(5);
				}
				if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[22]))
				{
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[DEACTIVE]))
				{
				}
				if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[29]))
				{
				}
			}


			if(levelsUnlocked > 6 )
			{
				if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[levelStatus[6]]))
				{
					updateLevel(6);
				}
				if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[23]))
				{
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[DEACTIVE]))
				{
				}
				if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[29]))
				{
				}
			}
			if(levelsUnlocked > 7 )
			{
				if(GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[levelStatus[7]]))
				{
					updateLevel(7);
				}
				if(GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[24]))
				{
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[DEACTIVE]))
				{
				}
				if(GUI.Button(new Rect(Screen.width * 0.31f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[29]))
				{
				}
			}

			if(levelsUnlocked > 8 )
			{
				if(GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[levelStatus[8]]))
				{
					updateLevel(8);
				}
				if(GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[25]))
				{
				}
			}
			else
			{
				if(GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[DEACTIVE]))
				{
				}
				if(GUI.Button(new Rect(Screen.width * 0.44f, Screen.height * 0.6f , Screen.width*0.1f,Screen.height*0.2f),string.Empty, mainMenuSkin.customStyles[29]))
				{
				}
			}
			// The scene index is one more than the level number, so level 0 loads scene 1. The
			// state switches to LOADING first so OnGUI draws the loading screen instead of the
			// level list.
			if(GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.85f , Screen.width* 0.3f,Screen.height* 0.15f), string.Empty, mainMenuSkin.customStyles[16]))
			{
				mainMenuState = GameState.LOADING ;
				Application.LoadLevel(currentLevel + 1 );
			}

			break;
		case GameState.SETTINGS :
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),BGImage);
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height * 0.15f), optionsTex);
			GUI.DrawTexture(new Rect(Screen.width * 0.15f , Screen.height *0.2f ,Screen.width * 0.3f , Screen.height * 0.17f), audioControlTex );
			GUI.DrawTexture(new Rect(Screen.width * 0.6f ,  Screen.height * 0.2f, Screen.width * 0.3f , Screen.height * 0.17f), steeringControlTex );
			// Each setting row has three buttons that call the same toggle: a wide background
			// (style 4), a label, and an on/off indicator picked by the current flag.
			if(GUI.Button(new Rect(Screen.width * 0.15f , Screen.height * 0.4f , Screen.width * 0.3f,Screen.height * 0.17f), string.Empty, mainMenuSkin.customStyles[4]))
			{
				switchMusic();
			}
			if(GUI.Button(new Rect(Screen.width * 0.16f , Screen.height * 0.43f , Screen.width * 0.17f , Screen.height * 0.1f),string.Empty, mainMenuSkin.customStyles[6]))
			{
				switchMusic();
			}
			// The indicator index is recomputed on every OnGUI pass, so it follows a toggle made
			// earlier in the same pass.
			if(musicOn)
			{
				musicState = OnIndex;
			}
			else
			{
				musicState = OffIndex;
			}
			if(GUI.Button(new Rect(Screen.width * 0.335f , Screen.height * 0.43f, Screen.width * 0.11f , Screen.height * 0.1f) , string.Empty, mainMenuSkin.customStyles[musicState]))
			{
				print("Here");
				switchMusic();
			}
			if(GUI.Button(new Rect(Screen.width * 0.15f , Screen.height * 0.6f , Screen.width * 0.3f,Screen.height * 0.17f),string.Empty, mainMenuSkin.customStyles[4]))
			{
				switchSound();
			}
			if(GUI.Button(new Rect(Screen.width * 0.16f , Screen.height * 0.63f , Screen.width * 0.17f , Screen.height * 0.1f),string.Empty, mainMenuSkin.customStyles[5]))
			{
				switchSound();
			}
			if(soundOn)
			{
				soundState = OnIndex;
			}
			else
			{
				soundState = OffIndex;
			}
			if(GUI.Button(new Rect(Screen.width * 0.335f , Screen.height * 0.63f , Screen.width * 0.11f , Screen.height * 0.1f),string.Empty, mainMenuSkin.customStyles[soundState]))
			{
				print("Here");
				switchSound();
			}

			if(GUI.Button(new Rect(Screen.width * 0.6f,Screen.height * 0.4f, Screen.width * 0.3f, Screen.height * 0.17f),string.Empty, mainMenuSkin.customStyles[4]))
			{
				switchControls();
			}
			if(GUI.Button(new Rect(Screen.width * 0.61f , Screen.height*0.43f, Screen.width * 0.17f , Screen.height * 0.1f),string.Empty, mainMenuSkin.customStyles[7]))
			{
				switchControls();
			}
			if(buttonControl)
			{
				controlState = OnIndex;
			}
			else
			{
				controlState = OffIndex;
			}
			if(GUI.Button(new Rect(Screen.width * 0.785f ,Screen.height* 0.43f , Screen.width * 0.11f , Screen.height * 0.1f) ,string.Empty, mainMenuSkin.customStyles[controlState]))
			{
				print("Here");
				switchControls();
			}
			if(GUI.Button(new Rect(Screen.width * 0.6f,Screen.height * 0.6f, Screen.width * 0.3f, Screen.height * 0.17f),string.Empty, mainMenuSkin.customStyles[4]))
			{
				switchControls();
			}
			if(GUI.Button(new Rect(Screen.width * 0.61f , Screen.height*0.63f, Screen.width * 0.17f , Screen.height * 0.1f),string.Empty, mainMenuSkin.customStyles[8]))
			{
				switchControls();
			}
			// The second control row shows the opposite indicator. When buttonControl is true the
			// upper row shows OnIndex and this row OffIndex, so the rows read as two exclusive
			// choices; clicking either one flips the same flag.
			if(buttonControl)
			{
				controlState = OffIndex;
			}
			else
			{
				controlState = OnIndex;
			}
			if(GUI.Button(new Rect(Screen.width * 0.785f ,Screen.height* 0.63f , Screen.width * 0.11f , Screen.height * 0.1f),string.Empty, mainMenuSkin.customStyles[controlState]))
			{
				print("Here");
				switchControls();
			}
			break;

		case GameState.LOADING :
			GUI.DrawTexture(new Rect(0,0,Screen.width , Screen.height) , BGImage);
			GUI.DrawTexture(new Rect(Screen.width * 0.6f , Screen.height*0.7f , Screen.width*0.3f , Screen.height * 0.2f) , loadingTex );
			break;
		}

	}

	private void switchControls()
	{
		// Stores the inverse of the current flag, then flips the flag, so the stored value and the
		// field stay equal (1 for true, 0 for false).
		if(buttonControl)
		{
			PlayerPrefs.SetInt("Control",0);
		}
		else
		{
			PlayerPrefs.SetInt("Control",1);
		}
		buttonControl = !buttonControl ;
		Debug.Log("Control = " + PlayerPrefs.GetInt("Control"));
	}

	private void switchMusic()
	{
		if(musicOn)
		{
			PlayerPrefs.SetInt("Music",0);
		}
		else
		{
			PlayerPrefs.SetInt("Music",1);
		}
		musicOn = !musicOn ;
		// Sets the AudioSource from the value just stored, which after the flip matches musicOn.
		if(PlayerPrefs.GetInt("Music") == 1)
		{
			gameObject.GetComponent<AudioSource>().enabled = true;
		}
		else
		{
			gameObject.GetComponent<AudioSource>().enabled = false;
		}
		Debug.Log("Music = " + PlayerPrefs.GetInt("Music"));
	}

	private void switchSound()
	{
		// Unlike switchMusic, this changes no component; only soundOn and the Sound key change.
		if(soundOn)
		{
			PlayerPrefs.SetInt("Sound",0);
		}
		else
		{
			PlayerPrefs.SetInt("Sound",1);
		}
		soundOn = !soundOn ;
	}
}
