/*
 * Sets up a helicopter race scene and runs its flow. On Start it records wifi reachability and, if
 * saving is on, restores scenario, progress, track and mode from PlayerPrefs. By gameMode it then
 * either instantiates a race track and starts a countdown, places GUI for free flight, or spawns
 * training prefabs. Last, it moves the pad and heli to the object named start_position. RaceBegin
 * holds the sticks through a 3-2-1-GO countdown, then releases the heli and starts the timer;
 * CheckRoom picks a SetRoomN to toggle room objects by scenario, and TrackCompleted raises stored
 * progress, but only when wifi is true.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SceneControllerHeli : MonoBehaviour {
	
	/// <summary>
	/// Overwritten in Start by GameObject.Find("start_position"), so any Inspector value is
	/// replaced; Restart reads its position.
	/// </summary>
	public GameObject spawnPos;
	public Transform elipad;
	public Transform heli;
	public FixedCameraLookAt fixedCam;
	/// <summary>
	/// Captured in Start after the heli is placed, and put back by Restart.
	/// </summary>
	private Quaternion originalRotation;
	
	// HELI COMPETITION SCRIPT (SceneController)
	// 0: Menu
	// 1: Room
	// 2: Race
	// 3: Heli Counter
	public SmoothFollowHeli followScript;
	/// <summary>
	/// Start tests only the value 2, which starts a RaceBegin countdown after the heli is placed.
	/// </summary>
	public int sceneMode = 0;
	
	// RACE
	public Transform raceBeginGUI;
	public GUITouchController2 touchScript;
	
	// START PROCEDURE
	public int room = 0;
	/// <summary>
	/// Start branches on 0 (training prefabs), 1 (GUI offsets, arrow hidden) and 2 (race track and
	/// countdown); restored from "GameMode" when saveActive is set.
	/// </summary>
	public int gameMode = 0;
	/// <summary>
	/// What it means depends on scenario: scenario 1 handles 0 to 5, scenarios 2 and 3 handle 1 to
	/// 3. Restored from "ChosenTrack".
	/// </summary>
	public int raceTrack = 0;
	/// <summary>
	/// 1, 2 or 3 selects the track family in Start, the room layout in SetRoomN, and the progress
	/// key in TrackCompleted.
	/// </summary>
	public int scenario = 0;
	
	// ARROW INSTRUCTIONS
	public GameObject arrow;
	
		// SOUND
		public Transform countdownSound;
	
	
	// TRAINING RACES
	
	
		// Track0
public GameObject track0;
		// Track1
		public GameObject track1;
		// Track2
		public GameObject track2;
		// Track3
		public GameObject track3;
		// Track4
		public GameObject track4;
		// Track5
		public GameObject track5;

		// Track6
		public GameObject track6;
		
		
		// WAREHOUSE RACES
		// Warehouse1
		public GameObject warehouseTrack1;
		// Warehouse2
		public GameObject warehouseTrack2;
		// Warehouse3
		public GameObject warehouseTrack3;
		
		// PLAYGROUND
		// Playground1
		public GameObject playgroundTrack1;
		// Playground2
		public GameObject playgroundTrack2;
		// Playground3
		public GameObject playgroundTrack3;
	
	// ROOMS SCENARIO 1 and scenario 2
	// Room1
	public GameObject room1;
	// Room2
	public GameObject room2;
	// Room3
	public GameObject room3;
	// Room4
	public GameObject room4;
	// Room5
	public GameObject room5;
	// Room6
	public GameObject room6;
	// Room7
	public GameObject room7;
	// Room89
	public GameObject room89;
	// Room11
	public GameObject room11;
	// Room12
	public GameObject room12;
	// Room13
	public GameObject room13;
	
	// START TIMER
	public GameObject startTimerT;
	/// <summary>
	/// Shows the countdown text that RaceBegin writes.
	/// </summary>
	public GUIText startTimer;
	
	// PUBLIC VARIABLES

	// TIMER
	public TimerJava timerScript;
		
	// TIMERGUI
	public GameObject timerGUI;
	
	// GAME STATUS
	public int gameStatus = 0;
	
	//ANALOG STICKS
	public AnalogSticks sticks;
	
	// SAVE ACTIVE
	public bool saveActive = false;
	
	// DESKTOP POSITIONING
		// TimerGUI
		public Transform timerGui;
		// ButtonsGUI
		public Transform buttonsGui;
	
	// PREFABS
	// CountdownTimer
	public GameObject countDownTimer;
		// Training
		public GameObject trainingPrefab;
		// TrainingSlides
		public GameObject trainingSlides;
		// RaceSlide
		public GameObject raceSlide;
		
	// ELICOTTERO SCRIPT
	public Elicottero2 heliScript;
	
	// GAME WAREHOUSE
	public int gameStatusWarehouse = 0;
	// GAME PLAYGROUND
	public int gameStatusPlayground = 0;
	
	// START SOUND
	public Transform startSound;
	
	// WIFI BOOL
	public bool wifi = false;
	
	/// <summary>
	/// Instantiated by LiteSetup when the "LiteActive" pref is above zero.
	/// </summary>
	public GameObject liteWall;
	
	public void Start(){
		if(!Application.isEditor){
			// A return of 0 from check_wifi counts as reachable; in the editor wifi is always
			// true.
			if(appstore.check_wifi() == 0) wifi = true;
		
		}else{
			wifi = true;
		}
		// Stored as 1 or 0 so the state can be read back from PlayerPrefs.
		PlayerPrefs.SetInt("Reachability", wifi ? 1 : 0);
		
		// Room is reset to 1 on every load and is not read from saves.
		room = 1;
		if(saveActive){
			// Only the status for the saved scenario is loaded; for example Scenario 2 loads
			// gameStatusWarehouse while gameStatus stays 0. Missing keys read as 0.
			scenario = PlayerPrefs.GetInt("Scenario");
			if(scenario == 1) gameStatus = PlayerPrefs.GetInt("GameStatus");
			if(scenario == 2)	gameStatusWarehouse = PlayerPrefs.GetInt("GameStatusWarehouse");
			if(scenario == 3) gameStatusPlayground = PlayerPrefs.GetInt("GameStatusPlayground");
			raceTrack = PlayerPrefs.GetInt("ChosenTrack");
			gameMode = PlayerPrefs.GetInt("GameMode");
			
		}
		
		if(PlayerPrefs.GetInt("LiteActive") > 0){
			LiteSetup();
		}
		
		// In race mode the battery effect is zeroed here and set to 1 by RaceBegin at GO, so the
		// heli does not drain during the countdown.
		if(gameMode == 2){
			countDownTimer.active = true;
			
			timerGUI.active = true;
			heliScript.batteryEffector = 0;
			// SET WHICH RACING TRACK IS TO BE INSTANTIATED
			if(scenario == 1){
				// Track 0 starts no countdown here; raceSlide is activated instead.
				if(raceTrack == 0){
					Track0();
					raceSlide.SetActiveRecursively(true);
				}
				
				if(raceTrack == 1){
					Track1();
					StartCoroutine(RaceBegin());
				}
		
				if(raceTrack == 2){
					Track2();
					StartCoroutine(RaceBegin());
				}
					
				if(raceTrack == 3){
					Track3();
					StartCoroutine(RaceBegin());
				}
				
				if(raceTrack == 4){
					Track4();
					StartCoroutine(RaceBegin());
				}
				
				if(raceTrack == 5){
					Track5();
					StartCoroutine(RaceBegin());
				}
			}
			
			
			// SCENARIO 2
			if(scenario == 2){
				// Scenarios 2 and 3 have no case for track 0, so raceTrack 0 there instantiates
				// nothing.
				if(raceTrack == 1){
					WarehouseTrack1();
					StartCoroutine(RaceBegin());
				}
				
				if(raceTrack == 2){
					WarehouseTrack2();
					StartCoroutine(RaceBegin());
				}
				
				if(raceTrack == 3){
					WarehouseTrack3();
					StartCoroutine(RaceBegin());
				}
				
			}
			
			
			// SCENARIO 3
			if(scenario == 3){
				
				if(raceTrack == 1){
					PlaygroundTrack1();
					StartCoroutine(RaceBegin());
				}
				
				if(raceTrack == 2){
					PlaygroundTrack2();
					StartCoroutine(RaceBegin());
				}
				
				if(raceTrack == 3){
					PlaygroundTrack3();
					StartCoroutine(RaceBegin());
				}
			}
			
			
		}
		
		if(gameMode == 1){
			// Pushes the timer GUI to z 50 and sets the buttons to the same y offset used in mode
			// 0.
			var timerPosition = timerGui.localPosition;
			timerPosition.z = 50;
			timerGui.localPosition = timerPosition;
			
			var buttonsPosition = buttonsGui.localPosition;
			buttonsPosition.y = -0.05351051f;
			buttonsGui.localPosition = buttonsPosition;
			
			arrow.SetActiveRecursively(false);
			
			
		}
		if(gameMode == 0){
			var buttonsPosition = buttonsGui.localPosition;
			buttonsPosition.y = -0.05351051f;
			buttonsGui.localPosition = buttonsPosition;
			
			// Training mode shows no countdown or race timer; it only spawns these two prefabs.
			Instantiate(trainingPrefab);
			Instantiate(trainingSlides);
			
			var timerPosition = timerGui.localPosition;
			timerPosition.z = 50;
			timerGui.localPosition = timerPosition;
		}
		
	
		// Turns off the OnGUI layout pass for this behaviour.
		useGUILayout = false;
		// Instantiate creates objects at once, so a start_position inside a track made just above
		// can be found here.
		spawnPos = GameObject.Find("start_position"); 
		elipad.position = spawnPos.transform.position;
		heli.position = spawnPos.transform.position;
		var heliPosition = heli.position;
		// Lifts the heli 0.1 above the spawn: a spawn y of 2.0 puts the heli at 2.1 while the pad
		// stays at 2.0.
		heliPosition.y = heli.position.y + 0.1f;
		heli.position = heliPosition;
		originalRotation = heli.rotation;
		// Runs alongside the rest of Start; damping changes five seconds later.
		StartCoroutine(DelayedFollowDamping());
		
		
		if(sceneMode == 2) StartCoroutine(RaceBegin());
		
	}
	
	
	
	/// <summary>
	/// Timeline from the call: t=0 sticks paused, t=1 "3", t=2 "2", t=3 "1", t=4 "GO!" and heli
	/// released, t=4.8 text hidden, timer started, sticks freed.
	/// </summary>
	public IEnumerator RaceBegin () {
		
			sticks.pauseActive = 1;
			yield return new WaitForSeconds(1);
			startTimerT.active = true;
			startTimer.text = "3";
			countdownSound.audio.Play();
			yield return new WaitForSeconds(1);
			startTimer.text = "2";
			countdownSound.audio.Play();
			yield return new WaitForSeconds(1);
			startTimer.text = "1";
			countdownSound.audio.Play();
			yield return new WaitForSeconds(1);
			// At GO the countdown sound plays again together with the start sound.
			countdownSound.audio.Play();
			startSound.audio.Play();
			startTimer.text = "GO!";
			// raceStarted and batteryEffector 1 are set at GO, 0.8 s before the sticks are
			// unpaused.
			heliScript.raceStarted = true;
			heliScript.batteryEffector = 1;
			yield return new WaitForSeconds(0.8f);
			startTimerT.active = false;
			// The timer starts before pauseActive is cleared, in the same frame.
			TimerStart();
			sticks.pauseActive = 0;
			
	}
	
	public void TimerStart () {
		// The timer GUI is made visible before the timer is started.
		timerGUI.gameObject.active = true;
		timerScript.StartTimer();
	}
	
	public IEnumerator DelayedFollowDamping () {
		// For the first five seconds the follow script keeps whatever damping it already had.
		yield return new WaitForSeconds(5);
		followScript.damping = 3;
		
	}
	
	
	/// <summary>
	/// Puts the heli back at spawnPos with the same 0.1 lift as Start. SendMessage by default needs
	/// some component on the heli object to receive "Restart".
	/// </summary>
	public void Restart () {
		heli.position = spawnPos.transform.position;
		var heliPosition = heli.position;
		heliPosition.y = heli.position.y + 0.1f;
		heli.position = heliPosition;
		heli.gameObject.SendMessage("Restart");
		// Rotation is restored after the message, so a rotation set by a receiver is overwritten.
		heli.rotation = originalRotation;
	} 

	public void CheckRoom () {
		// Room values 1 to 13 each call one SetRoomN; any other value changes nothing.
		if(room == 1) SetRoom1();
		if(room == 2) SetRoom2();
		if(room == 3) SetRoom3();
		if(room == 4) SetRoom4();
		if(room == 5) SetRoom5();
		if(room == 6) SetRoom6();
		if(room == 7) SetRoom7();
		if(room == 8) SetRoom8();
		if(room == 9) SetRoom9();
		if(room == 10) SetRoom10();
		if(room == 11) SetRoom11();
		if(room == 12) SetRoom12();
		if(room == 13) SetRoom13();
		
	}
	// ALL ROOMS
	public void SetRoom1 () {
		// WAREHOUSE
		if(scenario == 2){
			// SetRoom1 has no scenario 1 branch. In scenario 2 it hides rooms 89, 3, 4, 5, 6 and
			// 11 and shows room1; in scenario 3 it shows room1 and hides 2, 3 and 4.
			room89.SetActiveRecursively(false);
			room3.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
			room5.SetActiveRecursively(false);
			room6.SetActiveRecursively(false);
			room11.SetActiveRecursively(false);
			
			room1.SetActiveRecursively(true);
		}
		
		// PLAYGROUND
		if(scenario == 3){
			room3.SetActiveRecursively(false);
			 
			room1.SetActiveRecursively(true);
			room2.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
		}
	}
	
	public void SetRoom2 () {
		// ALL
		if(scenario == 1){	
		// Scenario 1 shows room1 and hides 89 and 3 to 6; scenario 2 hides every listed room,
		// room1 too; scenario 3 shows room2 only.
		room89.SetActiveRecursively(false);
		room3.SetActiveRecursively(false);
		room4.SetActiveRecursively(false);
		room5.SetActiveRecursively(false);
		room6.SetActiveRecursively(false);
		
		room1.SetActiveRecursively(true);
		}
		
		// WAREHOUSE
		if(scenario == 2){
		room89.SetActiveRecursively(false);
		room3.SetActiveRecursively(false);
		room4.SetActiveRecursively(false);
		room5.SetActiveRecursively(false);
		room6.SetActiveRecursively(false);
		room11.SetActiveRecursively(false);
		
		room1.SetActiveRecursively(false);
		}
		
		// PLAYGROUND
		if(scenario == 3){
			room3.SetActiveRecursively(false);
			 
			room1.SetActiveRecursively(false);
			room2.SetActiveRecursively(true);
			room4.SetActiveRecursively(false);
		}
	
	}
	
	public void SetRoom3 () {
		// SCENARIO 1
		if(scenario == 1){
		// Scenario 1 touches only room3 and room1, so any other room shown before stays active.
		room3.SetActiveRecursively(true);
		
		room1.SetActiveRecursively(false);
		}
		
		// WAREHOUSE
		if(scenario == 2){
			room89.SetActiveRecursively(false);
			room3.SetActiveRecursively(true);
			room4.SetActiveRecursively(false);
			room5.SetActiveRecursively(false);
			room6.SetActiveRecursively(false);
			room11.SetActiveRecursively(false);
			
			room1.SetActiveRecursively(false);
		}
		
		
		// PLAYGROUND
		if(scenario == 3){
			room3.SetActiveRecursively(true);
			 
			room1.SetActiveRecursively(false);
			room2.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
		}
		
	}
	
	public void SetRoom4 () {
		// SCENARIO 1
		if(scenario ==1){
		// As in SetRoom3: scenario 1 only shows room4 and hides room1.
		room4.SetActiveRecursively(true);
		
		room1.SetActiveRecursively(false);
		}
		
		
		// WAREHOUSE
		if(scenario == 2){
			room89.SetActiveRecursively(false);
			room3.SetActiveRecursively(false);
			room4.SetActiveRecursively(true);
			room5.SetActiveRecursively(false);
			room6.SetActiveRecursively(false);
			room11.SetActiveRecursively(false);
			
			room1.SetActiveRecursively(false);
		}
		
		// PLAYGROUND
		if(scenario == 3){
			room3.SetActiveRecursively(false);
			 
			room1.SetActiveRecursively(false);
			room2.SetActiveRecursively(false);
			room4.SetActiveRecursively(true);
		}
		
	}
	
	public void SetRoom5 () {
		if(scenario == 1){
		// Scenario 1 shows room5 and hides room1 and nothing else; scenario 3 has no branch.
		room5.SetActiveRecursively(true);
		
		room1.SetActiveRecursively(false);
		}
		
		
		// WAREHOUSE
		if(scenario == 2){
			room89.SetActiveRecursively(false);
			room3.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
			room5.SetActiveRecursively(true);
			room6.SetActiveRecursively(false);
			room11.SetActiveRecursively(false);
			
			room1.SetActiveRecursively(false);
		}
	}
	
	public void SetRoom6 () {
		if(scenario == 1){
		// Same pattern as SetRoom5 for room6.
		room6.SetActiveRecursively(true);
		
		room1.SetActiveRecursively(false);
		}
		
		
		// WAREHOUSE
		if(scenario == 2){
			room89.SetActiveRecursively(false);
			room3.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
			room5.SetActiveRecursively(false);
			room6.SetActiveRecursively(true);
			room11.SetActiveRecursively(false);
			
			room1.SetActiveRecursively(false);
		}
	}
	public void SetRoom7 () {
		if(scenario == 1){
			// Scenario 1 shows room89 and hides room1 and room12; the scenario 2 branch hides
			// every listed room.
			room1.SetActiveRecursively(false);
			room89.SetActiveRecursively(true);
			room12.SetActiveRecursively(false);
		}
		
		
		// WAREHOUSE
		if(scenario == 2){
			room89.SetActiveRecursively(false);
			room3.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
			room5.SetActiveRecursively(false);
			room6.SetActiveRecursively(false);
			room11.SetActiveRecursively(false);
			
			room1.SetActiveRecursively(false);
		}
	}
		
	public void SetRoom8 () {
		// WAREHOUSE
		if(scenario == 2){
			// SetRoom8 and SetRoom10 act only in scenario 2, and there they hide all listed rooms,
			// room1 included.
			room89.SetActiveRecursively(false);
			room3.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
			room5.SetActiveRecursively(false);
			room6.SetActiveRecursively(false);
			room11.SetActiveRecursively(false);
			
			room1.SetActiveRecursively(false);
		}
	}
	
	public void SetRoom9 () {
		// WAREHOUSE
		if(scenario == 2){
			// In scenario 2 room9 maps to the room89 object.
			room89.SetActiveRecursively(true);
			room3.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
			room5.SetActiveRecursively(false);
			room6.SetActiveRecursively(false);
			room11.SetActiveRecursively(false);
			
			room1.SetActiveRecursively(false);
		}
	}
	
	
	public void SetRoom10 () {
		// WAREHOUSE
		if(scenario == 2){
			room89.SetActiveRecursively(false);
			room3.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
			room5.SetActiveRecursively(false);
			room6.SetActiveRecursively(false);
			room11.SetActiveRecursively(false);
			
			room1.SetActiveRecursively(false);
		}
	}
	public void SetRoom11 () {
		// WAREHOUSE
		if(scenario == 2){
			room89.SetActiveRecursively(false);
			room3.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
			room5.SetActiveRecursively(false);
			room6.SetActiveRecursively(false);
			// In scenario 2, room11 shown and all the others hidden.
			room11.SetActiveRecursively(true);
			
			room1.SetActiveRecursively(false);
		}
	}
	public void SetRoom12 () {
		// In scenario 1 room12 is shown and no room is hidden.
		if(scenario == 1) room12.SetActiveRecursively(true);
		
		
		// WAREHOUSE
		if(scenario == 2){
			room89.SetActiveRecursively(false);
			room3.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
			room5.SetActiveRecursively(false);
			room6.SetActiveRecursively(false);
			room11.SetActiveRecursively(false);
			
			room1.SetActiveRecursively(false);
		}
	}
	
	public void SetRoom13 () {
		// In scenario 1 room13 only hides room89.
		if(scenario == 1)	room89.SetActiveRecursively(false);
		
		// WAREHOUSE
		if(scenario == 2){
			room89.SetActiveRecursively(false);
			room3.SetActiveRecursively(false);
			room4.SetActiveRecursively(false);
			room5.SetActiveRecursively(false);
			room6.SetActiveRecursively(false);
			room11.SetActiveRecursively(false);
			
			room1.SetActiveRecursively(false);
		}
	}
	
	
	// INST ALL RACING TRACKS
	public void Track0(){
		// Each track method instantiates one copy of its prefab; calling it twice makes two
		// copies.
		Instantiate(track0);
	}
	
	
	public void Track1(){
		Instantiate(track1);
	}
	public void Track2(){
		Instantiate(track2);
	}
	public void Track3(){
		Instantiate(track3);
	}
	public void Track4(){
		Instantiate(track4);
	}
	public void Track5(){
		Instantiate(track5);
	}
	
	// WAREHOUSE TRACKS
	public void WarehouseTrack1(){
		Instantiate(warehouseTrack1);
	}
	public void WarehouseTrack2(){
		Instantiate(warehouseTrack2);
	}
	public void WarehouseTrack3(){
		Instantiate(warehouseTrack3);
	}
	
	// PLAYGROUND TRACKS
	public void PlaygroundTrack1(){
		Instantiate(playgroundTrack1);
	}
	public void PlaygroundTrack2(){
		Instantiate(playgroundTrack2);
	}
	public void PlaygroundTrack3(){
		Instantiate(playgroundTrack3);
	}
	
	public void TrackCompleted () {
		// SCENARIO 1
		if(scenario == 1 && wifi){
			// Progress only rises: track 0 gives 1, 1 gives 2, 2 gives 4, 3 gives 6, 4 gives 8, 5
			// gives 10. With gameStatus 4, finishing track 1 leaves 4.
			if(raceTrack == 0){
				if(gameStatus < 1){
					gameStatus = 1;
				}
			}

			if(raceTrack == 1){
				if(gameStatus < 2){
					gameStatus = 2;
				}
			}

			if(raceTrack == 2){
				if(gameStatus < 4){
					gameStatus = 4;
				}
			}

			if(raceTrack == 3){
				if(gameStatus < 6){
					gameStatus = 6;
				}
			}

			if(raceTrack == 4){
				if(gameStatus < 8){
					gameStatus = 8;
				}
			}

			if(raceTrack == 5){
				if(gameStatus < 10){
					gameStatus = 10;
				}
			}

			// Scenario 1 compares against the in-memory gameStatus and writes it even when it did
			// not change.
			PlayerPrefs.SetInt("GameStatus", gameStatus);
		}
		
		// WAREHOUSE - SCENARIO 2
		if(scenario == 2 && wifi){
			if(raceTrack == 1){
				// Scenarios 2 and 3 compare against the stored pref instead: a stored 3 with track
				// 1 finished fails 3 < 2 and writes nothing. Track 3 has no case.
				if(PlayerPrefs.GetInt("GameStatusWarehouse") < 2){
					gameStatusWarehouse = 2;
					PlayerPrefs.SetInt("GameStatusWarehouse", gameStatusWarehouse);
				}
			}
			
			if(raceTrack == 2){
				if(PlayerPrefs.GetInt("GameStatusWarehouse") < 3){
					gameStatusWarehouse = 3;
					PlayerPrefs.SetInt("GameStatusWarehouse", gameStatusWarehouse);
				}
			}
			
		}
		
		// PLAYGROUND - SCENARIO 3
		if(scenario == 3 && wifi){
			if(raceTrack == 1){
				if(PlayerPrefs.GetInt("GameStatusPlayground") < 2){
					gameStatusPlayground = 2;
					PlayerPrefs.SetInt("GameStatusPlayground", gameStatusPlayground);
				}
			}
			
			if(raceTrack == 2){
				if(PlayerPrefs.GetInt("GameStatusPlayground") < 3){
					gameStatusPlayground = 3;
					PlayerPrefs.SetInt("GameStatusPlayground", gameStatusPlayground);
				}
			}
			
		}
	}
	
	public void ProHeli () {
		// Passes the call to both the fixed and the follow camera.
		fixedCam.ProHeli();
		followScript.ProHeli();
	}
	
	public void LiteSetup () {
		// Called from Start when "LiteActive" is above zero.
		Instantiate(liteWall);
	}
}
