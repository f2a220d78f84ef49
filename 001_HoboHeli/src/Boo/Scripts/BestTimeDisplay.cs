[System.Serializable]
public class BestTimeDisplay : UnityEngine.MonoBehaviour {
	public SceneControllerHeli sceneController;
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
	public void OnEnable() {
		if ((UnityEngine.PlayerPrefs.GetInt("Scenario") == 1)) {
			if ((sceneController.raceTrack == 0)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track0Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track0Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("track0Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track0Best", (float)bestTime);
				}
			}
			if ((sceneController.raceTrack == 1)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track1Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track1Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("track1Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track1Best", (float)bestTime);
				}
			}
			if ((sceneController.raceTrack == 2)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track2Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track2Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("track2Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track2Best", (float)bestTime);
				}
			}
			if ((sceneController.raceTrack == 3)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track3Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track3Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("track3Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track3Best", (float)bestTime);
				}
			}
			if ((sceneController.raceTrack == 4)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track4Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track4Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("track4Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track4Best", (float)bestTime);
				}
			}
			if ((sceneController.raceTrack == 5)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track5Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track5Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("track5Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track5Best", (float)bestTime);
				}
			}
			if ((sceneController.raceTrack == 6)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("track6Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("track6Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("track6Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("track6Best", (float)bestTime);
				}
			}
		} else if ((UnityEngine.PlayerPrefs.GetInt("Scenario") == 2)) {
			if ((sceneController.raceTrack == 1)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack1Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack1Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack1Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("WarehouseTrack1Best", (float)bestTime);
				}
			}
			if ((sceneController.raceTrack == 2)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack2Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack2Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack2Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("WarehouseTrack2Best", (float)bestTime);
				}
			}
			if ((sceneController.raceTrack == 3)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack3Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack3Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("WarehouseTrack3Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("WarehouseTrack3Best", (float)bestTime);
				}
			}
		} else if ((UnityEngine.PlayerPrefs.GetInt("Scenario") == 3)) {
			if ((sceneController.raceTrack == 1)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack1Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack1Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack1Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("PlaygroundTrack1Best", (float)bestTime);
				}
			}
			if ((sceneController.raceTrack == 2)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack2Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack2Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack2Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("PlaygroundTrack2Best", (float)bestTime);
				}
			}
			if ((sceneController.raceTrack == 3)) {
				if (((UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack3Best") < (float)timer.finishTime) && (UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack3Best") > 1))) {
					bestTime = (float)UnityEngine.PlayerPrefs.GetFloat("PlaygroundTrack3Best");
				} else {
					bestTime = (float)timer.finishTime;
					UnityEngine.PlayerPrefs.SetFloat("PlaygroundTrack3Best", (float)bestTime);
				}
			}
		}
		minutes = (int)(bestTime / 60);
		seconds = (int)(bestTime % 60);
		fraction = (int)(bestTime * 10 % 10);
		guiText.text = System.String.Format("{0:00} : {1:00} : {2:00}", (int)minutes, (int)seconds, (int)fraction);
	}
	public void Main() {
	}
}
