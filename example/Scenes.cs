using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Each scene built in code, with only the objects, references, settings and blank placeholders
// that its scripts use, as a Unity scene would hold them.
public static class Scenes
{
	/// <summary>
	/// An index here is the scene's build index. The scripts step by loadedLevel ± 1 from these
	/// positions, so CarSelection is 10 and LevelSelection is 11.
	/// </summary>
	public static readonly string[] buildOrder =
		{ "Menu", "Level1", "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "CarSelection", "LevelSelection" };

	/// <summary>
	/// Throws for unknown names. Samples is built though it is not in the build order, and every
	/// LevelN gets the same layout.
	/// </summary>
	public static void Build(string scene)
	{
		if (scene == "Menu")
			Menu();
		else if (scene == "CarSelection")
		{
			// Item order sets the swipe slots: Dodge 0, SLR 1, Hummer 2. These match the Vehicle
			// values saved on selection.
			var s = Carousel(new[] { "Dodge", "SLR", "Hummer" }).AddComponent<CarSelection>();
			// The scripts index customStyles up to 21, so 22 is the fewest that works.
			s.skin = Skin(22);
			s.CashBG = Texture("CashBG");
		}
		else if (scene == "LevelSelection")
		{
			// Nine levels give eight Lock objects, which matches the eight LockText entries that
			// Example3DObjects.Start reads.
			var s = Carousel(Enumerable.Range(1, 9).Select(i => "Level" + i).ToArray()).AddComponent<LevelSelection>();
			s.skin = Skin(22);
			s.BGImage = Texture("LevelSelectionBG");
		}
		else if (scene == "Samples")
			Samples();
		else if (buildOrder.Contains(scene) && scene.StartsWith("Level"))
			Level();
		else
			throw new System.ArgumentException("no scene named " + scene);
	}

	static void Menu()
	{
		var menu = Object("Menu");
		menu.AddComponent<AudioSource>();
		var s = menu.AddComponent<StaticMenuScript>();
		s.vehicleArray = new[] { Object("Sports"), Object("Muscle"), Object("Speedster") };
		// Only the first vehicle starts active.
		s.vehicleArray[1].SetActive(false);
		s.vehicleArray[2].SetActive(false);
		s.vehicleCamera = Object("Vehicle Camera").AddComponent<Camera>();
		s.vehicleCamera.enabled = false;
		s.mainMenuSkin = Skin(30);
		s.BGImage = Texture("BGImage");
		s.levelSelBG = Texture("levelSelBG");
		s.objBG = Texture("objBG");
		s.levelSelTex = Texture("levelSelTex");
		s.objTex = Enumerable.Range(1, 9).Select(i => Texture("Objective" + i)).ToArray();
		s.loadingTex = Texture("loadingTex");
		s.carSelTex = Texture("carSelTex");
		s.optionsTex = Texture("optionsTex");
		s.steeringControlTex = Texture("steeringControlTex");
		s.audioControlTex = Texture("audioControlTex");
		s.bundleID = "com.example.carracing";
		s.publisherLink = "https://example.com/publisher";
	}

	// Returns the object for the scene's own script. The camera looks at the carousel from z = -10.
	static GameObject Carousel(string[] items)
	{
		// The MainCamera tag is what Camera.main finds for the tap raycast in Example3DObjects.
		var camera = Object("Main Camera", null, new Vector3(0, 0, -10));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var e = Object("Carousel").AddComponent<Example3DObjects>();
		e.obj = items.Select(n => Object(n).transform).ToArray();
		// Every item but the first gets a Lock. It sits at local z -1, toward the camera, so a tap
		// ray reaches it before the item.
		e.LockText = e.obj.Skip(1).Select(o => Tappable("Lock", o)).ToArray();
		// These names must equal the strings Example3DObjects.Update compares against hit objects.
		e.BuySLRTex = Tappable("BuySLR", e.obj[1]);
		e.BuyHummerTex = Tappable("BuyHummer", e.obj[2]);
		e.Price = new[] { Object("Price", e.obj[1]), Object("Price", e.obj[2]) };
		e.BtnLevel = GUITexture("Play", new Rect(320, 20, 160, 60));
		e.Pricetxt = Object("Balance").AddComponent<Text>();
		e.NoBalanceT = Texture("NoBalanceT");
		e.BuyT = Texture("BuyT");
		e.skin = Skin(22);
		// A separate empty object, not the carousel.
		return Object("Selection");
	}

	static GameObject Tappable(string name, Transform parent)
	{
		var o = Object(name, parent, new Vector3(0, 0, -1));
		o.AddComponent<BoxCollider>().size = new Vector3(30, 30, 1);
		return o;
	}

	static void Level()
	{
		var path = Object("Path");
		// Children are added in order, and GetPath visits them in hierarchy order: WP1, WP2, WP3.
		Object("WP1", path.transform, new Vector3(0, 0, 100));
		Object("WP2", path.transform, new Vector3(100, 0, 200));
		Object("WP3", path.transform, new Vector3(0, 0, 300));
		var mainCamera = Object("Main Camera", null, new Vector3(0, 3, -8));
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<ScreenCapture>();
		var aiCamera = Object("AI Camera");
		aiCamera.AddComponent<Camera>();

		// The player's AICarScript is present but disabled, while CarControl is enabled. Nitro and
		// damageSystem below take its wheels.
		var player = Car("Sport Coupe", new Vector3(0, 0, 0), path.transform, false);
		Car("DodgeChallenger(Edy)", new Vector3(-5, 0, 0), path.transform, true).tag = "car";
		Car("SLR(Edy)", new Vector3(5, 0, 0), path.transform, true).tag = "car";

		var ai = player.GetComponent<AICarScript>();
		var nitro = player.AddComponent<Nitro>();
		nitro.Wheels = new[] { ai.wheelFL, ai.wheelFR, ai.wheelRL, ai.wheelRR };
		nitro.lnitro = Object("Left Flame", player.transform);
		nitro.rnitro = Object("Right Flame", player.transform);
		nitro.lnitro.AddComponent<Renderer>();
		nitro.rnitro.AddComponent<Renderer>();
		nitro.Cam = mainCamera.transform;
		nitro.BtnNOS = GUITexture("NOS Button", new Rect(680, 100, 100, 100));
		nitro.NOSBG = Texture("NOSBG");
		nitro.NOSFuel = Texture("NOSFuel");
		nitro.fadeOutTexture = new Texture2D { name = "fadeOutTexture" };
		nitro.NitroSound_spray = new AudioClip { name = "NitroSound_spray" };
		nitro.NitroSound = new AudioClip { name = "NitroSound" };

		var damage = player.AddComponent<damageSystem>();
		damage.FL = ai.wheelFL.gameObject;
		damage.FR = ai.wheelFR.gameObject;
		damage.RL = ai.wheelRL.gameObject;
		damage.RR = ai.wheelRR.gameObject;
		damage.Body = Object("Body", player.transform);
		damage.Body.AddComponent<Renderer>();
		// A prefab is an asset, not a scene object.
		damage.currentDetonator = Object("Explosion");
		damage.currentDetonator.AddComponent<Detonator>();
		// Taken out of the scene list, so Find no longer sees it.
		PlayerLoop.objects.Remove(damage.currentDetonator);
		damage.detonatorPrefabs = new[] { damage.currentDetonator };
		damage.PauseT = GUITexture("Pause Button", new Rect(740, 420, 50, 50));
		damage.skin = Skin(6);
		damage.PauseBGT = Texture("PauseBGT");
		damage.GameOverT = Texture("GameOverT");
		damage.Buttons = Object("Buttons");

		var toAI = Trigger("ToAI", "Untagged").AddComponent<Switching1>();
		toAI.MainCam = mainCamera;
		toAI.Cam = aiCamera;
		var toPlayer = Trigger("ToPlayer", "Untagged").AddComponent<Switching>();
		toPlayer.MainCam = mainCamera;
		toPlayer.Cam = aiCamera;
		// The "Finish" tag is what AICarScript.OnTriggerEnter checks.
		Trigger("Finish", "Finish");
		Trigger("Turn", "turn");

		var main = Object("Main");
		main.AddComponent<CarMain>();
		main.AddComponent<Rigidbody>();
		var engine = Object("Engine Sound");
		engine.AddComponent<AudioSource>();
		engine.AddComponent<soundChk>();
		var glass = Object("Glass");
		glass.AddComponent<Renderer>();
		glass.AddComponent<Tranparency>();
	}

	static GameObject Car(string name, Vector3 position, Transform path, bool ai)
	{
		var car = Object(name, null, position);
		car.AddComponent<Rigidbody>().mass = 1000;
		car.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4);
		car.AddComponent<AudioSource>();
		var wheels = new[] { "FL", "FR", "RL", "RR" }.Select(n => Object(n, car.transform).AddComponent<WheelCollider>()).ToArray();
		var s = car.AddComponent<AICarScript>();
		s.wheelFL = wheels[0];
		s.wheelFR = wheels[1];
		s.wheelRL = wheels[2];
		s.wheelRR = wheels[3];
		s.pathGroup = path;
		// With isControll true, Move runs whenever the script is enabled.
		s.isControll = true;
		s.enabled = ai;
		car.AddComponent<CarControl>().enabled = !ai;
		return car;
	}

