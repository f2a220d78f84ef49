using UnityEngine;
using static MainMenu;

// Level 1 (the house; 2 and 3 hold the same objects) as its scene would hold it: the helicopter, the main camera with
// the sticks, the scene and GUI controllers, the race and training prefabs, and the fields the scene wires.
public class GameScene {
	public SceneControllerHeli scene;
	public GUIController gui;
	public Elicottero2 heli;
	public AnalogSticks sticks;
	public TimerJava timer;
	public SubmitLocalScore scores;
	public GameObject camera, pauseMenu, raceEndGui, gameOverGui, blackScreen;
	public SmoothFollowHeli follow;
	public FixedCameraLookAt fixedCam;
	public PointOfViewMove pov;
	public Material heliColor;
	public Texture2D[] colors = new Texture2D[9];

	// A race track prefab: the checkpoints the helicopter looks for by name, each a trigger with its flag.
	static GameObject Track(string name, int checkpoints) {
		RaceController track = Make<RaceController>(name);
		track.checkpointTime = 10;
		for (int i = 1; i <= checkpoints; i++) {
			BoxCollider c = Make<BoxCollider>(i == 1 ? "CheckPOint" : "CheckPOint" + i, track.transform, 0, 5, 10 * i);
			c.isTrigger = true;
			c.gameObject.AddComponent<CheckPointScript>().flag = Make<Transform>("flag", c.transform);
		}
		return track.gameObject;
	}

	static GameObject HeliModel(string name, bool pro) {
		HeliSmoother model = Make<HeliSmoother>(name);
		model.damping = 5;
		foreach (string part in new[] { "main_rotor_mesh", "secondary_rotor_mesh", "rear_rotor_mesh", "MainRotorHolder" })
			if (pro || part != "MainRotorHolder") Make<Transform>(part, model.transform);
		return model.gameObject;
	}

