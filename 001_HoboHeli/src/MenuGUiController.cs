/*
 * Slides the menu screens on and off: main menu, track selection, help and settings. Entry methods
 * such as MainMenuIn or TrackMenuOut activate objects, record FadeStartTime and raise a flag. Each
 * frame, Update calls the step methods for every raised flag; they ease positions with SmoothStep
 * using elapsed time times FadeSpeed, and lower the flag on arrival. All animations share
 * FadeStartTime and FadeTime, so starting one restarts the clock for any still running. A finished
 * main menu exit chains into the track or settings screen, and a finished exit from either of
 * those chains back into MainMenuIn.
 */
using Boo.Lang;
using System;
using UnityEngine;


[Serializable]
public class MenuGUiController : MonoBehaviour {
	public GameObject blackScreen;
	public bool darken;
	public bool debug;
	public GameObject fakeButtonsMain;
	public GameObject fakeButtonsTrack;
	public GUITouchController2 touchScript;
	public MenuSceneController sceneController;
	public GameObject pauseMenu;
	/// <summary>
	/// Time.time at which the current animation started; every entry method resets it.
	/// </summary>
	private float FadeStartTime = 0;
	/// <summary>
	/// Animation progress: seconds since FadeStartTime times FadeSpeed. SmoothStep clamps it to
	/// 0–1, so with FadeSpeed 2 a slide is halfway after 0.25 s and done after 0.5 s.
	/// </summary>
	private float FadeTime = 0;
	public float FadeSpeed = 0;
	public Transform screen1Main;
	public Transform screen1Sec;
	public Transform topBarMain;
	public Transform trackSelectionMain;
	public Transform trackSelectionSec;
	public Transform helpScreen;
	/// <summary>
	/// Raised by MainMenuIn, MainMenuOut, TrackMenuIn and TrackMenuOut, and lowered by the step
	/// that finishes each of those transitions.
	/// </summary>
	public bool wait;
	public bool mainMenuIn;
	public bool mainMenuOut;
	public bool screen1MainOff;
	public bool screen1SecOff;
	public bool trackMenuIn;
	public bool trackMenuOut;
	public bool screen1MainOn;
	public bool screen1SecOn;
	public Transform settingsScreen;
	public bool settingsScreenIn;
	public bool settingsScreenOut;
	public GameObject mainScreenController;
	public GameObject trackSelectionMenu;
	public bool helpIn;
	public bool helpOut;
	public bool helpScreenCheck;
	/// <summary>
	/// When true, a finished main menu exit opens the settings screen instead of the track menu;
	/// cleared once the settings screen has slid out.
	/// </summary>
	public bool settingsScreenActivated;

	public void Update () {
		// Update new GUIs incase use is pressing something when other is sliding in
		if (mainMenuIn) {
			// Screen1MainOn must run first: it recomputes FadeTime, and Screen1SecOn uses that
			// value without recomputing it.
			Screen1MainOn();
			Screen1SecOn();
		}
		if (mainMenuOut) {
			// Same order rule: Screen1SecOff reads the FadeTime computed by Screen1MainOff.
			Screen1MainOff();
			Screen1SecOff();
		}
		if (trackMenuIn) {
			TrackSecOn();
			TrackMainOn();
		}
		if (trackMenuOut) {
			TrackSecOff();
			TrackMainOff();
		}
		if (helpIn) HelpScreenOn();
		if (helpOut) HelpScreenOut();
		if (settingsScreenIn) SettingsScreenOn();
		if (settingsScreenOut) SettingsScreenOff();
	}

