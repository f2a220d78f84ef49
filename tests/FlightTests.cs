using UnityEngine;
using Xunit;
using static MainMenu;

public class FlightTests : GameTest {
	// Free flight in control mode 2; mass 10 is the scene's value here, so that the rotor's force lifts the helicopter.
	static GameScene Fly(int heli = 1, int mode = 2, int gameMode = 1) {
		PlayerPrefs.SetInt("ControlMode", mode);
		GameScene g = GameScene.Build(gameMode, 1, 1, heli);
		g.heli.mass = 10;
		Host.Frame();
		return g;
	}

	internal static void Drag(float x, float y, float dx, float dy, int finger = 0) {
		Host.Touch(x, y, iPhoneTouchPhase.Began, finger);
		Host.Frame();
		Host.Touch(x + dx, y + dy, iPhoneTouchPhase.Moved, finger);
		Host.Frame();
	}

	static void Hit(GameScene g, float speed) {
		g.heli.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0, 0, speed) });
		Host.Frame();
	}

	[Fact]
	public void SticksFlyTheHelicopterAndItsPartsFollow() {
		GameScene g = Fly();
		Transform model = GameObject.Find("RegHeli(Clone)").transform, rotor = GameObject.Find("main_rotor_mesh").transform;
		Drag(75, 15, 0, 45);
		Assert.Equal(1.35f, g.sticks.thrustInput, 3);
		Assert.Equal(345, g.sticks.levettaSinistra.localEulerAngles.x, 1);
		Host.Frame();
		float angle = rotor.localEulerAngles.y;
		Host.Frame();
		Assert.Equal((angle + 51) % 360, rotor.localEulerAngles.y, 1);
		Host.Run(2);
		Vector3 p = g.heli.transform.position;
		Assert.True(p.y > 1.8f);
		Assert.Equal(1.515f, g.heli.ombra.position.y, 2);
		Assert.True(Vector3.Distance(model.position, p) < 0.2f);
		Assert.True(g.camera.transform.position.z < p.z && Mathf.Abs(g.camera.transform.position.y - p.y) < 0.5f);
		Drag(411, 75, 0, 45, 1);
		Assert.Equal(0.9f, g.sticks.pitchInput, 3);
		Assert.Equal(300, g.sticks.levettaDestra1.localEulerAngles.x, 1);
		Host.Run(2);
		Assert.True(g.heli.transform.position.z > p.z + 0.3f);
		Assert.True(model.eulerAngles.x > 10);
		g.heli.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Frame();
		Assert.InRange(model.eulerAngles.y, 30, 80);
	}

	[Fact]
	public void SticksDraggedFarGiveNoMoreThanFullPitchAndThrust() {
		GameScene g = Fly(1, 2);
		Drag(411, 75, 0, 100, 1);
		Assert.Equal(1, g.sticks.pitchInput, 3);
		foreach (int heli in new[] { 1, 2 }) {
			Host.Reset();
			g = Fly(heli, 1);
			Drag(75, 75, 4.5f, 100);
			Drag(411, 15, 0, 135, 1);
			Assert.Equal(1, g.sticks.pitchInput, 3);
			Assert.Equal(0.01f, heli == 1 ? g.sticks.turnInput : g.sticks.rollInput, 3);
			Assert.Equal(3.15f, g.sticks.thrustInput, 3);
		}
	}

	[Fact]
	public void ControlModesMapTheStickZones() {
		GameScene g = Fly(1, 1);
		Drag(240, 75, 0, 30);
		Drag(75, 75, 0, 30, 1);
		Drag(411, 15, 0, 45, 2);
		Assert.Equal(0.6f, g.sticks.pitchInput, 3);
		Assert.Equal(1.35f, g.sticks.thrustInput, 3);
		Assert.Equal(315, g.sticks.levettaSinistra.localEulerAngles.x, 1);
		Host.Touch(75, 105, iPhoneTouchPhase.Ended, 1);
		Host.Frame();
		Assert.Equal(0, g.sticks.pitchInput);
		Host.Reset();
		g = Fly(2, 2);
		Drag(75, 15, 45, 45);
		Drag(411, 75, 45, 0, 1);
		Host.Run(1.5f);
		Assert.Equal(1.35f, g.sticks.thrustInput, 3);
		Assert.Equal(0.125f, g.sticks.turnInput, 3);
		Assert.Equal(0.125f, g.sticks.rollInput, 3);
		Assert.Equal(0.25f, g.heli.rollInput, 3);
	}

	[Fact]
	public void AccelerometerAndKeyboardSteerTheHelicopter() {
		PlayerPrefs.SetInt("AccelerometerMode", 1);
		GameScene g = Fly();
		Drag(75, 15, 0, 45);
		Drag(411, 75, 0, 45, 1);
		Host.Run(1.5f);
		Host.acceleration = new Vector3(0, -0.4f, -0.6f);
		Host.Frame();
		Assert.Equal(0, g.sticks.pitchInput);
		Assert.Equal(0.4f, g.heli.pitchInput, 3);
		Assert.Equal(0.2f, g.heli.turnInput, 3);
		Host.acceleration = new Vector3(0, -0.4f, -0.2f);
		Host.Frame();
		Assert.Equal(0, g.heli.pitchInput);
		g.heli.control2 = 2;
		Host.axes["Engine"] = 0.5f;
		Host.axes["Vertical"] = 0.3f;
		Host.axes["Horizontal"] = -0.5f;
		float y = g.heli.transform.position.y;
		Host.Run(1);
		Assert.True(g.heli.transform.position.y > y + 0.5f);
		Assert.Equal(0.3f, g.heli.pitchInput, 3);
		Assert.Equal(-0.5f, g.heli.turnInput, 3);
	}

	[Fact]
	public void BatteryDrainsWarnsBelowAQuarterAndRunsOut() {
		GameScene g = Fly();
		Drag(75, 15, 0, 45);
		Host.Run(2);
		Assert.False(g.heli.chargingSound.audio.isPlaying);
		Assert.True(g.heli.battery < 99.5f);
		g.heli.battery = 25.1f;
		Host.Frame();
		Assert.Equal(1, g.heli.batteryEffector);
		Assert.Equal(50, g.heli.batteryLight.localPosition.z);
		Host.Run(0.2f);
		Assert.Equal(0.85f, g.heli.batteryEffector);
		Assert.Equal(0, g.heli.batteryLight.localPosition.z);
		g.heli.battery = 10;
		Host.Frame();
		Assert.Equal(0.7f, g.heli.batteryEffector);
		g.heli.battery = 0.05f;
		Host.Run(0.1f);
		Assert.Equal(0, g.heli.batteryEffector);
		Assert.Equal(174, g.heli.lever.localEulerAngles.y, 1);
		Host.Run(4);
		Assert.Equal("LOW BATTERY", g.gui.gameOverDisplay.text);
		Host.Run(1.2f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(g.blackScreen.active);
	}

	[Fact]
	public void HitsDamageAndColourTheLifeBarThenCrash() {
		GameScene g = Fly();
		g.heli.transform.position = new Vector3(5, 5, 5);
		Host.Frame();
		Make<BoxCollider>("Wall", null, 5, 5, 5);
		g.heli.rigidbody.velocity = new Vector3(0, 0, 3);
		Host.Frame();
		Assert.True(g.heli.colpo.audio.isPlaying);
		Assert.Equal(1.05f / 20 * (20 - 2.8f), g.heli.lifeBar.localScale.x, 2);
		Assert.True(Color.green == g.heli.lifeBarMaterial.color);
		float bar = g.heli.lifeBar.localScale.x;
		Hit(g, 0.9f);
		Assert.Equal(bar, g.heli.lifeBar.localScale.x);
		Hit(g, 8);
		Assert.True(Color.yellow == g.heli.lifeBarMaterial.color);
		Hit(g, 6);
		Assert.True(Color.red == g.heli.lifeBarMaterial.color);
		Hit(g, 4);
		Assert.Equal(0, g.heli.lifeBar.localScale.x);
		Transform rotor = GameObject.Find("main_rotor_mesh").transform;
		Assert.True(rotor.parent == null && rotor.rigidbody);
		Host.Run(4);
		Assert.True(rotor.position.y < 0);
		Assert.Equal("CRASH !!", g.gui.gameOverDisplay.text);
	}

	[Fact]
	public void HelipadChargesAndRepairsUntilTakeOff() {
		GameScene g = Fly();
		g.heli.battery = 50;
		Hit(g, 5);
		Host.Run(1);
		Assert.Equal(74.8f, g.heli.battery, 1);
		Assert.Equal(1.05f / 20 * 15.3f, g.heli.lifeBar.localScale.x, 2);
		Assert.True(g.heli.chargingSound.audio.isPlaying && g.camera.rigidbody.isKinematic);
		Drag(75, 15, 0, 45);
		Host.Run(2);
		Assert.False(g.heli.chargingSound.audio.isPlaying || g.camera.rigidbody.isKinematic);
		Assert.True(g.heli.battery < 99.5f);
		Drag(75, 15, 0, 0);
		Make<BoxCollider>("Floor", null, 0, g.heli.transform.position.y, 0);
		Host.Run(1.5f);
		Assert.Equal(1, g.heli.landCheck);
		Assert.True(g.camera.rigidbody.isKinematic);
	}

	[Fact]
	public void TopBarTouchPausesAndResumeButtonResumes() {
		GameScene g = Fly();
		Host.Tap(400, 300);
		Assert.True(g.pauseMenu.active && g.blackScreen.active);
		Host.Run(1.1f);
		Assert.Equal(0.07f, g.pauseMenu.transform.localPosition.y);
		Assert.Equal(0, Time.timeScale);
		GameObject.Find("ResumeButton").SendMessage("OnMouseUp");
		Host.Run(1.5f);
		Assert.False(g.pauseMenu.active || g.blackScreen.active);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, g.sticks.pauseActive);
	}

	[Fact]
	public void PauseOnlyFromItsTopBarZoneAndNotInTrainingOrCountdown() {
		GameScene g = Fly();
		Host.Tap(300, 300);
		Host.Tap(400, 250);
		Assert.False(g.pauseMenu.active);
		Host.Reset();
		g = Fly(1, 2, 2);
		Host.Tap(220, 300);
		Assert.False(g.pauseMenu.active);
		Host.Run(5);
		Host.Tap(400, 300);
		Assert.False(g.pauseMenu.active);
		Host.Tap(220, 300);
		Assert.True(g.pauseMenu.active);
		Host.Reset();
		g = Fly(1, 2, 0);
		GameObject.Find("Training(Clone)").SendMessage("Display1");
		Host.Tap(400, 300);
		Assert.False(g.pauseMenu.active);
	}

	[Fact]
	public void TopBarRightCyclesFixedCockpitAndFollowCameras() {
		GameScene g = Fly();
		Host.Tap(450, 300);
		Host.Run(0.3f);
		Assert.True(g.fixedCam.enabled && g.pov.enabled && !g.follow.enabled);
		Vector3 look = (g.heli.transform.position - g.camera.transform.position).normalized;
		Assert.True(Vector3.Dot(look, g.camera.transform.forward) > 0.9f);
		Host.Tap(450, 300);
		Host.Run(0.3f);
		Assert.True(g.follow.inside && g.sticks.grainEffect.active && !g.camera.rigidbody.detectCollisions);
		Assert.Equal(65, g.camera.camera.fieldOfView);
		Host.Tap(450, 300);
		Assert.True(g.follow.enabled && !g.follow.inside && !g.fixedCam.enabled);
		Assert.Equal(50, g.camera.camera.fieldOfView);
	}

	[Fact]
	public void CameraModeButtonFadesTheCameraOutAndBackIn() {
		GameScene g = Fly();
		CameraModeButton b = Button<CameraModeButton>("CameraModeButton", null, 0.8f, 0.9f);
		b.mainCamera = g.camera.transform;
		b.clickSound = Sound("Click");
		b.arrow = b.arrowHolder = b.controlSticks = Make<Transform>("Sticks");
		Host.Frame();
		GUITexture black = g.camera.GetComponent<CameraFade>().blackScreen.guiTexture;
		b.SendMessage("OnMouseUp");
		Host.Run(0.1f);
		Assert.True(g.fixedCam.enabled && !g.follow.enabled);
		Assert.Equal(0.27f, b.controlSticks.localPosition.z);
		Assert.True(black.color.a > 0.3f);
		Host.Run(0.2f);
		Assert.True(black.color.a > 0.5f);
		Host.Run(0.3f);
		Assert.Equal(0, black.color.a);
	}

	[Fact]
	public void OptionButtonsChangeAndSaveTheControls() {
		GameScene g = Fly();
		Host.Tap(400, 300);
		Host.Run(1.1f);
		Transform click = Sound("Click");
		AccOn acc = Button<AccOn>("AccOn", null, 0, 0);
		acc.heli = g.heli;
		acc.clickSound = click;
		acc.accelerometerStatusDisplay = Make<GUIText>("AccText");
		AccOff off = Button<AccOff>("AccOff", null, 0, 0);
		off.heli = g.heli;
		off.clickSound = click;
		off.accOn = acc.guiTexture;
		ControlModeButton cm = Button<ControlModeButton>("ControlModeButton", null, 0, 0);
		cm.controls = g.heli;
		cm.clickSound = click;
		ControlMode1 m1 = Button<ControlMode1>("ControlMode1", null, 0, 0);
		m1.heli = g.heli;
		m1.sticks = g.sticks;
		m1.clickSound = click;
		m1.controlModeDisplay = Make<GUIText>("ModeText");
		ControlMode2 m2 = Button<ControlMode2>("ControlMode2", null, 0, 0);
		m2.heli = g.heli;
		m2.sticks = g.sticks;
		m2.clickSound = click;
		m2.controlMode1 = m1.guiTexture;
		StickModeButton sm = Button<StickModeButton>("StickModeButton", null, 0, 0);
		sm.heli = g.heli;
		sm.sticks = g.sticks;
		Host.Frame();
		Assert.Equal("OFF", acc.accelerometerStatusDisplay.text);
		acc.SendMessage("OnMouseUp");
		Host.Run(0.3f);
		Assert.Equal(1, g.heli.control2);
		Assert.Equal(1, PlayerPrefs.GetInt("AccelerometerMode"));
		Assert.Equal("ON", acc.accelerometerStatusDisplay.text);
		Assert.Equal(5000, g.heli.rightControlStick.transform.localPosition.x);
		Assert.Equal(0, Time.timeScale);
		off.SendMessage("OnMouseUp");
		Assert.Equal(0, g.heli.control2);
		cm.SendMessage("OnMouseUp");
		Assert.Equal(0, g.heli.control2);
		m1.SendMessage("OnMouseUp");
		Host.Run(0.3f);
		Assert.Equal(1, g.sticks.controlMode);
		Assert.Equal(1, PlayerPrefs.GetInt("ControlMode"));
		Assert.Equal("1", m1.controlModeDisplay.text);
		m2.SendMessage("OnMouseUp");
		Assert.Equal(2, g.sticks.controlMode);
		sm.SendMessage("OnMouseUp");
		Assert.Equal(1, g.sticks.controlMode);
		Assert.Equal(30, g.sticks.levettaDestra1.localEulerAngles.x, 1);
	}

	[Fact]
	public void PiroSliderFollowsTheFingerOnlyWhileTheTouchControllerIsOn() {
		GameScene g = Fly();
		PIroBarSlider s = Button<PIroBarSlider>("PiroSlider", null, 0.5f, 0.6f);
		s.heliMain = g.heli;
		s.piroBar = Make<GUITexture>("PiroBar");
		Host.Frame();
		float x = s.transform.localPosition.x;
		Drag(x * 480 + 10, 200, 60, 0);
		Assert.Equal(x, s.transform.localPosition.x);
		Host.Tap(400, 300);
		Drag(x * 480 + 10, 200, 60, 0);
		float rate = (s.transform.localPosition.x - 0.51f) * 12.3f;
		Assert.Equal(0.51f + (x * 480 + 70 - 240) * 0.002083f, s.transform.localPosition.x, 3);
		Assert.Equal(rate, g.heli.piroRate, 3);
		s.SendMessage("OnMouseUp");
		Assert.Equal(rate, PlayerPrefs.GetFloat("RegHeliPiro"), 3);
	}
}
