/*
 * Drives a race's overlay screens (pause menu, track-completed panel, game-over panel) over a
 * black screen faded to 0.37 alpha. A public method stamps FadeStartTime and sets a flag; Update
 * then calls the fade method, which recomputes FadeTime, before the move method that reuses it.
 * When a slide ends its flag clears and Time.timeScale becomes 0, or 1 when the pause menu leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIController : MonoBehaviour {
	public GameObject blackScreen;
	public bool darken;
	public bool debug;
	
	//Touch Controls
	public GUITouchController2 touchScript;
	
	//Pause Menu
	public GameObject pauseMenu;
	/// <summary>
	/// FadeTime is seconds since FadeStartTime times FadeSpeed; SmoothStep clamps it to 0..1, so
	/// with FadeSpeed 2 a slide ends after 0.5 seconds and returns its end value exactly, as the
	/// equality checks need.
	/// </summary>
	private float FadeStartTime = 0;
	private float FadeTime = 0;
	public float FadeSpeed = 0;
	private bool pauseActive = false;
	private bool pauseOut = false;
	private bool completed = false;
	private bool gameOverIn = false;
	
	public SceneControllerHeli sceneController;
	public Transform helicopter;
	public bool virgin;
	public bool wifi;
	
	//Training	
	public bool training = false;
	
	//Race End
	public GameObject raceEndGui;
	public SubmitLocalScore scoreScript;
	
	
	public int actualTrack;
	public int timeInt;
	public TimerJava timer;
	public GameObject sendScoreGui;
	
	
	//Game Over
	public Transform gameOverSound;
	public GameObject gameOverGui;
	public bool gameOver = false;
	public GUIText gameOverDisplay;
	public int gameOverReason = 0;
	//0=none
	//1=crash
	//2=time over
	//3= battzero
	
	
	public void Start () {
		// One-shot: reads the wifi preference once; a missing key reads as 0 and leaves wifi
		// false.
		if (virgin) {
			if ( PlayerPrefs.GetInt("wifi") > 0) wifi = true;
			virgin = false;
		}
	}
	
	public void Update () {
		// The else pairs with the inner if, so both the pause and unpause keyboard branches run
		// only while debug is set.
		if (debug == true) if (Input.GetButtonDown("Jump") && darken == true) {
			PauseFunction();
			darken = false;
		}
		else if (Input.GetButtonDown("Jump") && darken == false) {
			PauseFunctionOut();
			darken = true;
		}
		
		if (pauseActive == true) {
			this.ActivateBlack();
			this.MovePauseMenuDown();
		}
		
		if (pauseOut == true) {
			this.BlackOut();
			this.MovePauseMenuUp();
		}
		
		if (completed == true) {
			this.ActivateBlack();
			this.TrackCompletedMove();
		}
		
		if (gameOverIn == true) {
			this.ActivateBlack();
			this.GameOverMove();
		}
		
	}
	
	public void ActivateBlack () {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		
		Color _color = blackScreen.guiTexture.color;
		_color.a = Mathf.SmoothStep(0, 0.37f, FadeTime);
		blackScreen.guiTexture.color = _color;
	}
	
	public void MovePauseMenuDown () {
		Vector3 _position = pauseMenu.transform.localPosition;
		_position.y = Mathf.SmoothStep(1, 0.07f, FadeTime);
		pauseMenu.transform.localPosition = _position;
		// Reaching the resting height ends the slide and freezes the game; PauseFunctionOut waits
		// for this to clear pauseActive.
		if (pauseMenu.transform.localPosition.y == 0.07f) {
			pauseActive = false;
			Time.timeScale = 0;
		}
	}
	
	public void BlackOut () {
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		
		Color _color = blackScreen.guiTexture.color;
		_color.a = Mathf.SmoothStep(0.37f, 0, FadeTime);
		blackScreen.guiTexture.color = _color;
	}
	
	public void MovePauseMenuUp () {
		Vector3 _position = pauseMenu.transform.localPosition;
		_position.y = Mathf.SmoothStep(0.07f, 1, FadeTime);
		pauseMenu.transform.localPosition = _position;
		// Once fully off-screen, time resumes and the menu and black screen are deactivated,
		// ending the pauseOut branch in Update.
		if (pauseMenu.transform.localPosition.y == 1) {
			pauseActive = false;
			Time.timeScale = 1;
			pauseOut = false;
			pauseMenu.gameObject.SetActiveRecursively(false);
			blackScreen.gameObject.active = false;
		}
	}
	
	public void PauseFunction () {
		// Ignored while the menu is leaving, after game over and in training.
		if (pauseOut == false && gameOver == false && !training) {
				FadeStartTime = Time.time;
				pauseActive = true;
				blackScreen.gameObject.active = true;
				pauseMenu.SetActiveRecursively(true);
				touchScript.enabled = true;
		}
	}
	
	public void PauseFunctionOut () {
		// Only allowed once the slide-in has finished; restoring time scale also lets Time.time
		// advance so the fade-out and slide-up progress.
		if (pauseActive == false) {
			Time.timeScale = 1; //nedded for accelerometer to work properly
			FadeStartTime = Time.time;
			pauseOut = true;
			touchScript.enabled = false;
		}	
	}
	
	public void TrackCompletedMove () {
		Vector3 _position = raceEndGui.transform.localPosition;
		_position.x = Mathf.SmoothStep(1, 0, FadeTime);
		raceEndGui.transform.localPosition = _position;
		if (raceEndGui.transform.localPosition.x == 0) {
			completed = false;
			Time.timeScale = 0;
		}
	}
	
	public void TrackCompleted () {
		// Takes the finish time from the timer and, if it beats the stored scores for this track,
		// saves it as IntTime, shows the send-score panel and runs AddLocalScore as a coroutine
		// hosted on scoreScript.
		actualTrack = sceneController.raceTrack;
		timeInt = timer.intTime;
		
		//score
		if (scoreScript.IsHighScore(actualTrack, timeInt))
		{
			PlayerPrefs.SetInt("IntTime", timeInt);
			sendScoreGui.active = true;
			scoreScript.StartCoroutine(scoreScript.AddLocalScore(actualTrack, timeInt));
			
		}
		
		
		FadeStartTime = Time.time;
		touchScript.enabled = true;
		blackScreen.gameObject.active = true;
		raceEndGui.SetActiveRecursively(true);
		completed = true;
	}
	
	public void GameOver () {
		
		if (pauseMenu.active) PauseFunctionOut();
		gameOverSound.audio.Play();
		helicopter.audio.Stop();
		
		gameOver = true;
		FadeStartTime = Time.time;
		touchScript.enabled = true;
		blackScreen.gameObject.active = true;
		gameOverGui.SetActiveRecursively(true);
		gameOverIn = true;
		
		// A reason of 0 or any other value leaves the display text unchanged.
		if (gameOverReason == 1) gameOverDisplay.text="CRASH !!";
		if (gameOverReason == 2) gameOverDisplay.text="TIME OVER !! ";
		if (gameOverReason == 3) gameOverDisplay.text="LOW BATTERY";
		
	}
	
	public void GameOverMove () {
		Vector3 _position = gameOverGui.transform.localPosition;
		_position.x = Mathf.SmoothStep(-1, 0, FadeTime);
		gameOverGui.transform.localPosition = _position;
		if (gameOverGui.transform.localPosition.x == 0) {
			gameOverIn = false;
			Time.timeScale = 0;
		}
	}
}