	public static GameScene Build(int gameMode, int scenario = 1, int track = 1, int heliType = 1) {
		PlayerPrefs.SetInt("GameMode", gameMode);
		PlayerPrefs.SetInt("Scenario", scenario);
		PlayerPrefs.SetInt("ChosenTrack", track);
		PlayerPrefs.SetInt("Heli", heliType);
		var g = new GameScene();
		for (int i = 1; i <= 8; i++) g.colors[i] = new Texture2D(1, 1) { name = "colour " + i };
		g.heliColor = new Material();

		Make<Transform>("start_position", null, 0, 1, 0);
		Transform pad = Make<HelipadController>("Elipad").transform;
		pad.tag = "LandingZone";
		pad.gameObject.AddComponent<BoxCollider>();
		pad.GetComponent<HelipadController>().radar = Make<Transform>("radar", pad);
		Sound("ClickSound");
		Make<AudioSource>("CheckPointSound");
		Make<Transform>("ButtonsHOlder");
		Make<Transform>("TopLeftGUi");

		// The main camera: it follows the helicopter and holds the sticks and the GUI touch controller.
		g.camera = new GameObject("MainCamera") { tag = "MainCamera" };
		g.camera.AddComponent<Camera>();
		g.camera.AddComponent<GUILayer>();
		g.camera.AddComponent<BoxCollider>();
		g.camera.AddComponent<Rigidbody>().useGravity = false;
		GUITouchController2 touch = g.camera.AddComponent<GUITouchController2>();
		touch.enabled = false;
		g.follow = g.camera.AddComponent<SmoothFollowHeli>();
		g.fixedCam = g.camera.AddComponent<FixedCameraLookAt>();
		g.fixedCam.enabled = false;
		g.pov = g.camera.AddComponent<PointOfViewMove>();
		g.pov.enabled = false;
		g.pov.mainCamera = g.camera;
		g.pov.room1 = g.pov.room2 = g.pov.room3 = Make<Transform>("PointOfView1", null, 5, 5, 5);
		CameraFade fade = g.camera.AddComponent<CameraFade>();
		fade.blackScreen = Make<GUITexture>("CameraBlack").gameObject;
		g.sticks = g.camera.AddComponent<AnalogSticks>();

		// The helicopter.
		g.heli = Make<Elicottero2>("ElicotterinoRealSize");
		Elicottero2 heli = g.heli;
		heli.tag = "Player";
		heli.gameObject.AddComponent<BoxCollider>().transform.localScale = new Vector3(0.3f, 0.1f, 0.3f);
		heli.gameObject.AddComponent<Rigidbody>().useGravity = false;
		heli.gameObject.AddComponent<AudioSource>();
		heli.mainCameraColl = g.camera.collider;
		heli.heliTopCollider = Make<BoxCollider>("HeliTop", heli.transform, 0, 0.1f, 0);
		heli.sensorePattini = Make<Transform>("Skids", heli.transform, 0, -0.06f, 0);
		heli.ombra = Make<Transform>("Shadow");
		heli.lever = Make<Transform>("BatteryLever");
		heli.lifeBar = Make<Transform>("LifeBar");
		heli.batteryLight = Make<Transform>("BatteryLight", null, 0, 0, 50);
		heli.lifeBarMaterial = new Material();
		heli.pale = new Material();
		heli.paleDietroMat = new Material();
		heli.battery = 100;
		heli.maxLife = 20;
		heli.chargingSound = Sound("ChargingSound");
		heli.colpo = Sound("HitSound");
		heli.victorySound = Sound("VictorySound");
		heli.checkPointSound = GameObject.Find("CheckPointSound");
		heli.rightControlStick = new GameObject("RightMain");
		heli.leftControlStick = new GameObject("LeftMain");
		heli.regHeliPrefab = HeliModel("RegHeli", false);
		heli.regHeliPrefab.AddComponent<RegHeliController>().heliMat = g.heliColor;
		heli.proHeliPrefab = HeliModel("ProHeli", true);
		heli.proHeliPrefab.AddComponent<ProHeliController>().heliMat = g.heliColor;
		for (int i = 1; i <= 8; i++) {
			typeof(RegHeliController).GetField("RegHeliColor" + i).SetValue(heli.regHeliPrefab.GetComponent<RegHeliController>(), g.colors[i]);
			typeof(ProHeliController).GetField("heliColor" + i).SetValue(heli.proHeliPrefab.GetComponent<ProHeliController>(), g.colors[i]);
		}
		heli.arrow = Make<ArrowController>("Arrow").gameObject;
		heli.arrow.GetComponent<ArrowController>().checkpoint = heli;
		heli.arrow.active = false;
		heli.smoothFollowScript = g.follow;
		heli.cameraMain = g.camera.transform;
		heli.analogSticks = g.sticks;
		heli.touchScript = touch;
		g.follow.target = g.follow.heliFar = heli.transform;
		g.follow.insideTarget = Make<Transform>("Cockpit", heli.transform);
		g.follow.analog = g.sticks;
		g.follow.heliScript = heli;
		g.fixedCam.target = heli.transform;

		g.sticks.elicottero = heli;
		g.sticks.heliObj = heli.gameObject;
		g.sticks.cameraMain = g.camera;
		g.sticks.mainCamera = g.camera.transform;
		g.sticks.touchScript = touch;
		g.sticks.clickSound = Sound("CameraClick");
		g.sticks.clickSound2 = Sound("PauseClick");
		g.sticks.levettaSinistra = Make<Transform>("LeverLeft");
		g.sticks.levettaSinistra2 = Make<Transform>("LeverLeft2");
		g.sticks.levettaDestra1 = Make<Transform>("LeverRight1");
		g.sticks.levettaDestra2 = Make<Transform>("LeverRight2");
		GrainEffect grain = Make<GrainEffect>("Grain");
		grain.gameObject.AddComponent<Renderer>().material = new Material();
		grain.gameObject.active = false;
		g.sticks.grainEffect = grain.gameObject;

		// The scene and GUI controllers.
		g.scene = Make<SceneControllerHeli>("SceneController");
		SceneControllerHeli scene = g.scene;
		scene.saveActive = true;
		g.gui = scene.gameObject.AddComponent<GUIController>();
		g.scores = scene.gameObject.AddComponent<SubmitLocalScore>();
		g.scores.boards = new scoreBoard[6];
		for (int i = 0; i < 6; i++) g.scores.boards[i] = new scoreBoard { name = i == 0 ? "PRACTICE" : "TRACK " + i, boardId = i, times = true };
		heli.sceneController = scene;
		heli.guiController = g.gui;
		g.sticks.guiController = g.gui;
		g.pov.sceneController = scene;
		scene.elipad = pad;
		scene.heli = heli.transform;
		scene.heliScript = heli;
		scene.fixedCam = g.fixedCam;
		scene.followScript = g.follow;
		scene.sticks = g.sticks;
		scene.touchScript = touch;
		scene.arrow = heli.arrow;
		scene.countdownSound = Sound("CountdownSound");
		scene.startSound = Sound("StartSound");
		scene.timerGui = Make<Transform>("TimerHolder");
		scene.buttonsGui = Make<Transform>("ButtonsGui");
		scene.countDownTimer = new GameObject("CountDownTimer") { active = false };
		scene.startTimer = Make<GUIText>("StartTimer");
		scene.startTimerT = scene.startTimer.gameObject;
		scene.startTimerT.active = false;
		scene.raceSlide = new GameObject("RaceSlide") { active = false };
		g.timer = Make<TimerJava>("TimerGUI");
		g.timer.gameObject.AddComponent<GUIText>();
		g.timer.guiController = g.gui;
		g.timer.countDownTimer = 30;
		g.timer.gameObject.active = false;
		scene.timerScript = heli.timerScript = g.timer;
		scene.timerGUI = heli.timerGUI = g.timer.gameObject;
		scene.track0 = Track("Track0", 6);
		scene.track1 = scene.track2 = scene.track3 = scene.track4 = scene.track5 = Track("Track", 13);
		scene.warehouseTrack1 = scene.warehouseTrack2 = scene.warehouseTrack3 = scene.track1;
		scene.playgroundTrack1 = scene.playgroundTrack2 = scene.playgroundTrack3 = scene.track1;
		scene.liteWall = new GameObject("LiteWall");
		foreach (string room in new[] { "room1", "room2", "room3", "room4", "room5", "room6", "room7", "room89", "room11", "room12", "room13" })
			typeof(SceneControllerHeli).GetField(room).SetValue(scene, new GameObject(room));

		GUIController gui = g.gui;
		gui.FadeSpeed = 1;
		gui.sceneController = scene;
		gui.touchScript = touch;
		gui.helicopter = heli.transform;
		gui.timer = g.timer;
		gui.scoreScript = g.scores;
		gui.gameOverSound = Sound("GameOverSound");
		g.blackScreen = gui.blackScreen = Make<GUITexture>("BlackScreen").gameObject;
		gui.blackScreen.active = false;
		g.pauseMenu = gui.pauseMenu = g.sticks.pauseMenu = new GameObject("PauseMenu");
		ResumeButton resume = Button<ResumeButton>("ResumeButton", g.pauseMenu.transform, 0.4f, 0.5f);
		resume.guiController = gui;
		resume.touchScript = touch;
		resume.sticks = g.sticks;
		resume.heliObj = heli.gameObject;
		resume.clickSound = Sound("ResumeClick");
		g.pauseMenu.SetActiveRecursively(false);
		g.raceEndGui = gui.raceEndGui = new GameObject("RaceEnd");
		BestTimeDisplay best = Make<BestTimeDisplay>("BestTime", g.raceEndGui.transform);
		best.gameObject.AddComponent<GUIText>();
		best.sceneController = scene;
		best.timer = g.timer;
		SubmitScoreButton submit = Button<SubmitScoreButton>("SubmitScoreButton", g.raceEndGui.transform, 0.6f, 0.2f);
		submit.clickSound = Sound("SubmitClick");
		g.raceEndGui.SetActiveRecursively(false);
		gui.sendScoreGui = new GameObject("SendScoreGui") { active = false };
		g.gameOverGui = gui.gameOverGui = new GameObject("GameOver");
		gui.gameOverDisplay = Make<GUIText>("GameOverText", g.gameOverGui.transform);
		g.gameOverGui.SetActiveRecursively(false);

		// Training: the training prefab with its steps, and the slides before it.
		TrainingModeController training = Make<TrainingModeController>("Training");
		training.loadingScreen = new GameObject("TrainingLoading");
		training.loadingScreen.transform.parent = training.transform;
		training.trainingGUI = new GameObject("TrainingGUI");
		training.trainingGUI.transform.parent = training.transform;
		training.trainingMessage = Make<GUITexture>("TrainingMessage", training.trainingGUI.transform);
		for (int i = 1; i <= 6; i++) typeof(TrainingModeController).GetField("message" + i).SetValue(training, new Texture2D(1, 1) { name = "message " + i });
		TrainingCollider1 hover1 = Make<TrainingCollider1>("TrainingCollider1", training.transform, 0, 1, 5);
		TrainingCoinCollider coin = Make<TrainingCoinCollider>("Coin", training.transform, 0, 1, 10);
		TrainingCollider2 hover2 = Make<TrainingCollider2>("TrainingCollider2", training.transform, 0, 1, 15);
		foreach (MonoBehaviour step in new MonoBehaviour[] { hover1, coin, hover2 }) {
			step.gameObject.AddComponent<BoxCollider>().isTrigger = true;
			step.gameObject.AddComponent<Renderer>().material = new Material();
		}
		hover1.trainingController = coin.trainingController = hover2.trainingController = training;
		training.checkpoint1 = hover1.transform;
		training.checkpoint2 = coin.transform;
		training.checkpoint3 = hover2.transform;
		training.okButton = Button<TrainingOkButton>("TrainingOk", training.trainingGUI.transform, 0.45f, 0.1f);
		training.okButton.trainingController = training;
		training.okButton.trainingGUI = training.trainingGUI;
		training.okButton.loadingScreen = training.loadingScreen;
		scene.trainingPrefab = Host.Prefab(training.gameObject);

		SlidesController slides = Make<SlidesController>("TrainingSlides");
		for (int i = 1; i <= 5; i++) typeof(SlidesController).GetField("slide" + i).SetValue(slides, Make<Transform>("Slide" + i, slides.transform).gameObject);
		slides.continueButton = Button<SlidesContinueButton1>("SlidesContinue", slides.transform, 0.8f, 0.1f);
		slides.continueButton.slidesController = slides;
		scene.trainingSlides = Host.Prefab(slides.gameObject);
		Host.Prefab(scene.track0);
		Host.Prefab(scene.track1);
		Host.Prefab(scene.liteWall);
		Host.Prefab(heli.regHeliPrefab);
		Host.Prefab(heli.proHeliPrefab);
		return g;
	}
}
