/// <summary>
/// Works out and shows the best time for the race track just finished, each time this object is
/// enabled. The PlayerPrefs "Scenario" value and sceneController.raceTrack together choose one
/// saved key. The stored record is kept if it beats timer.finishTime; otherwise the finish time
/// becomes the record and is saved. The chosen time is then written into this object's guiText as
/// minutes, seconds and tenths. timer.finishTime must already hold the run's time before the object
/// is enabled.
/// </summary>
[System.Serializable]
public class BestTimeDisplay : UnityEngine.MonoBehaviour {
	public SceneControllerHeli sceneController;
	/// <summary>
	/// Seconds shown on screen. It keeps its previous value, 0 after construction, when no scenario
	/// and track pair below matches.
	/// </summary>
	public float bestTime;
	public TimerJava timer;
	private int minutes;
	private int seconds;
	private int fraction;
	public BestTimeDisplay() {
		bestTime = 0.0f;
		minutes = 0;
		seconds = 0;
		fraction = 0;
	}
	public void Update() {
	}
	/// <summary>
	/// Runs on every enable, not once, so enabling the object again repeats the comparison and may
	/// save again.
	/// </summary>
	public void OnEnable() {
		// Scenario 1 covers tracks 0 to 6 with keys "track0Best" to "track6Best". Scenarios 2 and
		// 3 only handle tracks 1 to 3.
		if ((UnityEngine.PlayerPrefs.GetInt("Scenario") == 1)) {
			if ((sceneController.raceTrack == 0)) {
				// The stored value wins only if it is strictly lower than the finish time and
				// above 1. A missing key reads as 0, which fails the ">1" test, so the first
				// finish becomes the record. A tie rewrites the same value.
				if (((UnityEngine.PlayerPrefs.GetFloat("track0Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track0Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("track0Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track0Best", bestTime);
				}
			}
			if ((sceneController.raceTrack == 1)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track1Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track1Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("track1Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track1Best", bestTime);
				}
			}
			if ((sceneController.raceTrack == 2)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track2Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track2Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("track2Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track2Best", bestTime);
				}
			}
			if ((sceneController.raceTrack == 3)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track3Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track3Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("track3Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track3Best", bestTime);
				}
			}
			if ((sceneController.raceTrack == 4)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track4Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track4Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("track4Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track4Best", bestTime);
				}
			}
			if ((sceneController.raceTrack == 5)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track5Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track5Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("track5Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track5Best", bestTime);
				}
			}
			if ((sceneController.raceTrack == 6)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track6Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track6Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("track6Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track6Best", bestTime);
				}
			}
		} else if ((UnityEngine.PlayerPrefs.GetInt("Scenario") == 2)) {
			// Warehouse keys start at track 1, so track 0 here changes nothing and saves nothing.
			if ((sceneController.raceTrack == 1)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack1Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack1Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack1Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("WarehouseTrack1Best", bestTime);
				}
			}
			if ((sceneController.raceTrack == 2)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack2Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack2Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack2Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("WarehouseTrack2Best", bestTime);
				}
			}
			if ((sceneController.raceTrack == 3)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack3Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack3Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack3Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("WarehouseTrack3Best", bestTime);
				}
			}
		} else if ((UnityEngine.PlayerPrefs.GetInt("Scenario") == 3)) {
			// Playground keys also start at track 1, with the same comparison rule as above.
			if ((sceneController.raceTrack == 1)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack1Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack1Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack1Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("PlaygroundTrack1Best", bestTime);
				}
			}
			if ((sceneController.raceTrack == 2)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack2Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack2Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack2Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("PlaygroundTrack2Best", bestTime);
				}
			}
			if ((sceneController.raceTrack == 3)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack3Best") < timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack3Best") > 1))) {
					bestTime = UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack3Best");
				} else {
					bestTime = timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("PlaygroundTrack3Best", bestTime);
				}
			}
		}
		// Example: bestTime 83.47 gives minutes 1 and seconds 23. Then 834.7 % 10 = 4.7, which
		// truncates to fraction 4.
		minutes = (int)(bestTime / 60);
		seconds = (int)(bestTime % 60);
		// Only the tenths digit is kept, from 0 to 9, yet it is printed with two digits, so 83.47
		// shows as "01 : 23 : 04".
		fraction = (int)(bestTime * 10 % 10);
		guiText.text = System.String.Format("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
	}
	public void Main() {
	}
}
