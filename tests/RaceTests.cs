/*
 * Drives race mode in the game scene that GameScene.Build(2) sets up. Pass places the helicopter
 * on one checkpoint position for a single frame, and Race waits out the start, passes the given
 * number of checkpoints in order and waits again. Tests check the start countdown, the checkpoint
 * order and time bonuses, the finish time, progress unlocking in PlayerPrefs, best times and the
 * submit button that depends on the network.
 */
using UnityEngine;
using Xunit;
using static MainMenu;

public class RaceTests : GameTest {
	// Flies the helicopter into checkpoint i of the track (at 0, 5, 10 i) for a frame.
	static void Pass(GameScene g, int i) {
		g.heli.transform.position = new Vector3(0, 5, 10 * i);
		Host.Frame();
	}

	/// <summary>
	/// The first 6 s cover the start: the start timer reads "1" at 3.5 s and the race timer runs by
	/// 6.5 s. The final 3 s let the end screens appear.
	/// </summary>
	static void Race(GameScene g, int checkpoints) {
		Host.Run(6);
		for (int i = 1; i <= checkpoints; i++) Pass(g, i);
		Host.Run(3);
	}

	// TimerJava's finishTime and intTime come from the game time.
	[Fact]
	public void RaceCountsDownThroughThirteenCheckpointsFinishesAndFilesTheHighScore() {
		// A seeded first place, so the test can see it move down to rank 2 once a new name is
		// filed.
		PlayerPrefs.SetString("1Name1", "Bob");
		PlayerPrefs.SetString("1Score1", "3000");
		GameScene g = GameScene.Build(2);
		Host.Run(3.5f);
		Assert.Equal("1", g.scene.startTimer.text);
		Host.Run(3);
		Assert.StartsWith("00 : 01 : ", g.timer.guiText.text);
		// The countdown starts at 30 s, so 27 to 28.5 s remain here; checkpoint 1 adds 10, giving
		// 37 to 38.5.
		Assert.InRange(g.timer.countDownTimer, 27, 28.5f);
		Pass(g, 1);
		Assert.True(GameObject.Find("CheckPointSound").audio.isPlaying);
		Assert.False(GameObject.Find("CheckPOint"));
		GameObject next = GameObject.Find("CheckPOint2");
		Assert.InRange(g.timer.countDownTimer, 37, 38.5f);
		Transform flag = next.GetComponent<CheckPointScript>().flag;
		float turned = flag.localEulerAngles.y;
		Host.Run(3);
		// The next checkpoint's flag turns 75 degrees over the 3 seconds.
		Assert.Equal(turned + 75, flag.localEulerAngles.y, 0.1f);
		Transform arrow = g.heli.arrow.transform;
		// A dot product above 0.999 means the arrow points within about 2.6 degrees of the next
		// checkpoint.
		Assert.True(Vector3.Dot(arrow.forward, (next.transform.position - arrow.position).normalized) > 0.999f);
		for (int i = 2; i <= 12; i++) Pass(g, i);
		Assert.True(GameObject.Find("CheckPOint13"));
		Assert.False(g.raceEndGui.active);
		Pass(g, 13);
		Assert.True(g.raceEndGui.active);
		Assert.False(g.heli.arrow.active);
		Assert.InRange(g.timer.finishTime, Time.time - 5, Time.time - 4.8f);
		// intTime is finishTime in hundredths, truncated: 5.237 s gives 523.
		Assert.Equal((int)(g.timer.finishTime * 100), g.timer.intTime);
		Assert.Equal(2, PlayerPrefs.GetInt("GameStatus"));
		Assert.Equal(g.timer.finishTime, PlayerPrefs.GetFloat("track1Best"));
		// The best time shows seconds and tenths: 5.27 s gives "00 : 05 : 02".
		Assert.Equal(string.Format("00 : {0:00} : {1:00}", (int)g.timer.finishTime, (int)(g.timer.finishTime * 10 % 10)), GameObject.Find("BestTime").guiText.text);
		Host.Run(2);
		Assert.Equal(0f, Time.timeScale);
		// Typing a name files the new score as rank 1 and pushes Bob to rank 2.
		Host.Type("Ann");
		Host.Frame();
		Assert.Equal("Ann", PlayerPrefs.GetString("1Name1"));
		Assert.Equal(g.timer.intTime.ToString(), PlayerPrefs.GetString("1Score1"));
		Assert.Equal("Bob", PlayerPrefs.GetString("1Name2"));
		GameObject submit = GameObject.Find("SubmitScoreButton");
		submit.SendMessage("OnMouseUp");
		Host.Run(0.3f);
		Assert.Equal(7, Application.loadedLevel);
	}

	// Waiting past the countdown (30 s, +10 s at checkpoint 1) ends the race.
	[Fact]
	public void CountdownRunningOutEndsInTimeOverAndEachCheckpointAddsTime() {
		GameScene g = GameScene.Build(2);
		Host.Run(6);
		Pass(g, 1);
		Host.Run(36);
		// The countdown starts only after the start sequence, so 42 s into the scene the 40 s
		// budget has not yet run out; by 45 s it has.
		Assert.False(g.gameOverGui.active);
		Host.Run(3);
		Assert.True(g.gameOverGui.active);
		Assert.Equal("TIME OVER !! ", g.gui.gameOverDisplay.text);
		Assert.Equal(0f, Time.timeScale);
	}

