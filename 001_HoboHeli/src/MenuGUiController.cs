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
	private float FadeStartTime = 0;
	private float FadeTime = 0;
	public float FadeSpeed = 0;
	public Transform screen1Main;
	public Transform screen1Sec;
	public Transform topBarMain;
	public Transform trackSelectionMain;
	public Transform trackSelectionSec;
	public Transform helpScreen;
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
	public bool settingsScreenActivated;

	public void Update () {
		// Update new GUIs incase use is pressing something when other is sliding in
		if (mainMenuIn) {
			Screen1MainOn();
			Screen1SecOn();
		}
		if (mainMenuOut) {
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
		float newDistance = Mathf.SmoothStep(1, 0, FadeTime);
		Vector3 tempVec3 = helpScreen.transform.position;
		tempVec3.y = newDistance;
		helpScreen.transform.position = tempVec3;
		if (helpScreen.transform.position.y == 0) helpIn = false;
	}

	public void HelpScreenOut() {
		helpOut = true;
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		float newDistance = Mathf.SmoothStep(0, 1, FadeTime);
		Vector3 tempVec3 = helpScreen.transform.position;
		tempVec3.y = newDistance;
		helpScreen.transform.position = tempVec3;
		if (helpScreen.transform.position.y == 1) {
			helpScreenCheck = false;
			helpScreen.gameObject.SetActiveRecursively(false);
			helpOut = false;
		}
	}

	public void Screen1MainOn() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		// Move screen1 for menus into place
		float newDistance = Mathf.SmoothStep(0.3f, 0f, FadeTime);
		Vector3 tempVec3 = screen1Main.transform.position;
		float newDistance2;
		float newDistance3;
		Vector3 tempVec32;
		Vector3 tempVec33;
		tempVec3.x = newDistance;
		screen1Main.transform.position = tempVec3;
		if (sceneController.userOs >= 3) {
			newDistance2 = Mathf.SmoothStep(0.3f, 0, FadeTime);
			tempVec32 = topBarMain.transform.position;
			tempVec32.y = newDistance2;
			topBarMain.transform.position = tempVec32;
		}
		else {
			newDistance3 = Mathf.SmoothStep(0.3f, 0.13f, FadeTime);
			tempVec33 = topBarMain.transform.position;
			tempVec33.y = newDistance3;
			topBarMain.transform.position = tempVec33;
		}
	}

	public void Screen1MainOff() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		// Move screen1 for menus out of the way
		float newDistance = Mathf.SmoothStep(0f, 0.3f, FadeTime/2);
		Vector3 tempVec3 = screen1Main.transform.position;
		float newDistance2;
		float newDistance3;
		Vector3 tempVec32;
		Vector3 tempVec33;
		tempVec3.x = newDistance;
		screen1Main.transform.position = tempVec3;
		if (sceneController.userOs >= 3) {
			newDistance2 = Mathf.SmoothStep(0.3f, 0.3f, FadeTime);
			tempVec32 = topBarMain.transform.position;
			tempVec32.y = newDistance2;
			topBarMain.transform.position = tempVec32;
		}
		else {
			newDistance3 = Mathf.SmoothStep(0.13f, 0.3f, FadeTime);
			tempVec33 = topBarMain.transform.position;
			tempVec33.y = newDistance3;
			topBarMain.transform.position = tempVec33;
		}
		if (screen1Main.transform.position.x == 0.3f) {
			mainMenuOut = false;
			wait = false;
			screen1Main.gameObject.SetActiveRecursively(false);
			fakeButtonsMain.SetActiveRecursively(false);
			if (!settingsScreenActivated) TrackMenuIn();
			else SettingsScreenIn();
		}
	}

	public void Screen1SecOn() {
		// Move screen1 for menus into place
		float newDistance = Mathf.SmoothStep(1.3f, 0.64f, FadeTime/4);
		Vector3 tempVec3 = screen1Sec.transform.position;
		tempVec3.x = newDistance;
		screen1Sec.transform.position = tempVec3;
		if(screen1Sec.transform.position.x == 0.64f) {
			mainMenuIn = false;
			wait = false;
			fakeButtonsMain.SetActiveRecursively(true);
		}
	}

	public void Screen1SecOff() {
		// Move screen1 for menus out of the way
		float newDistance = Mathf.SmoothStep(0.64f, 1.3f, FadeTime);
		Vector3 tempVec3 = screen1Sec.transform.position;
		tempVec3.x = newDistance;
		screen1Sec.transform.position = tempVec3;
		if(screen1Sec.transform.position.x == 1.3f) screen1Sec.gameObject.SetActiveRecursively(false);
	}

	public void SettingsScreenIn() {
		if (PlayerPrefs.GetInt("PurchasedSomething") > 0) {
			float newDistance = 0.1f;
			Vector3 tempVec3 = settingsScreen.transform.position;
			tempVec3.y = newDistance;
			settingsScreen.transform.position = tempVec3;
		}
		else {
			float newDistance = 0.42f;
			Vector3 tempVec3 = settingsScreen.transform.position;
			tempVec3.y = newDistance;
			settingsScreen.transform.position = tempVec3;
		}
		settingsScreen.gameObject.SetActiveRecursively(true);
		settingsScreenIn = true;
		FadeStartTime = Time.time;
	}

	public void SettingsScreenOn() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		float newDistance = Mathf.SmoothStep(0.9f, 0.24f, FadeTime);
		Vector3 tempVec3 = settingsScreen.transform.position;
		tempVec3.x = newDistance;
		settingsScreen.transform.position = tempVec3;
		if (settingsScreen.transform.position.x == 0.24f) settingsScreenIn = false;
	}

	public void SettingsScreenOut() {
		settingsScreenOut = true;
		FadeStartTime = Time.time;
	}

	public void SettingsScreenOff() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		float newDistance = Mathf.SmoothStep(0.24f, 0.9f, FadeTime);
		Vector3 tempVec3 = settingsScreen.transform.position;
		tempVec3.x = newDistance;
		settingsScreen.transform.position = tempVec3;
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
		float newDistance = Mathf.SmoothStep(1.25f, 0.7f, FadeTime/3.5f);
		Vector3 tempVec3 = trackSelectionSec.transform.position;
		tempVec3.x = newDistance;
		trackSelectionSec.transform.position = tempVec3;
		if(trackSelectionSec.transform.position.x == 0.7f) {
			trackMenuIn = false;
			wait = false;
			fakeButtonsTrack.SetActiveRecursively(true);
		}
	}

	public void TrackSecOff() {
		// Move track selection out of the way
		float newDistance = Mathf.SmoothStep(0.7f, 1.25f, FadeTime);
		Vector3 tempVec3 = trackSelectionSec.transform.position;
		tempVec3.x = newDistance;
		trackSelectionSec.transform.position = tempVec3;
		if(trackSelectionSec.transform.position.x == 1.25f) trackSelectionSec.gameObject.SetActiveRecursively(false);
	}

	public void TrackMainOn() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		// Move track selection into place
		float newDistance = Mathf.SmoothStep(0.6f, 0f, FadeTime);
		Vector3 tempVec3 = trackSelectionMain.transform.position;
		tempVec3.x = newDistance;
		trackSelectionMain.transform.position = tempVec3;
	}

	public void TrackMainOff() {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		// Move track selection out of the way
		float newDistance = Mathf.SmoothStep(0f, 0.6f, FadeTime/3);
		Vector3 tempVec3 = trackSelectionMain.transform.position;
		tempVec3.x = newDistance;
		trackSelectionMain.transform.position = tempVec3;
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
		FadeStartTime = Time.time;
	}
}
