// The start: Unity would load level 0, the main menu, and call its scripts. Here this program plays the engine's
// part and no more: it creates, as level 0's scene would, the main menu's objects from the game's own classes,
// runs frames on the Unity stand-in, taps Race and then Next track on the device stand-in, and prints what the
// GUI texts show. Purchases stay unpaid (the App Store stand-in) and `gold` stays false.
using System;
using UnityEngine;

// Level 0 as its scene would hold it: the objects, their names and tags, and the fields the scene wires.
public class MainMenu {
	public MenuSceneController sceneController;
	public MenuGUiController guiController;
	public TvScreenController tv;
	public CameraMenuFollow cameraFollow;
	public dlcmanager storeManager;
	public TrackSelectionMenu trackMenu;
	public GameObject mainCamera, raceButton, nextButton, displayPrefab;

	// A new object in the scene with a component of the given type.
	public static T Make<T>(string name, Transform parent = null, float x = 0, float y = 0, float z = 0) where T : Component {
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		// Every GameObject already has a Transform, so Make<Transform> returns that one rather
		// than adding a second.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	// A GUI button: a texture of 100 x 40 pixels at the given fractions of the screen, with the script that answers its taps.
	public static T Button<T>(string name, Transform parent, float x, float y) where T : MonoBehaviour {
		// x and y are fractions of the screen. The 100 x 40 inset starts at that point, so the
		// texture extends up and to the right from it.
		GUITexture texture = Make<GUITexture>(name, parent, x, y, 1);
		texture.pixelInset = new Rect(0, 0, 100, 40);
		// The script sits on the texture's own object, so a message sent to the hit element's
		// object reaches it.
		return texture.gameObject.AddComponent<T>();
	}

	public static Transform Sound(string name) { return Make<AudioSource>(name).transform; }

	public static MainMenu Build() {
		var menu = new MainMenu();
		Make<MenuController>("MenuController");
		menu.storeManager = Make<dlcmanager>("StoreManager");
		menu.storeManager.unlockables = new[] {
			new Unlockable { name = "HOBO HELI" },
			new Unlockable { productId = "hoboheli.full", name = "FULL VERSION" },
			new Unlockable { productId = "hoboheli.warehouse", name = "WAREHOUSE" },
			new Unlockable { productId = "hoboheli.playground", name = "PLAYGROUND" },
		};

		// The display helicopters are prefabs: kept out of the scene, copied in by MenuSceneController.
		menu.displayPrefab = new GameObject("DisplayHeli");
		HeliDisplayController rotors = menu.displayPrefab.AddComponent<HeliDisplayController>();
		rotors.mainRotor = Make<Transform>("main_rotor", menu.displayPrefab.transform);
		rotors.tailRotor = Make<Transform>("tail_rotor", menu.displayPrefab.transform);
		Host.Prefab(menu.displayPrefab);

		// The main camera flies through its waypoints, then brings the menu in.
		menu.mainCamera = new GameObject("MainCamera") { tag = "MainCamera" };
		menu.mainCamera.AddComponent<Camera>();
		menu.mainCamera.AddComponent<GUILayer>();
		menu.mainCamera.AddComponent<TouchController>();
		// Unity sends trigger messages only when one of the two colliders has a Rigidbody.
		// Kinematic stops physics from moving the camera.
		menu.mainCamera.AddComponent<BoxCollider>().isTrigger = true;
		menu.mainCamera.AddComponent<Rigidbody>().isKinematic = true;
		menu.cameraFollow = menu.mainCamera.AddComponent<CameraMenuFollow>();
		menu.cameraFollow.moveSpeed = 5;
		// The waypoints lie 5 units apart along z.
		menu.cameraFollow.waypoint1 = Make<BoxCollider>("cameraWaypoint1", null, 0, 0, 5).transform;
		menu.cameraFollow.waypoint2 = Make<BoxCollider>("cameraWaypoint2", null, 0, 0, 10).transform;
		menu.cameraFollow.waypoint3 = Make<BoxCollider>("cameraWaypoint3", null, 0, 0, 15).transform;

		// The TV in the room.
		menu.tv = Make<TvScreenController>("TV");
		menu.tv.FadeSpeed = 1;
		menu.tv.gameObject.AddComponent<Renderer>();
		menu.tv.screenMaterial = new Material();
		menu.tv.screenOn = new Material();
		menu.tv.trackScreen = new Material();
		// These names are what Show prints for the texture on the TV.
		menu.tv.RCheliScreen = new Texture2D(1, 1) { name = "RC heli screen" };
		menu.tv.screenTip1 = new Texture2D(1, 1) { name = "tip screen" };
		menu.tv.trackScreen0 = new Texture2D(1, 1) { name = "practice track screen" };
		menu.tv.trackScreen1 = new Texture2D(1, 1) { name = "track 1 screen" };
		menu.tv.lockedScreen = new Texture2D(1, 1) { name = "locked screen" };
		menu.tv.regHeliScreen = new Texture2D(1, 1) { name = "3CH helicopter screen" };
		menu.tv.proHeliScreen = new Texture2D(1, 1) { name = "4CH helicopter screen" };
		menu.tv.scenario1Screen = new Texture2D(1, 1) { name = "house screen" };
		menu.tv.scenario2Screen = new Texture2D(1, 1) { name = "warehouse screen" };
		menu.tv.scenario3Screen = new Texture2D(1, 1) { name = "playground screen" };
		menu.cameraFollow.tv = menu.tv;

		// The menu's screens: the main menu slides in from the right, the track menu replaces it.
		menu.guiController = Make<MenuGUiController>("GUIController");
		MenuGUiController gui = menu.guiController;
		gui.FadeSpeed = 1;
		gui.screen1Main = Make<Transform>("Screen1Main", null, 0.3f);
		gui.screen1Sec = Make<Transform>("Screen1Sec", null, 1.3f);
		gui.topBarMain = Make<Transform>("TopBarMain", null, 0, 0.3f);
		gui.trackSelectionMain = Make<Transform>("TrackSelectionMain", null, 0.6f);
		gui.trackSelectionSec = Make<Transform>("TrackSelectionSec", null, 1.25f);
		gui.helpScreen = Make<Transform>("HelpScreen", null, 0, 1);
		gui.settingsScreen = Make<Transform>("SettingsScreen", null, 0.9f);
		gui.fakeButtonsMain = new GameObject("FakeButtonsMain");
		gui.fakeButtonsTrack = new GameObject("FakeButtonsTrack");
		menu.cameraFollow.guiController = gui;

		menu.sceneController = Make<MenuSceneController>("SceneController");
		MenuSceneController scene = menu.sceneController;
		scene.storeManager = menu.storeManager;
		scene.tvScreen = menu.tv;
		// Both display helicopters are copies of the same prefab.
		scene.regHeli = scene.proHeli = menu.displayPrefab;
		scene.pale = new Material();
		scene.paleDietroMat = new Material();
		scene.heliTextDisplay = Make<GUIText>("HeliText", gui.screen1Sec);
		scene.scenarioTextDisplay = Make<GUIText>("ScenarioText", gui.screen1Sec);
		menu.tv.sceneController = scene;
		gui.sceneController = scene;

		Transform click = Sound("ClickSound");
		RaceModeButton race = Button<RaceModeButton>("RaceButton", gui.screen1Main, 0.1f, 0.5f);
		race.clickSound = click;
		race.guiController = gui;
		race.tvScreen = menu.tv;
		menu.raceButton = race.gameObject;

		menu.trackMenu = gui.trackSelectionMain.gameObject.AddComponent<TrackSelectionMenu>();
		menu.trackMenu.trackDisplay = Make<GUIText>("TrackText", gui.trackSelectionMain);
		menu.trackMenu.bestTimeDisplay = Make<GUIText>("BestTimeText", gui.trackSelectionMain);
		menu.trackMenu.tvScreen = menu.tv;
		menu.trackMenu.sceneController = scene;
		menu.tv.trackMenu = menu.trackMenu;
		NextTrackButton next = Button<NextTrackButton>("NextTrackButton", gui.trackSelectionSec, 0.1f, 0.2f);
		next.clickSound = click;
		next.trackController = menu.trackMenu;
		menu.nextButton = next.gameObject;
		scene.nextTrackButton = next.gameObject;
		scene.previousTrackButton = Button<BackTrackButton>("BackTrackButton", gui.trackSelectionSec, 0.1f, 0.05f).gameObject;
		scene.previousTrackButton.GetComponent<BackTrackButton>().trackController = menu.trackMenu;
		scene.previousTrackButton.GetComponent<BackTrackButton>().clickSound = click;

		// SetActiveRecursively also turns off each screen's children (buttons and texts), so
		// nothing on them takes taps until they are turned on again.
		gui.screen1Main.gameObject.SetActiveRecursively(false);
		gui.screen1Sec.gameObject.SetActiveRecursively(false);
		gui.trackSelectionMain.gameObject.SetActiveRecursively(false);
		gui.trackSelectionSec.gameObject.SetActiveRecursively(false);
		// These two screens have no children set up here, so turning off the object itself is
		// enough.
		gui.helpScreen.gameObject.active = gui.settingsScreen.gameObject.active = false;
		return menu;
	}

	// Taps the middle of a GUI button through the device: a touch down and up on the screen.
	public static void Tap(GameObject button) {
		// Adds half the 100 x 40 inset to the button's corner. A button at (0.1, 0.5) on a 480 x
		// 320 screen is tapped at (98, 180).
		Host.Tap(button.transform.position.x * Screen.width + 50, button.transform.position.y * Screen.height + 20);
	}
}

public static class Program {
	static void Show(MainMenu menu, string when) {
		Console.WriteLine(when);
		Console.WriteLine("  helicopter: " + menu.sceneController.heliTextDisplay.text.Trim());
		Console.WriteLine("  scenario:   " + menu.sceneController.scenarioTextDisplay.text);
		Console.WriteLine("  track:      " + menu.trackMenu.trackDisplay.text + (menu.trackMenu.locked ? " (locked)" : ""));
		Console.WriteLine("  best time:  " + menu.trackMenu.bestTimeDisplay.text);
		// A missing texture tests false, so it prints "nothing".
		Console.WriteLine("  TV shows:   " + (menu.tv.renderer.material.mainTexture ? menu.tv.renderer.material.mainTexture.name : "nothing"));
		// A negative level is printed as "none".
		Console.WriteLine("  level asked for: " + (Application.loadedLevel < 0 ? "none" : Application.loadedLevel.ToString()));
	}

	public static void Main() {
		MainMenu menu = MainMenu.Build();
		Host.Run(10);
		Show(menu, "The camera has flown in and the main menu is shown:");
		MainMenu.Tap(menu.raceButton);
		Host.Run(8);
		Show(menu, "After a tap on Race:");
		MainMenu.Tap(menu.nextButton);
		Host.Run(1);
		Show(menu, "After a tap on Next track:");
	}
}
