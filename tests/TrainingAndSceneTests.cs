/*
 * Covers training mode, room cameras, the playground's signal range, the end-of-game buttons and
 * the two touch controllers. Trigger places a scaled trigger box at a point, and Probe records the
 * mouse messages it receives as letters so a test can check their order. Press<T> rebuilds a scene
 * for each case, ends the game, presses a button of type T and returns the name of the level that
 * was loaded.
 */
using UnityEngine;
using Xunit;
using static MainMenu;

public class TrainingAndSceneTests : GameTest {
	/// <summary>
	/// Appends D for down, U for up, O for over and X for exit, in the order they arrive.
	/// </summary>
	public class Probe : MonoBehaviour {
		public string got = "";
		void OnMouseDown() { got += "D"; }
		void OnMouseUp() { got += "U"; }
		void OnMouseOver() { got += "O"; }
		void OnMouseExit() { got += "X"; }
	}

	static T Trigger<T>(string name, float x, float y, float z, float size = 1) where T : Component {
		T t = Make<T>(name, null, x, y, z);
		t.transform.localScale = Vector3.one * size;
		t.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		return t;
	}

	// The fifth tap ends the slides and TrainingModeController.Display1 stops the time.
	[Fact]
	public void FiveSlideTapsStartTheTrainingWhoseStepsEndInTheMenu() {
		GameScene g = GameScene.Build(0);
		Host.Run(1);
		GameObject slides = GameObject.Find("TrainingSlides(Clone)"), next = GameObject.Find("SlidesContinue");
		TrainingModeController t = GameObject.Find("Training(Clone)").GetComponent<TrainingModeController>();
		Assert.True(GameObject.Find("Slide1"));
		for (int i = 2; i <= 5; i++) {
			next.SendMessage("OnMouseUp");
			Host.Run(0.2f);
			Assert.True(GameObject.Find("Slide" + i));
			Assert.False(GameObject.Find("Slide" + (i - 1)));
		}
		Assert.Equal(0, t.status);
		next.SendMessage("OnMouseUp");
		Host.Run(0.2f);
		Assert.False(slides.active);
		Assert.Equal(1, t.status);
		Assert.Equal("message 1", t.trainingMessage.texture.name);
		Assert.True(t.trainingGUI.active);
		Assert.Equal(0f, Time.timeScale);
		GameObject ok = GameObject.Find("TrainingOk");
		ok.SendMessage("OnMouseUp");
		Host.Run(0.5f);
		Assert.False(t.trainingGUI.active);
		g.heli.transform.position = t.checkpoint1.position;
		// Staying on checkpoint 1 for 4.5 s is not yet enough; by 5.5 s the second message is up
		// and the checkpoint is translucent green.
		Host.Run(4.5f);
		Assert.Equal(1, t.status);
		Host.Run(1);
		Assert.Equal("message 2", t.trainingMessage.texture.name);
		Assert.True(new Color(0, 1, 0, 0.21f) == t.checkpoint1.renderer.material.color);
		Assert.True(GameObject.Find("CheckPointSound").audio.isPlaying);
		Assert.Equal(0f, Time.timeScale);
		ok.SendMessage("OnMouseUp");
		Host.Run(0.5f);
		g.heli.transform.position = t.checkpoint2.position;
		Host.Frame();
		Assert.Equal("message 3", t.trainingMessage.texture.name);
		ok.SendMessage("OnMouseUp");
		Host.Run(0.5f);
		Assert.Equal("message 4", t.trainingMessage.texture.name);
		ok.SendMessage("OnMouseUp");
		Host.Run(0.5f);
		// The OK on message 4 lets time run again.
		Assert.Equal(1f, Time.timeScale);
		g.heli.transform.position = t.checkpoint3.position;
		Host.Run(5.5f);
		Assert.Equal("message 5", t.trainingMessage.texture.name);
		ok.SendMessage("OnMouseUp");
		Host.Run(0.5f);
		Assert.Equal("message 6", t.trainingMessage.texture.name);
		ok.SendMessage("OnMouseUp");
		Host.Run(0.5f);
		// The OK on the last message loads level 0.
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void RoomCollidersMoveTheFixedCameraAndShowTheRoom() {
		GameScene g = GameScene.Build(1);
		Host.Frame();
		g.sticks.SetFixedCamera();
		RoomCollider room = Trigger<RoomCollider>("Room3", 20, 1, 0);
		room.thisRoom = 3;
		room.sceneController = g.scene;
		room.cameraView = g.pov;
		g.pov.room3 = Make<Transform>("PointOfView3", null, 20, 4, -3);
		g.pov.room2 = Make<Transform>("PointOfView2", null, -9, 3, 0);
		Trigger<RoomOcclusionCollider2>("Occlusion2", -10, 1, 0).cameraMover = g.pov;
		Host.Frame();
		// With the fixed camera at (5, 5, 5), entering Room3 moves it to PointOfView3, shows room3
		// and hides room1; the occlusion trigger moves it to PointOfView2.
		Assert.True(new Vector3(5, 5, 5) == g.camera.transform.position);
		g.heli.transform.position = new Vector3(20, 1, 0);
		Host.Frame();
		Assert.Equal(3, g.scene.room);
		Assert.True(new Vector3(20, 4, -3) == g.camera.transform.position);
		Assert.True(g.scene.room3.active);
		Assert.False(g.scene.room1.active);
		g.heli.transform.position = new Vector3(-10, 1, 0);
		Host.Frame();
		Assert.True(new Vector3(-9, 3, 0) == g.camera.transform.position);
	}

	[Fact]
	public void PlaygroundTooFarLosesTheSignalThenRestartsAndTheScenarioPartsMove() {
		GameScene g = GameScene.Build(1, scenario: 3);
		PlayGroundController p = Make<PlayGroundController>("PlayGround");
		p.grainEffect = g.sticks.grainEffect.transform;
		p.sceneCenter = Make<Transform>("Center");
		p.heli = g.heli.transform;
		p.heliScript = g.heli;
		p.sceneController = g.scene;
		p.maxDist = 20;
		p.lowSignal = new GameObject("LowSignal") { active = false }.transform;
		Transform fan = Trigger<GarageFan>("Fan", 10, 1, 0, 6).transform;
		VentilatoreAudioTrigger audio = Trigger<VentilatoreAudioTrigger>("FanAudioTrigger", 10, 1, 0, 8);
		audio.fanAudio = Sound("FanAudio");
		Host.Run(1);
		// After 1 s the radar is at 130 degrees and the fan at 120 degrees, which is compared as
		// 480 after adding 360.
		Assert.Equal(130, GameObject.Find("radar").transform.localEulerAngles.y, 0);
		Assert.Equal(480, fan.localEulerAngles.y + 360, 0);
		g.heli.transform.position = new Vector3(10, 1, 2);
		Host.Run(0.1f);
		Assert.Equal(0.7f, audio.fanAudio.audio.volume, 3);
		// Inside the fan's box the fan audio is at 0.7 and the helicopter is pushed downward.
		Assert.True(g.heli.rigidbody.velocity.y < 0);
		// Thirty units from the centre is past maxDist 20: the fan audio drops to 0.05, heavy
		// grain starts and reaches alpha 0.7 within two 30 fps frames, low signal shows and the
		// signal drops to 0.
		g.heli.transform.position = new Vector3(0, 1, 30);
		g.heli.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Frame();
		Assert.Equal(0.05f, audio.fanAudio.audio.volume);
		Assert.True(g.sticks.grainEffect.active);
		Assert.True(g.sticks.grainEffect.GetComponent<GrainEffect>().heavyGrain);
		Host.Run(2 / 30f);
		Assert.Equal(0.7f, g.sticks.grainEffect.GetComponent<GrainEffect>().alpha);
		Assert.True(p.lowSignal.gameObject.active);
		Assert.Equal(0, g.heli.signal);
		Host.Run(3.8f);
		Assert.True(p.lowSignal.gameObject.active);
		Host.Run(0.3f);
		// Between 3.9 and 4.2 s later the helicopter is put back at (0, 1.1, 0) facing yaw 0, the
		// grain and low signal go off, and the signal returns to 1.
		Assert.True(new Vector3(0, 1.1f, 0) == g.heli.transform.position);
		Assert.Equal(0, g.heli.transform.eulerAngles.y, 1);
		Assert.False(g.sticks.grainEffect.active);
		Assert.False(p.lowSignal.gameObject.active);
		Assert.Equal(1, g.heli.signal);
	}

	/// <summary>
	/// Resets the host for each case and places the button under the game-over GUI. A field is set
	/// only when T declares it, because the ?. skips absent ones. Game over with reason 1 pauses
	/// time within 2 s, before the button is pressed.
	/// </summary>
	static string Press<T>(int scenario, bool network = true) where T : MonoBehaviour {
		Host.Reset();
		appstore.networkAvailable = network;
		GameScene g = GameScene.Build(1, scenario);
		T button = Button<T>("EndButton", g.gameOverGui.transform, 0.4f, 0.4f);
		foreach (var (field, value) in new (string, object)[] { ("clickSound", Sound("Click")), ("loadingGui", new GameObject("Loading") { active = false }), ("sceneController", g.scene) })
			typeof(T).GetField(field)?.SetValue(button, value);
		Host.Frame();
		g.gui.gameOverReason = 1;
		g.gui.GameOver();
		Host.Run(2);
		Assert.Equal(0f, Time.timeScale);
		button.SendMessage("OnMouseUp");
		Host.Run(0.4f);
		return Application.loadedLevelName;
	}

	[Fact]
	public void EndOfGameButtonsReloadTheScenarioOrGoToTheMenu() {
		Assert.Equal("1", Press<RFGRetry>(1));
		Assert.Equal("2", Press<RFGRetry>(2));
		Assert.Equal("3", Press<RespawnButtonHeli>(3));
		Assert.Equal("MainMenu", Press<MenuButton1>(2));
		Assert.Equal("MainMenu", Press<InGameMenuButton>(1));
		// Retry reloads the scenario by its level name and the menu buttons load "MainMenu".
		// Without the network, the in-game menu button loads nothing, no Loading object is found
		// and time stays paused until wifi is set on the scene controller.
		Assert.Equal("", Press<InGameMenuButton>(1, false));
		Assert.True(!GameObject.Find("Loading") && Time.timeScale == 0);
		GameObject.Find("SceneController").GetComponent<SceneControllerHeli>().wifi = true;
		StartGameTests.Press(GameObject.Find("EndButton").transform, 0.4f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void TouchesReachTheTopmostEnabledGuiElement() {
		GameObject camera = new GameObject("MainCamera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<GUILayer>();
		camera.AddComponent<TouchController>();
		Probe under = Button<Probe>("Under", null, 0.5f, 0.5f), top = Button<Probe>("Top", null, 0.5f, 0.5f), off = Button<Probe>("Off", null, 0.1f, 0.1f);
		top.transform.localPosition = new Vector3(0.5f, 0.5f, 2);
		off.guiTexture.enabled = false;
		Host.Tap(260, 170);
		Host.Tap(60, 40);
		// Top, which sits in front at z 2, takes the tap and the disabled element gets nothing.
		// GUITouchController2 then adds only a D.
		Assert.Equal("DU", top.got);
		Assert.Equal("", under.got + off.got);
		camera.GetComponent<TouchController>().enabled = false;
		camera.AddComponent<GUITouchController2>();
		Host.Tap(260, 170);
		Assert.Equal("DUD", top.got);
		camera.GetComponent<GUITouchController2>().enabled = false;
		camera.GetComponent<TouchController>().enabled = camera.GetComponent<TouchController>().detectOnMouseOver = true;
		Probe next = Button<Probe>("Next", null, 0.72f, 0.5f);
		Host.Touch(260, 170);
		Host.Frame();
		Host.Touch(360, 170, iPhoneTouchPhase.Moved);
		Host.Frame();
		Host.Touch(360, 170, iPhoneTouchPhase.Ended);
		Host.Frame();
		// With detectOnMouseOver on, the touch gives Top O and D, and X once the finger leaves it.
		// The release sends OnMouseUp to Next, under the finger, not to Top where the touch began.
		Assert.Equal("DUDODX", top.got);
		Assert.Equal("OU", next.got);
	}
}
