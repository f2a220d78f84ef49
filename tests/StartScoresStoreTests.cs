/*
 * Holds three test classes for starting the game, the high-score boards and the store.
 * StartGameTests builds the menu and checks which level each mode button loads and which loading
 * picture appears; its Press, which sends OnMouseUp and then lets time pass, is reused by the
 * other classes. HighScoreTests files local times through SubmitLocalScore and runs the score
 * boards against a ScoreServer on a free loopback port. StoreTests moves between the menu and a
 * store scene built by hand, checking that purchases unlock only when the store answers paid and
 * that the menu then offers the new scenario.
 */
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;
using static MainMenu;

public class StartGameTests : GameTest {
	/// <summary>
	/// Starts inactive so a test can check that the button switched it on.
	/// </summary>
	static GameObject Hidden() { var g = new GameObject("LoadingGui"); g.active = false; return g; }
	internal static void Press(Component c, float wait = 1) { c.SendMessage("OnMouseUp"); Host.Run(wait); }

	static SimulationModeButton Free(MainMenu m) {
		var free = Button<SimulationModeButton>("FreeButton", null, .7f, .8f);
		free.clickSound = Sound("Click");
		free.tvScreen = m.tv;
		free.loadingGui = Hidden();
		free.sceneController = m.sceneController;
		return free;
	}

	// A loading screen of the next level: the picture its LoadingScreenController shows.
	static string Loading() {
		var l = Make<GUITexture>("LoadingScreen").gameObject.AddComponent<LoadingScreenController>();
		l.liteScreen = new Texture2D(1, 1) { name = "lite" };
		l.liteScreen2 = new Texture2D(1, 1) { name = "lite2" };
		l.storeScreen1 = new Texture2D(1, 1) { name = "store1" };
		l.storeScreen2 = new Texture2D(1, 1) { name = "store2" };
		l.regularScreen = new Texture2D(1, 1) { name = "regular" };
		l.adScreen2 = new Texture2D(1, 1) { name = "ad2" };
		l.adScreen3 = new Texture2D(1, 1) { name = "ad3" };
		// One frame lets the controller pick its picture; each call builds a new controller.
		Host.Frame();
		return l.guiTexture.texture.name;
	}