	static GameObject Trigger(string name, string tag)
	{
		var o = Object(name);
		o.tag = tag;
		o.AddComponent<BoxCollider>();
		return o;
	}

	static void Samples()
	{
		Object("abc").AddComponent<abcScript>();
		var d = Object("Debug").AddComponent<debugScript>();
		d.dummyString = "A dummy string";
		d.ABC = Object("ABC");
		Object("Inst").AddComponent<instScript>().instObject = Object("Crate", null, new Vector3(3, 0, 0));
		Object("SectionA").AddComponent<SectionAScript>();
		Object("SectionB").AddComponent<SectionBScript>();
	}

	/// <summary>
	/// The parent is set before localPosition, so the position is relative to the parent.
	/// </summary>
	static GameObject Object(string name, Transform parent = null, Vector3 localPosition = new Vector3())
	{
		var o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = localPosition;
		return o;
	}

	static GUITexture GUITexture(string name, Rect pixelInset)
	{
		var t = Object(name).AddComponent<GUITexture>();
		t.pixelInset = pixelInset;
		return t;
	}

	static Texture Texture(string name) => new Texture { name = name };

	/// <summary>
	/// Each style is named by its index as text.
	/// </summary>
	static GUISkin Skin(int styles) => new GUISkin { customStyles = Enumerable.Range(0, styles).Select(i => new GUIStyle { name = i.ToString() }).ToArray() };
}