	// The practice track's OK starts the countdown; at GO the throttle lifts and the timer runs.
	[Fact]
	public void ShortTrackStartsAtItsOkAndCountsOnlyTheNextCheckpoint() {
		PlayerPrefs.SetInt("ControlMode", 2);
		GameScene g = GameScene.Build(2, track: 0);
		// ControlMode 2 and mass 10 let the drag lift the helicopter above 1.8.
		g.heli.mass = 10;
		OkButtonRace ok = Button<OkButtonRace>("RaceOk", g.scene.raceSlide.transform, 0.4f, 0.1f);
		ok.raceBeginGUI = g.scene.raceSlide.transform;
		ok.touchScript = g.camera.GetComponent<GUITouchController2>();
		ok.clickSound = Sound("RaceOkClick");
		g.scene.raceSlide.SetActiveRecursively(false);
		Host.Run(1);
		Assert.True(ok.gameObject.active);
		ok.SendMessage("OnMouseUp");
		Host.Run(0.3f);
		Assert.False(g.scene.raceSlide.active);
		Host.Run(3.5f);
		Assert.Equal("1", g.scene.startTimer.text);
		while (g.scene.startTimer.text != "GO!") Host.Frame();
		float go = Time.time;
		FlightTests.Drag(75, 15, 0, 45);
		Host.Run(2);
		Assert.True(g.heli.transform.position.y > 1.8f);
		Assert.StartsWith("00 : 0", g.timer.guiText.text);
		// On this track only the next checkpoint counts: passing 2 before 1 changes nothing, and
		// passing 1 again after it has been taken changes nothing either.
		Pass(g, 2);
		Assert.True(GameObject.Find("CheckPOint"));
		Assert.False(GameObject.Find("CheckPOint2"));
		Pass(g, 1);
		Pass(g, 3);
		Pass(g, 1);
		Assert.True(GameObject.Find("CheckPOint2"));
		Assert.False(GameObject.Find("CheckPOint3"));
		for (int i = 2; i <= 5; i++) Pass(g, i);
		Assert.False(g.raceEndGui.active);
		Pass(g, 6);
		Assert.True(g.raceEndGui.active);
		Assert.False(GameObject.Find("CheckPOint6"));
		// The range means the race timer started 0.7 to 0.9 s after "GO!" appeared.
		Assert.InRange(g.timer.finishTime, Time.time - go - 0.9f, Time.time - go - 0.7f);
		Assert.Equal(1, PlayerPrefs.GetInt("GameStatus"));
	}

	[Fact]
	public void TrackCompletedUnlocksByTrackNeverLowersAndNeedsWifi() {
		GameScene g = GameScene.Build(2);
		Host.Frame();
		int[] steps = { 1, 2, 4, 6, 8, 10 };
		for (int t = 0; t < 6; t++) {
			g.scene.gameStatus = 0;
			g.scene.raceTrack = t;
			g.scene.TrackCompleted();
			Assert.Equal(steps[t], PlayerPrefs.GetInt("GameStatus"));
		}
		g.scene.raceTrack = 1;
		g.scene.TrackCompleted();
		Assert.Equal(10, PlayerPrefs.GetInt("GameStatus"));
		g.scene.scenario = 2;
		g.scene.raceTrack = 2;
		g.scene.TrackCompleted();
		g.scene.raceTrack = 1;
		g.scene.TrackCompleted();
		Assert.Equal(3, PlayerPrefs.GetInt("GameStatusWarehouse"));
		g.scene.scenario = 3;
		g.scene.wifi = false;
		g.scene.TrackCompleted();
		Assert.Equal(0, PlayerPrefs.GetInt("GameStatusPlayground"));
	}

	[Fact]
	public void BestTimeIsKeptOnlyWhenBetter() {
		GameScene g = GameScene.Build(2, track: 2);
		Host.Frame();
		g.raceEndGui.SetActiveRecursively(true);
		GameObject best = GameObject.Find("BestTime");
		PlayerPrefs.SetFloat("track2Best", 20);
		foreach (var (finish, kept, shown) in new[] { (25f, 20f, "00 : 20 : 00"), (15.5f, 15.5f, "00 : 15 : 05"), (0.5f, 0.5f, "00 : 00 : 05"), (30f, 30f, "00 : 30 : 00") }) {
			g.timer.finishTime = finish;
			// Switching BestTime off and on makes it compare and display again for each new
			// finishTime.
			best.active = false;
			best.active = true;
			Assert.Equal(kept, PlayerPrefs.GetFloat("track2Best"));
			Assert.Equal(shown, best.guiText.text);
		}
	}

	// SceneControllerHeli.Start saves Reachability; SubmitScoreButton.OnEnable reads it.
	[Fact]
	public void SubmitScoreButtonStaysOnlyWithTheNetworkAndNothingUnlocksWithout() {
		GameScene g = GameScene.Build(2);
		Race(g, 13);
		Assert.True(GameObject.Find("SubmitScoreButton"));
		Host.Reset();
		appstore.networkAvailable = false;
		g = GameScene.Build(2);
		Race(g, 13);
		Assert.True(g.raceEndGui.active);
		Assert.False(GameObject.Find("SubmitScoreButton"));
		Assert.Equal(0, PlayerPrefs.GetInt("Reachability"));
		Assert.False(PlayerPrefs.HasKey("GameStatus"));
	}
}