	[Fact]
	public void RaceStartIsRefusedOnALockedTrackThenLoadsTheRace() {
		MainMenu m = Build();
		m.tv.loadingScreen = new Texture2D(1, 1);
		var race = Button<StartRaceButton>("StartRaceButton", null, .7f, .8f);
		race.trackController = m.trackMenu;
		race.tvScreen = m.tv;
		race.clickSound = Sound("Click");
		race.loadingGui = Hidden();
		var fake = Make<RaceStartFake>("RaceStartFake");
		fake.realButton = race;
		m.sceneController.previousTrackButton.GetComponent<BackTrackButton>().clickSound = Sound("Click");
		// Opens track selection and moves forward twice to the locked track 2.
		Host.Run(10);
		Tap(m.raceButton);
		Host.Run(8);
		Tap(m.nextButton);
		Host.Run(1);
		Tap(m.nextButton);
		Host.Run(1);
		Assert.True(m.trackMenu.locked);
		Press(fake);
		// On a locked track the start press writes no GameMode and loads nothing.
		Assert.False(PlayerPrefs.HasKey("GameMode"));
		Tap(m.sceneController.previousTrackButton);
		Host.Run(1);
		Assert.Equal("TRACK 1", m.trackMenu.trackDisplay.text);
		Press(fake, .5f);
		Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
		// The TV shows the loading picture at once, while the level loads only 0.3 s later with
		// the loading GUI active.
		Assert.Same(m.tv.loadingScreen, m.tv.renderer.material.mainTexture);
		Assert.Equal(-1, Application.loadedLevel);
		Host.Run(.3f);
		Assert.True(race.loadingGui.active);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ModeAndScenarioButtonsLoadTheirLevels() {
		MainMenu m = Build();
		var training = Button<TrainingModeButton>("TrainingButton", null, .7f, .8f);
		training.clickSound = Sound("Click");
		training.tvScreen = m.tv;
		training.loadingGui = Hidden();
		var tutorial = Make<TutorialFake>("TutorialFake");
		tutorial.trainingButton = training;
		Host.Frame();
		Press(tutorial);
		Assert.Equal(0, PlayerPrefs.GetInt("GameMode"));
		Assert.Equal(1, Application.loadedLevel);
		PlayerPrefs.SetInt("Scenario", 2);
		m = Build();
		SimulationModeButton free = Free(m);
		var freeFake = Make<Freefake>("Freefake");
		freeFake.realButton = free;
		Host.Frame();
		Press(freeFake);
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
		Assert.Equal(2, Application.loadedLevel);
		var house = Button<housebutton>("HouseButton", null, .2f, .5f);
		house.clickSound = Sound("Click");
		Press(house);
		Assert.Equal(1, Application.loadedLevel);
		var warehouse = Button<warehousebutton>("WarehouseButton", null, .2f, .5f);
		warehouse.clickSound = Sound("Click");
		Press(warehouse);
		Assert.Equal(2, Application.loadedLevel);
		Make<NeutralSceneScript>("NeutralScene");
		Host.Frame();
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void SimulationIsRefusedWithoutNetwork() {
		appstore.networkAvailable = false;
		MainMenu m = Build();
		SimulationModeButton free = Free(m);
		Host.Frame();
		Press(free, 2);
		Assert.False(PlayerPrefs.HasKey("GameMode"));
		Assert.False(free.loadingGui.active || m.tv.loading);
		Assert.Equal(-1, Application.loadedLevel);
		// Turning wifi on in the scene controller is enough for the same button to go ahead.
		m.sceneController.wifi = true;
		Press(free);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LoadingPictureOfTheRegularEditionRotatesOneTwoThreeOne() {
		Build();
		Host.Run(.2f);
		// Four calls, each with a new controller, give regular, store1, store2 and then regular
		// again, so the rotation carries from one controller to the next.
		Assert.Equal(new[] { "regular", "store1", "store2", "regular" }, new[] { Loading(), Loading(), Loading(), Loading() });
	}

	[Theory, InlineData(3.2f, "lite"), InlineData(2.2f, "lite2")]
	public void LiteEditionShowsTheLoadingPictureOfItsOs(float os, string picture) {
		appstore.osVersion = os;
		Build().sceneController.isLite = true;
		Host.Run(.2f);
		// In the lite edition, OS 3.2 shows "lite" and OS 2.2 shows "lite2".
		Assert.Equal(picture, Loading());
	}
}

public class HighScoreTests : GameTest {
	static string[] Shown() { return Host.labels.Select(l => l.text).ToArray(); }

	/// <summary>
	/// Starts filing a time in hundredths to board 0, types the name into the keyboard that opens,
	/// and gives it a frame to store. 6543 is later shown as "01 : 05 : 43", i.e. 65.43 s.
	/// </summary>
	static void File(SubmitLocalScore s, int time, string name) {
		s.StartCoroutine(s.AddLocalScore(0, time));
		Host.Type(name);
		Host.Frame();
	}

	// Level 4: the boards with their four buttons (1 Back, 2 Local, 3 Global, 0 Menu) as children.
	static SubmitLocalScore Scene(int port) {
		var s = Make<SubmitLocalScore>("ScoreBoard");
		s.boards = new[] { new scoreBoard { name = "TRACK 1", boardId = 1, times = true }, new scoreBoard { name = "TRACK 2", boardId = 2, times = true } };
		var c = s.gameObject.AddComponent<ScoreBoardController>();
		c.serverUrl = "http://127.0.0.1:" + port;
		c.submitLocal = s;
		var g = s.gameObject.AddComponent<ScoreBoardGui>();
		g.submitLocal = s;
		g.score = c;
		string[] handlers = { "Menu", "Back", "Local", "Global" };
		for (int i = 0; i < 4; i++) {
			var b = Button<ScoreBoardButton>(handlers[i], s.transform, .2f * i, .85f);
			b.button = i;
			// Each button calls the handler named after it, e.g. "BackButton_Pressed"; the index
			// sets which one it is.
			b.handler = handlers[i] + "Button_Pressed";
			b.click = Sound("Click");
		}
		return s;
	}

	[Fact]
	public void BoardsShowTheLocalTimesAndTheServersListThenGoBack() {
		// Binding port 0 gets a free port from the system, which is then released for the
		// ScoreServer.
		var free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		HttpListener server = ScoreServer.Start(port);
		try {
			MainMenu m = Build();
			var high = Button<HighScoresButton>("HighScoresButton", null, .7f, .8f);
			high.clickSound = Sound("Click");
			high.tvScreen = m.tv;
			high.loadingGui = new GameObject("LoadingGui");
			Make<HighScoreFake>("HighScoreFake").realButton = high;
			Host.Frame();
			GameObject.Find("HighScoreFake").SendMessage("OnMouseUp");
			Host.Run(1);
			Assert.Equal(4, Application.loadedLevel);
			SubmitLocalScore s = Scene(port);
			File(s, 6543, "Ann");
			File(s, 4210, "Bob");
			Assert.Contains("Select Scoreboard", Shown());
			Assert.False(GameObject.Find("Global").guiTexture.enabled);
			// This tap selects TRACK 1; TRACK 2 lies 40 pixels lower and is tapped the same way
			// later.
			Host.Tap(230, 320 - 115);
			Host.Frame();
			// The local board lists times in ascending order, so Bob's 4210 comes before Ann's
			// 6543, and the empty third row shows dashes.
			Assert.Equal(new[] { "TRACK 1 - Local", "1. ", "Bob", "00 : 42 : 10", "2. ", "Ann", "01 : 05 : 43", "3. ", "---", "-----" }, Shown().Take(10));
			StartGameTests.Press(GameObject.Find("Global").transform, .5f);
			Host.Tap(235, 100);
			// The upload runs against the server on another thread, so the loop sleeps between
			// frames until uploadingScores clears.
			while (s.GetComponent<ScoreBoardController>().uploadingScores) {
				Host.Frame();
				Thread.Sleep(10);
			}
			Host.Run(6);
			// Once the upload ends, no global list is on screen; it appears only after Back and a
			// fresh press on Global.
			Assert.DoesNotContain("Please Wait, Downloading Scores", Shown());
			Assert.DoesNotContain("TRACK 1 - Global", Shown());
			StartGameTests.Press(GameObject.Find("Back").transform, .5f);
			Host.Tap(230, 320 - 115);
			StartGameTests.Press(GameObject.Find("Global").transform, 5.5f);
			var clock = Stopwatch.StartNew();
			string[] global = { "TRACK 1 - Global", "1. ", "Bob", "00 : 42 : 10", "2. ", "Ann", "01 : 05 : 43" };
			// The download's answer arrives from the server asynchronously, so this polls for up
			// to 10 s before the final assertion.
			while (!Shown().SequenceEqual(global) && clock.ElapsedMilliseconds < 10000) {
				Host.Frame();
				Thread.Sleep(10);
			}
			Assert.Equal(global, Shown());
			StartGameTests.Press(GameObject.Find("Back").transform, .5f);
			Assert.Contains("Select Scoreboard", Shown());
			// Back is hidden on the board-selection screen.
			Assert.False(GameObject.Find("Back").guiTexture.enabled);
			Host.Tap(230, 320 - 155);
			StartGameTests.Press(GameObject.Find("Global").transform, .5f);
			Host.Tap(235, 100);
			Host.Run(6);
			Assert.DoesNotContain("TRACK 2 - Global", Shown());
			StartGameTests.Press(GameObject.Find("Menu").transform, .5f);
			Assert.Equal("MainMenu", Application.loadedLevelName);
		} finally {
			server.Stop();
		}
	}

	[Fact]
	public void LocalBoardKeepsTheTenLowestTimesAndAsksNoNameForAWorseOne() {
		var s = Make<SubmitLocalScore>("Scores");
		s.boards = new[] { new scoreBoard { boardId = 7, times = true } };
		int[] times = { 5001, 3002, 9003, 1004, 7005, 2006, 8007, 4008, 6009, 12345, 507 };
		foreach (int t in times) File(s, t, "P" + t);
		Host.keyboard = null;
		s.StartCoroutine(s.AddLocalScore(0, 9003));
		Assert.Null(Host.keyboard);
		s.GetLocalScores(0);
		Assert.Equal(times.OrderBy(t => t).Take(10).Select(t => "P" + t), s.localScore.Select(l => l.name));
		Assert.Equal("00 : 05 : 07", s.localScore[0].times);
		Assert.Equal("01 : 30 : 03", s.localScore[9].times);
	}
}

public class StoreTests : GameTest {
	StoreSceneController store;
	dlcmanager manager;

	// The menu with its scenario and store buttons: the scenario shown after a tap on the scenario button, then a tap on Store.
	static string MenuScenario() {
		MainMenu m = Build();
		var scenario = Button<ScenarioSelectButton>("ScenarioButton", null, .7f, .6f);
		scenario.clickSound = Sound("Click");
		scenario.guiController = m.guiController;
		scenario.tvScreen = m.tv;
		scenario.sceneController = m.sceneController;
		var shop = Button<StoreButton>("StoreButton", null, .7f, .3f);
		shop.clickSound = Sound("Click");
		shop.guiController = m.guiController;
		shop.storeManager = m.storeManager;
		Host.Run(10);
		Tap(scenario.gameObject);
		Host.Run(1);
		string shown = m.sceneController.scenarioTextDisplay.text;
		Tap(shop.gameObject);
		Host.Run(1);
		return shown;
	}

	// The store scene: the products, their name, the arrows, Buy, the menu button and an RFGMenu under the manager.
	void Store() {
		manager = Make<dlcmanager>("StoreManager");
		// Entry 0 has no product id; the store opens on entry 1, Arrow2 moves forward and Arrow1
		// moves back.
		manager.unlockables = new[] {
			new Unlockable { name = "HOBO HELI" },
			new Unlockable { productId = "hoboheli.full", name = "FULL VERSION" },
			new Unlockable { productId = "hoboheli.warehouse", name = "WAREHOUSE" },
			new Unlockable { productId = "hoboheli.playground", name = "PLAYGROUND" },
		};
		store = Make<StoreSceneController>("StoreController");
		store.storeManager = manager;
		store.nameText = Make<GUIText>("NameText");
		for (int arrow = 1; arrow <= 2; arrow++) {
			var a = Button<StoreArrows>("Arrow" + arrow, null, .1f * arrow, .1f);
			a.arrow = arrow;
			a.sceneController = store;
			a.click = Sound("Click");
		}
		var buy = Button<StoreBuyButton>("Buy", null, .5f, .1f);
		buy.sceneController = store;
		buy.click = Sound("Click");
		var back = Button<StoreMenuButton>("StoreMenu", null, .8f, .1f);
		back.click = Sound("Click");
		back.loading = new GameObject("Loading");
		Make<RFGMenu>("RFGMenu", manager.transform);
		Host.Frame();
	}

	static void Press(string name) { StartGameTests.Press(GameObject.Find(name).transform, .5f); }

	[Fact]
	public void StoreBuysNothingUnpaidAndUnlocksTheWarehouseWhenPaid() {
		// Unpaid, the scenario tap stays on HOUSE and the store button loads level 6.
		Assert.Equal("HOUSE", MenuScenario());
		Assert.Equal(6, Application.loadedLevel);
		Store();
		Assert.Equal("FULL VERSION", store.nameText.text);
		Press("Arrow2");
		Press("Arrow2");
		Assert.Equal("PLAYGROUND", store.nameText.text);
		Press("Arrow1");
		Assert.Equal("WAREHOUSE", store.nameText.text);
		Press("Buy");
		Press("RFGMenu");
		// Without a paid answer, neither Buy nor RFGMenu unlocks anything.
		Assert.False(manager.unlockables[1].unlocked || manager.unlockables[2].unlocked);
		Press("StoreMenu");
		Assert.Equal(5, Application.loadedLevel);
		appstore.AnswerPaidForTest();
		Store();
		Press("Arrow2");
		// Paid: Arrow2 goes from FULL VERSION to WAREHOUSE and Buy unlocks it; the next Buy on
		// PLAYGROUND plus RFGMenu leaves FULL VERSION and PLAYGROUND unlocked.
		Press("Buy");
		Assert.True(manager.unlockables[2].unlocked);
		Press("Arrow2");
		Press("Buy");
		Press("RFGMenu");
		Assert.True(manager.unlockables[1].unlocked && manager.unlockables[3].unlocked);
		Press("StoreMenu");
		// Back in the menu, the scenario tap now reaches WAREHOUSE.
		Assert.Equal("WAREHOUSE", MenuScenario());
		Assert.Equal(5, Application.loadedLevel); // all bought: StoreButton stays in the menu
	}
}