	public void HelpScreenOn() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		Vector3 position = helpScreen.transform.position;
		position.y = Mathf.SmoothStep(1, 0, FadeTime);
		helpScreen.transform.position = position;
		// SmoothStep returns exactly its end value once progress reaches 1, which is what this
		// equality test waits for.
		if (helpScreen.transform.position.y == 0) helpIn = false;
	}

	public void HelpScreenOut() {
		helpOut = true;
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		Vector3 position = helpScreen.transform.position;
		position.y = Mathf.SmoothStep(0, 1, FadeTime);
		helpScreen.transform.position = position;
		if (helpScreen.transform.position.y == 1) {
			helpScreenCheck = false;
			helpScreen.gameObject.SetActiveRecursively(false);
			helpOut = false;
		}
	}

	public void Screen1MainOn() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		// Move screen1 for menus into place
		Vector3 position = screen1Main.transform.position;
		position.x = Mathf.SmoothStep(0.3f, 0f, FadeTime);
		screen1Main.transform.position = position;
		// The top bar's resting height depends on sceneController.userOs: 0 when it is 3 or more,
		// otherwise 0.13.
		if (sceneController.userOs >= 3) {
			Vector3 topBarPosition = topBarMain.transform.position;
			topBarPosition.y = Mathf.SmoothStep(0.3f, 0, FadeTime);
			topBarMain.transform.position = topBarPosition;
		}
		else {
			Vector3 topBarPosition = topBarMain.transform.position;
			topBarPosition.y = Mathf.SmoothStep(0.3f, 0.13f, FadeTime);
			topBarMain.transform.position = topBarPosition;
		}
	}

	public void Screen1MainOff() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		// Move screen1 for menus out of the way
		Vector3 position = screen1Main.transform.position;
		// Halving the progress makes this panel take twice as long as the top bar; with FadeSpeed
		// 1 the bar arrives after 1 s and the panel after 2 s. Only the panel's arrival ends the
		// exit.
		position.x = Mathf.SmoothStep(0f, 0.3f, FadeTime/2);
		screen1Main.transform.position = position;
		if (sceneController.userOs >= 3) {
			Vector3 topBarPosition = topBarMain.transform.position;
			topBarPosition.y = Mathf.SmoothStep(0, 0.3f, FadeTime);
			topBarMain.transform.position = topBarPosition;
		}
		else {
			Vector3 topBarPosition = topBarMain.transform.position;
			topBarPosition.y = Mathf.SmoothStep(0.13f, 0.3f, FadeTime);
			topBarMain.transform.position = topBarPosition;
		}
		if (screen1Main.transform.position.x == 0.3f) {
			mainMenuOut = false;
			wait = false;
			screen1Main.gameObject.SetActiveRecursively(false);
			fakeButtonsMain.SetActiveRecursively(false);
			// Chains straight into the next screen; both targets reset FadeStartTime, so the next
			// animation starts from zero.
			if (!settingsScreenActivated) TrackMenuIn();
			else SettingsScreenIn();
		}
	}

	public void Screen1SecOn() {
		// Move screen1 for menus into place
		Vector3 position = screen1Sec.transform.position;
		// Dividing progress by 4 makes this the slowest main-menu piece, so its arrival ends the
		// whole slide-in and only then re-enables the fake buttons.
		position.x = Mathf.SmoothStep(1.3f, 0.64f, FadeTime/4);
		screen1Sec.transform.position = position;
		if(screen1Sec.transform.position.x == 0.64f) {
			mainMenuIn = false;
			wait = false;
			fakeButtonsMain.SetActiveRecursively(true);
		}
	}

	public void Screen1SecOff() {
		// Move screen1 for menus out of the way
		Vector3 position = screen1Sec.transform.position;
		position.x = Mathf.SmoothStep(0.64f, 1.3f, FadeTime);
		screen1Sec.transform.position = position;
		if(screen1Sec.transform.position.x == 1.3f) screen1Sec.gameObject.SetActiveRecursively(false);
	}

	public void SettingsScreenIn() {
		// The settings panel is placed at y 0.42 unless PurchasedSomething in PlayerPrefs is above
		// 0, in which case it goes at y 0.1; afterwards only x is animated.
		if (PlayerPrefs.GetInt("PurchasedSomething") > 0) {
			Vector3 position = settingsScreen.transform.position;
			position.y = 0.1f;
			settingsScreen.transform.position = position;
		}
		else {
			Vector3 position = settingsScreen.transform.position;
			position.y = 0.42f;
			settingsScreen.transform.position = position;
		}
		settingsScreen.gameObject.SetActiveRecursively(true);
		settingsScreenIn = true;
		FadeStartTime = Time.time;
	}

	public void SettingsScreenOn() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		Vector3 position = settingsScreen.transform.position;
		position.x = Mathf.SmoothStep(0.9f, 0.24f, FadeTime);
		settingsScreen.transform.position = position;
		if (settingsScreen.transform.position.x == 0.24f) settingsScreenIn = false;
	}

	public void SettingsScreenOut() {
		settingsScreenOut = true;
		FadeStartTime = Time.time;
	}

	public void SettingsScreenOff() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		Vector3 position = settingsScreen.transform.position;
		position.x = Mathf.SmoothStep(0.24f, 0.9f, FadeTime);
		settingsScreen.transform.position = position;
			// Clearing settingsScreenActivated makes the next main menu exit go to the track menu
			// again.
			if(settingsScreen.transform.position.x == 0.9f) {
				settingsScreenOut = false;
			settingsScreen.gameObject.SetActiveRecursively(false);
			settingsScreenActivated = false;
				MainMenuIn();
			}
	}

	public void TrackSecOn() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		// Move track selection into place
		Vector3 position = trackSelectionSec.transform.position;
		// Dividing progress by 3.5 makes this the slowest piece of the track slide-in; its
		// arrival, not trackSelectionMain's, lowers trackMenuIn and unlocks the fake buttons.
		position.x = Mathf.SmoothStep(1.25f, 0.7f, FadeTime/3.5f);
		trackSelectionSec.transform.position = position;
		if(trackSelectionSec.transform.position.x == 0.7f) {
			trackMenuIn = false;
			wait = false;
			fakeButtonsTrack.SetActiveRecursively(true);
		}
	}

	public void TrackSecOff() {
		// Move track selection out of the way
		Vector3 position = trackSelectionSec.transform.position;
		// Uses the shared FadeTime without recomputing it; TrackMainOff recomputes it every frame
		// during the exit.
		position.x = Mathf.SmoothStep(0.7f, 1.25f, FadeTime);
		trackSelectionSec.transform.position = position;
		if(trackSelectionSec.transform.position.x == 1.25f) trackSelectionSec.gameObject.SetActiveRecursively(false);
	}

	public void TrackMainOn() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		// Move track selection into place
		Vector3 position = trackSelectionMain.transform.position;
		position.x = Mathf.SmoothStep(0.6f, 0f, FadeTime);
		trackSelectionMain.transform.position = position;
	}

	public void TrackMainOff() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		// Move track selection out of the way
		Vector3 position = trackSelectionMain.transform.position;
		// Dividing progress by 3 makes this the last piece to arrive, so its arrival ends the
		// exit, hides both track panels and chains into MainMenuIn.
		position.x = Mathf.SmoothStep(0f, 0.6f, FadeTime/3);
		trackSelectionMain.transform.position = position;
		if(trackSelectionMain.transform.position.x == 0.6f) {
			trackMenuOut = false;
			wait = false;
			trackSelectionMain.gameObject.SetActiveRecursively(false);
			trackSelectionSec.gameObject.SetActiveRecursively(false);
			fakeButtonsTrack.SetActiveRecursively(false);
			MainMenuIn();
		}
	}

	public void HelpIn() {
		// Activate object
		helpScreen.gameObject.SetActiveRecursively(true);
		helpIn = true;
		FadeStartTime = Time.time;
	}

	public void HelpOut() {
		helpOut = true;
		FadeStartTime = Time.time;
	}

	public void MainMenuIn() {
		// Activate screens and elements
		screen1Main.gameObject.SetActiveRecursively(true);
		// The fake buttons stay off during the slide; Screen1SecOn turns them back on when it
		// arrives.
		fakeButtonsMain.SetActiveRecursively(false);
		topBarMain.gameObject.SetActiveRecursively(true);
		screen1Sec.gameObject.SetActiveRecursively(true);
		// Lock GUI
		wait = true;
		// Start Animations
		FadeStartTime = Time.time;
		mainMenuIn = true;
	}

	public void MainMenuOut() {
		// Lock GUI
		wait = true;
		// Start Animations
		FadeStartTime = Time.time;
		mainMenuOut = true;
	}

	public void TrackMenuIn() {
		trackSelectionSec.gameObject.SetActiveRecursively(true);
		trackSelectionMain.gameObject.SetActiveRecursively(true);
		fakeButtonsTrack.SetActiveRecursively(false);
		// Lock GUI
		wait = true;
		// Start Animations
		FadeStartTime = Time.time;
		trackMenuIn = true;
	}

	public void TrackMenuOut() {
		// Lock GUI
		wait = true;
		// Start Animations
		FadeStartTime = Time.time;
		trackMenuOut = true;
	}

	public void GameOverMove() {
		// Only restarts the animation clock; no flag is raised here.
		FadeStartTime = Time.time;
	}
}
