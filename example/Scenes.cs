// The game's scenes in build order, each built in code from the scripts with the fields a scene
// would set. No art: objects are plain, sprites blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Indexed like Build's cases; Host.Start hands this array to Engine.scenes, so loadedLevelName
	/// and LoadLevel by name resolve through it. Index 5, Game Over, has no case in Build, so
	/// loading it leaves the scene empty after Engine.Load clears it.
	/// </summary>
	public static readonly string[] names = { "Main Menu", "Vehicle Selection", "Level Selection", "Level 1", "Level 2", "Game Over" };

	/// <summary>
	/// Called by Engine.Load after the old objects are cleared; every GameObject made here adds
	/// itself to Engine.objects, and its scripts get Awake and Start only on the next Engine.Frame,
	/// so fields set here are in place before either runs. Indices 3 and 4 build the same level.
	/// </summary>
	public static void Build(int index)
	{
		switch (index)
		{
		case 0:
			Menu();
			break;
		case 1:
			Showroom();
			break;
		case 2:
			LevelSelection();
			break;
		case 3:
		case 4:
			Level();
			break;
		}
	}

	/// <summary>
	/// The parent is set first, then the active flag; an inactive object stays in Engine.objects
	/// but is skipped by the frame loop and by Host's click, touch and show, and so are all its
	/// children.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Scene objects that take contacts: the BoxCollider gives Host.Touch and
	/// CharacterController.Move a Collider to find, and the tag is what FindWithTag matches.
	/// </summary>
	static GameObject Make(string name, string tag, Vector3 position)
	{
		GameObject g = Make(name);
		g.tag = tag;
		g.transform.position = position;
		g.AddComponent<BoxCollider>();
		return g;
	}

	static Text Label(string name)
	{
		return Make(name).AddComponent<Text>();
	}

	static void Menu()
	{
		MainMenuScript menu = Make("Menu").AddComponent<MainMenuScript>();
		menu.hideAll = new[] { Make("ButtonPlay"), Make("ButtonMore"), Make("ButtonExit") };
		menu.exitDia = Make("ExitDialog", null, false);
	}

	static void Showroom()
	{
		VehicleSelection room = Make("Showroom").AddComponent<VehicleSelection>();
		room.GOList = Enumerable.Range(1, 4).Select(i => Make("Vehicle" + i)).ToArray();
		room.totalCash = Label("Cash");
		room.handling = Label("Handling");
		room.suspension = Label("Suspension");
		room.topSpeed = Label("TopSpeed");
		room.price = Label("Price");
		room.lockedBuses = new[] { Make("Lock", null, false) };
		room.diaBusLocked = Make("LockedDialog", null, false);
		room.bus2Price = 400;
		room.bus3Price = 900;
		room.bus4Price = 1400;
	}

	static void LevelSelection()
	{
		Exc_LevelSelection selection = Make("LevelSelection").AddComponent<Exc_LevelSelection>();
		selection.Levelpage1 = Make("Page1");
		selection.Levelpage2 = Make("Page2", null, false);
		selection.loading = Make("Loading", null, false);
		selection.newImage = new Sprite();
		// Each button is a child of its page, so the Level2 button is inactive in the hierarchy
		// while Page2 is hidden.
		selection.levels = new[] { LevelButton("Level1", selection.Levelpage1), LevelButton("Level2", selection.Levelpage2) };
		selection.totalLevels = 2;
	}

	// Locked until the level selection enables it and gives it newImage.
	static Button LevelButton(string name, GameObject page)
	{
		GameObject g = Make(name, page.transform);
		g.AddComponent<Image>().sprite = new Sprite();
		Button button = g.AddComponent<Button>();
		button.enabled = false;
		return button;
	}

	static void Level()
	{
		// The only object tagged Player, which is how Host.Touch finds the bus; it starts at the
		// origin, so the world positions given to its children below are also offsets from it.
		GameObject bus = Make("Bus", "Player", new Vector3(0, 0, 0));
		bus.AddComponent<Rigidbody>();
		GameObject[] bodies = Enumerable.Range(1, 4).Select(i => Make("Body" + i, bus.transform)).ToArray();
		bus.AddComponent<PlayerDetection>().passengerAlreadyInBus = new[] { Seated("Seated1", bus), Seated("Seated2", bus) };
		bus.AddComponent<PlayerColliders>().splash = Make("Splash", bus.transform, false);
		AntiRollBar bar = bus.AddComponent<AntiRollBar>();
		// Wheels sit at x = -1 and 1, height 0.5; with radius 0.3 and suspension 0.4 a wheel
		// counts as grounded while its y is at most 0.7, so both start grounded.
		bar.WheelL = Wheel("WheelL", bus, -1);
		bar.WheelR = Wheel("WheelR", bus, 1);
		Make("TyreL", bus.transform).AddComponent<TyreRotate>();
		Make("TyreR", bus.transform).AddComponent<TyreRotate2>();
		bus.AddComponent<Damaged>();
		bus.AddComponent<BusDamage>();

		// The stops stand at (0, 0, 20) and (20, 0, 40) and the final stop at (40, 0, 60); the
		// final stop has the Parking2 tag and no Parking component.
		GameObject stop1 = Stop("Stop1", new Vector3(0, 0, 20), bus), stop2 = Stop("Stop2", new Vector3(20, 0, 40), bus);
		GameObject final = Make("FinalStop", "Parking2", new Vector3(40, 0, 60));

		GameObject canvas = Make("Canvas");
		canvas.tag = "Canvas";
		UIScript ui = canvas.AddComponent<UIScript>();
		ui.gametime = 60;
		ui.timeText = Label("Time");
		ui.ScoreText = Label("Score");
		ui.mainTimeText = Label("MainTime");
		ui.timeText2 = Label("Time2");
		ui.levelName = Label("LevelName");
		ui.objective = Make("Objective");
		ui.dia_pause = Make("PauseDialog", null, false);
		ui.dia_success = Make("SuccessDialog", null, false);
		ui.dia_failed = Make("FailedDialog", null, false);
		ui.loading = Make("Loading", null, false);
		ui.timebar = Make("TimeBar", null, false);
		ui.btn_pause = Make("PauseButton", null, false);
		ui.hideAll = new[] { ui.timebar, ui.btn_pause };
		ui.activeVehicle = bodies;

		GameObject camera = Make("Camera");
		camera.AddComponent<CamManager>().target = bus;
		camera.AddComponent<SmoothFollow>();
		camera.AddComponent<MouseOrbit>();
		camera.AddComponent<ScreenCap>();
		camera.AddComponent<SepiaToneEffect>();
		camera.AddComponent<TwirlEffect>();
		camera.AddComponent<VortexEffect>();

		LookAt stopPointer = Make("StopPointer").AddComponent<LookAt>();
		stopPointer.parkings = new[] { stop1, stop2 };
		stopPointer.EndParking = final;
		PointerScript pointer = Make("Pointer").AddComponent<PointerScript>();
		pointer.point1 = stop1.transform;
		pointer.point2 = final.transform;
		// Tagged Untagged yet still given a BoxCollider by this overload, so Host's enter can
		// reach it.
		Make("ArrowZone", "Untagged", new Vector3(0, 0, 10)).AddComponent<ArrowFalse>().getarrow = Make("Arrow");
		Make("Snow", "Snow", new Vector3(10, 0, 30));
		Make("Rock", "damaged", new Vector3(-10, 0, 30));
		Make("Swarm").AddComponent<SwarmCenter>().speed = 20;
		GameObject beacon = Make("Beacon");
		beacon.AddComponent<MeshRenderer>();
		beacon.AddComponent<ColorLerping>();
	}

	static Transform Seated(string name, GameObject bus)
	{
		// Inactive under the bus, so it is carried along by the bus's moves until switched on.
		GameObject g = Make(name, bus.transform, false);
		g.AddComponent<MovePassengerOut>().speed = 1.5f;
		return g.transform;
	}

	static WheelCollider Wheel(string name, GameObject bus, float side)
	{
		GameObject g = Make(name, bus.transform);
		g.transform.position = new Vector3(side, 0.5f, 0);
		WheelCollider wheel = g.AddComponent<WheelCollider>();
		wheel.radius = 0.3f;
		wheel.suspensionDistance = 0.4f;
		return wheel;
	}

	// A stop and its passengers in one group: once they have boarded, the shelter and sign remain.
	static GameObject Stop(string name, Vector3 position, GameObject bus)
	{
		GameObject stop = Make(name, "Parking", position);
		stop.AddComponent<MeshRenderer>();
		Make("Shelter", stop.transform);
		Make("Sign", stop.transform);
		// Passengers are children of the stop set to either side, so Stop1's stand at (3, 0, 20)
		// and (-3, 0, 21), and Engine's Remove takes them along if the stop is destroyed.
		stop.AddComponent<Parking>().passengers = new[] { Walker(name + "Passenger1", stop, position + new Vector3(3, 0, 0), bus), Walker(name + "Passenger2", stop, position + new Vector3(-3, 0, 1), bus) };
		return stop;
	}

	static Transform Walker(string name, GameObject stop, Vector3 position, GameObject bus)
	{
		GameObject g = Make(name, stop.transform);
		g.transform.position = position;
		// CharacterController.Move reports a hit for every active, enabled collider whose object
		// lies within 1 unit of the walker after each move.
		g.AddComponent<CharacterController>().radius = 1;
		g.AddComponent<Animation>();
		CharactersMoving walk = g.AddComponent<CharactersMoving>();
		walk.target = bus.transform;
		walk.speed = 2;
		return g.transform;
	}
}
