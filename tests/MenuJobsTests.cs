/*
 * Exercises the main menu's buttons end to end through the menu scene that Build creates. The
 * constructor makes each button under its screen, fills its public fields with Wire, and then
 * hides the secondary screens, so every test starts on the main screen. Tests tap or press
 * buttons, let simulated time pass with Host.Run, and then check PlayerPrefs keys, the name of the
 * TV's texture, display texts and which screens are active. The nine shared textures are named
 * after their index, so a texture's name or reference shows which numbered colour or state a
 * component chose. Paint and Walk repeat inputs and gather the results into one string for a
 * single assertion.
 */
using UnityEngine;
using Xunit;
using static MainMenu;

public class MenuJobsTests : GameTest {
	MainMenu m;
	MenuGUiController gui;
	Material paint = new Material();
	/// <summary>
	/// Filled in the constructor before any Wire call, because Wire hands out these entries; tex[n]
	/// carries the name "n".
	/// </summary>
	Texture2D[] tex = new Texture2D[9];
	GameObject heliSelect, scenarioSelect, raceFake, raceBack, settings, settingsBack, musIcon, help, helpNext;
	MusicVolumeSlider slider;
	HelpSlidesController slides;

	/// <summary>
	/// Sets a component's public fields by name through reflection and returns the same component
	/// so calls can be chained. Known names get the matching shared object, and a Texture2D field
	/// whose name ends in a digit gets the texture of that index. Any other field keeps its own
	/// value.
	/// </summary>
	T Wire<T>(T b) where T : Component {
		foreach (var f in typeof(T).GetFields()) {
			// Every known name maps to one shared object, except heliCollider, which adds a new
			// BoxCollider to the component's own object on each call.
			object v = f.Name switch {
				"clickSound" or "click" => GameObject.Find("ClickSound").transform, "guiController" => gui, "sceneController" => m.sceneController,
				"tvScreen" => m.tv, "heliMat" => paint, "heliCollider" => b.gameObject.AddComponent<BoxCollider>(), "slidesController" => slides,
				"trackController" => m.trackMenu, "realButton" => m.raceButton.GetComponent<RaceModeButton>(), "onTexture" => tex[1], _ => null };
			// This runs after the switch, so it overrides it: a Texture2D field named color3, for
			// example, gets tex[3], and f.Name[^1] - '0' turns the last character into its digit
			// value.
			if (f.FieldType == typeof(Texture2D) && char.IsDigit(f.Name[^1])) v = tex[f.Name[^1] - '0'];
			// Null means the name matched nothing, so unmatched fields are left as the component
			// set them.
			if (v != null) f.SetValue(b, v);
		}
		return b;
	}

	public MenuJobsTests() {
		m = Build();
		gui = m.guiController;
		for (int i = 0; i < 9; i++) tex[i] = new Texture2D(1, 1) { name = "" + i };
		// Both models sit out of view at y -99 and are registered as prefabs; the heli tests then
		// look for their "(Clone)" objects.
		m.sceneController.regHeli = Host.Prefab(Wire(Make<RegHeliColorSelector>("RegModel", null, 0, -99)).gameObject);
		m.sceneController.proHeli = Host.Prefab(Wire(Make<HeliColorSelector>("ProModel", null, 0, -99)).gameObject);
		Transform sec = gui.screen1Sec, top = gui.topBarMain, set = gui.settingsScreen;
		heliSelect = Wire(Button<HeliSelectButton>("HeliSelect", sec, 0.1f, 0.7f)).gameObject;
		scenarioSelect = Wire(Button<ScenarioSelectButton>("ScenarioSelect", sec, 0.1f, 0.55f)).gameObject;
		raceFake = Wire(Button<RaceFake>("RaceFake", gui.fakeButtonsMain.transform, 0.1f, 0.3f)).gameObject;
		raceBack = Wire(Button<RaceBackButton>("RaceBack", gui.trackSelectionMain, 0.05f, 0.85f)).gameObject;
		settings = Wire(Button<SettingsButton>("Settings", top, 0.8f, 0.85f)).gameObject;
		help = Wire(Button<HelpButton>("Help", top, 0.55f, 0.85f)).gameObject;
		settingsBack = Wire(Button<SettingsBackButton>("SettingsBack", set, 0, 0)).gameObject;
		MusIcon mus = Wire(Button<MusIcon>("MusIcon", set, 0.3f, 0));
		mus.music = Make<AudioSource>("Music").gameObject;
		musIcon = mus.gameObject;
		slider = Button<MusicVolumeSlider>("Slider", set, 0.51f, 0.2f);
		slider.volumeBar = Make<GUITexture>("Bar", set);
		// Slides is wired before helpNext, because Wire fills helpNext's slidesController field
		// from it.
		slides = Wire(Make<GUITexture>("HelpSlides", gui.helpScreen).gameObject.AddComponent<HelpSlidesController>());
		helpNext = Wire(Button<HelpContinueButton>("HelpNext", gui.helpScreen, 0.7f, 0.1f)).gameObject;
		// Only the main screen and the top bar stay active, so each test begins where a player
		// would; the menu's own transitions turn these screens back on.
		foreach (Transform t in new[] { sec, set, gui.helpScreen, gui.trackSelectionMain }) t.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Sends OnMouseUp straight to the button instead of touching its position, then lets 0.3 s of
	/// game time pass before the caller reads the results.
	/// </summary>
	static void Press(GameObject b) { b.SendMessage("OnMouseUp"); Host.Run(0.3f); }
	/// <summary>
	/// Tests identify what the TV shows by the name of this texture, such as "house screen".
	/// </summary>
	string Tv() { return m.tv.renderer.material.mainTexture.name; }

	void Paint(int taps) {
		for (; taps > 0; taps--) {
			// Before each tap the display helicopter is moved 3 units along the ray through screen
			// point (240, 120), so the tap at that point hits it; each loop advances the colour by
			// one.
			m.sceneController.displayHeli.transform.position = Camera.main.ScreenPointToRay(new Vector3(240, 120)).GetPoint(3);
			Host.Tap(240, 120);
		}
	}

	[Fact]
	public void HeliChoiceSwapsTheDisplayHelicopterTextPrefAndTv() {
		Host.Run(9);
		Tap(heliSelect);
		Host.Run(0.3f);
		// The first tap moves Heli from 1 to 2, which swaps the regular model for the pro model
		// and updates the text and the TV.
		Assert.Equal(2, PlayerPrefs.GetInt("Heli"));
		Assert.Equal("4CH - PRO", m.sceneController.heliTextDisplay.text.Trim());
		Assert.Equal("4CH helicopter screen", Tv());
		Assert.True(GameObject.Find("ProModel(Clone)"));
		Assert.False(GameObject.Find("RegModel(Clone)"));
		// Three seconds later the TV goes back to the general "RC heli screen" picture; a second
		// tap returns to Heli 1.
		Host.Run(3);
		Assert.Equal("RC heli screen", Tv());
		Tap(heliSelect);
		Host.Run(0.3f);
		Assert.Equal(1, PlayerPrefs.GetInt("Heli"));
		Assert.Equal("3CH - BEGINNER", m.sceneController.heliTextDisplay.text);
		Assert.Equal("3CH helicopter screen", Tv());
		Assert.True(GameObject.Find("RegModel(Clone)"));
	}

	[Fact]
	public void ScenarioChoiceUnpaidStaysHouse() {
		Host.Run(9);
		Tap(scenarioSelect);
		Host.Run(0.3f);
		// With no paid store answer nothing is bought, so the tap leaves Scenario at 1 and the
		// text at HOUSE.
		Assert.Equal("HOUSE", m.sceneController.scenarioTextDisplay.text);
		Assert.Equal(1, PlayerPrefs.GetInt("Scenario"));
		Assert.Equal("house screen", Tv());
	}

	[Theory]
	[InlineData(new[] { 2, 3 }, "WAREHOUSE2warehouse screen PLAYGROUND3playground screen HOUSE1house screen ")]
	[InlineData(new[] { 3 }, "PLAYGROUND3playground screen HOUSE1house screen ")]
	public void ScenarioChoiceCyclesThroughTheBoughtOnes(int[] bought, string expected) {
		// Without a paid answer, Buy unlocks nothing, as StoreTests shows.
		appstore.AnswerPaidForTest();
		foreach (int i in bought) m.storeManager.Buy(i);
		Host.Run(9);
		string s = "";
		for (int i = 0; i <= bought.Length; i++) {
			Press(scenarioSelect);
			s += m.sceneController.scenarioTextDisplay.text + PlayerPrefs.GetInt("Scenario") + Tv() + " ";
		}
		Assert.Equal(expected, s);
	}

	[Fact]
	public void PaintTapOnTheModelSavesTheColourTheGameHeliWearsIt() {
		Host.Run(9);
		Paint(1);
		// One tap moves RegHeliColor to 2 and puts tex[2] on the shared helicopter material.
		Assert.Equal(2, PlayerPrefs.GetInt("RegHeliColor"));
		Assert.Same(tex[2], paint.mainTexture);
		// Loading level 1 and building a game scene checks that the saved colour reaches the
		// in-game helicopter's material.
		Application.LoadLevel(1);
		Host.Frame();
		GameScene g = GameScene.Build(1);
		Host.Run(0.1f);
		Assert.Same(g.colors[2], g.heliColor.mainTexture);
	}

	[Fact]
	public void PaintCyclesFiveRegularAndEightProColours() {
		PlayerPrefs.SetInt("HeliColor", 7);
		Host.Run(9);
		// Regular colours run 1 to 5 and then wrap: four taps from 1 give 5, and the fifth tap
		// gives 1. Pro colours run to 8: HeliColor is seeded at 7, so one tap gives 8 and the next
		// gives 1.
		Paint(4);
		Assert.Equal(5, PlayerPrefs.GetInt("RegHeliColor"));
		Paint(1);
		Assert.Equal(1, PlayerPrefs.GetInt("RegHeliColor"));
		Tap(heliSelect);
		Host.Run(0.3f);
		Paint(1);
		Assert.Equal(8, PlayerPrefs.GetInt("HeliColor"));
		Assert.Same(tex[8], paint.mainTexture);
		Paint(1);
		Assert.Equal(1, PlayerPrefs.GetInt("HeliColor"));
		Application.LoadLevel(1);
		Host.Frame();
		GameScene g = GameScene.Build(1, heliType: 2);
		Host.Run(0.1f);
		Assert.Same(g.colors[1], g.heliColor.mainTexture);
	}

	[Fact]
	public void TrackChoiceShowsTracksBestTimeLockAndGoesBack() {
		// Best times appear as minutes : seconds : tenths, so 65.25 s is expected as "01 : 05 :
		// 02".
		PlayerPrefs.SetFloat("track1Best", 65.25f);
		Host.Run(9);
		Tap(raceFake);
		// RaceFake hides the main screen and opens track selection at PRACTICE; after 6.5 s the
		// transition is over and gui.wait is clear.
		Host.Run(6.5f);
		Assert.False(gui.screen1Main.gameObject.active);
		Assert.Equal("PRACTICE", m.trackMenu.trackDisplay.text);
		Assert.False(gui.wait);
		Tap(m.nextButton);
		Host.Run(0.3f);
		Assert.Equal("TRACK 1", m.trackMenu.trackDisplay.text);
		Assert.Equal("01 : 05 : 02", m.trackMenu.bestTimeDisplay.text);
		Assert.Equal("track 1 screen", Tv());
		Assert.Equal(1, PlayerPrefs.GetInt("ChosenTrack"));
		Tap(m.nextButton);
		Host.Run(0.3f);
		// With no progress saved, the track after TRACK 1 is locked and the TV shows the locked
		// picture.
		Assert.True(m.trackMenu.locked);
		Assert.Equal("locked screen", Tv());
		Tap(raceBack);
		// The TV changes as soon as Back is tapped, while the screens take until the 3.5 s run to
		// swap back.
		Assert.Equal("RC heli screen", Tv());
		Host.Run(3.5f);
		Assert.False(m.trackMenu.gameObject.active);
		Assert.True(gui.screen1Main.gameObject.active);
	}

	/// <summary>
	/// Sets the scenario and its progress key, reopens the track menu with TrackMenuIn, and presses
	/// the button steps times. Each step records the track number without "TRACK ", an x when it is
	/// locked, and the best time with tight colons, ending with a comma. For example, "4x
	/// 10:00:07," is track 4, locked, with a best time of 600.75 s.
	/// </summary>
	string Walk(int scenario, string gameStatus, int progress, GameObject button, int steps) {
		PlayerPrefs.SetInt("Scenario", scenario);
		PlayerPrefs.SetInt(gameStatus, progress);
		m.trackMenu.gameObject.active = false;
		gui.TrackMenuIn();
		string s = "";
		for (; steps > 0; steps--) {
			Press(button);
			s += m.trackMenu.trackDisplay.text.Replace("TRACK ", "") + (m.trackMenu.locked ? "x " : " ") + m.trackMenu.bestTimeDisplay.text.Replace(" : ", ":") + ",";
		}
		return s;
	}

	[Fact]
	public void TrackLocksBestTimesAndWrapByScenario() {
		PlayerPrefs.SetFloat("track0Best", 0.9f);
		PlayerPrefs.SetFloat("track4Best", 600.75f);
		PlayerPrefs.SetFloat("WarehouseTrack3Best", 59.5f);
		PlayerPrefs.SetFloat("PlaygroundTrack2Best", 3.25f);
		Host.Run(0.2f);
		GameObject back = m.sceneController.previousTrackButton;
		// In the house, progress 4 opens tracks 1 to 3 and locks 4 and 5, and PRACTICE shows
		// 00:00:00 even though track0Best is set. Progress 8 opens track 5, and Back from PRACTICE
		// wraps to it. The warehouse and playground have three tracks each, read their own
		// WarehouseTrackN and PlaygroundTrackN best times, and wrap in both directions.
		Assert.Equal("1 00:00:00,2 00:00:00,3 00:00:00,4x 10:00:07,5x 00:00:00,PRACTICE 00:00:00,", Walk(1, "GameStatus", 4, m.nextButton, 6));
		Assert.Equal("5 00:00:00,", Walk(1, "GameStatus", 8, back, 1));
		Assert.Equal("3x 00:59:05,2 00:00:00,1 00:00:00,", Walk(2, "GameStatusWarehouse", 2, back, 3));
		Assert.Equal("2 00:00:00,3 00:59:05,", Walk(2, "GameStatusWarehouse", 3, m.nextButton, 2));
		Assert.Equal("2x 00:03:02,3x 00:00:00,1 00:00:00,", Walk(3, "GameStatusPlayground", 0, m.nextButton, 3));
	}

	[Fact]
	public void TrackButtonColourByProgressAndLoadsTheRace() {
		GameObject splash = new GameObject("Loading") { active = false };
		TrackButton[] b = new TrackButton[3];
		for (int i = 0; i < 3; i++) {
			b[i] = Wire(Button<TrackButton>("TrackButton", null, 0.2f * i, 0));
			b[i].track = i + 1;
			b[i].green = tex[1];
			b[i].red = tex[0];
			b[i].loadingSplash = splash.transform;
		}
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("GameStatus"));
		Assert.Same(tex[1], b[0].guiTexture.texture);
		Assert.Same(tex[0], b[1].guiTexture.texture);
		Press(b[1].gameObject);
		Assert.Equal(-1, Application.loadedLevel);
		PlayerPrefs.SetInt("GameStatus", 10);
		TrackButton last = Wire(Button<TrackButton>("TrackButton5", null, 0.8f, 0));
		last.track = 5;
		last.green = tex[1];
		Host.Frame();
		Assert.Same(tex[1], last.guiTexture.texture);
		Press(b[0].gameObject);
		Assert.Equal(1, PlayerPrefs.GetInt("ChosenTrack"));
		Assert.Equal(2, PlayerPrefs.GetInt("GameMode"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SettingsComeInMusicTogglesVolumeSlidesAndBackGoesOut() {
		Host.Run(9);
		Tap(settings);
		Host.Run(0.5f);
		// Half a second in, the top bar is partway down; by 3.5 s the settings screen has come to
		// rest at (0.24, 0.42).
		Assert.InRange(gui.topBarMain.position.y, 0.01f, 0.29f);
		Host.Run(3);
		Assert.False(gui.screen1Main.gameObject.active);
		Assert.True(new Vector3(0.24f, 0.42f, 0) == gui.settingsScreen.position);
		AudioSource music = GameObject.Find("Music").audio;
		Tap(musIcon);
		Assert.True(music.isPlaying);
		Assert.Same(tex[1], musIcon.guiTexture.texture);
		Tap(musIcon);
		Assert.False(music.isPlaying);
		// A touch that starts on the slider and moves left to x 100 sets the volume to 0. Moving
		// it to x 300 and releasing leaves a volume of 0.5125 and a bar 68.3 pixels wide.
		Host.Touch(410, 218);
		Host.Frame();
		Host.Touch(100, 218, iPhoneTouchPhase.Moved);
		Host.Frame();
		Assert.Equal(0, AudioListener.volume);
		Host.Touch(300, 218, iPhoneTouchPhase.Moved);
		Host.Frame();
		Host.Touch(300, 218, iPhoneTouchPhase.Ended);
		Host.Frame();
		Assert.Equal(0.5125f, AudioListener.volume, 3);
		Assert.Equal(68.3f, slider.volumeBar.pixelInset.width, 1);
		Tap(settingsBack);
		Host.Run(5.5f);
		Assert.False(gui.settingsScreen.gameObject.active);
		Assert.Equal(0, gui.screen1Main.position.x);
		Assert.False(gui.wait);
	}

	[Fact]
	public void HelpComesInStepsThroughSlidesThenGoesOutAndResets() {
		Host.Run(9);
		Tap(help);
		Host.Run(1.2f);
		Assert.Equal(0, gui.helpScreen.position.y);
		HelpContinueButton next = helpNext.GetComponent<HelpContinueButton>();
		// Set after Wire so the button textures can be read by their names "4" and "5".
		next.continueReg = tex[4];
		next.backToMenuReg = tex[5];
		string s = "";
		for (int i = 0; i < 3; i++) {
			Tap(helpNext);
			Host.Run(0.2f);
			// Each round appends the slide index, the slide texture's name (empty when it has
			// none) and the button's texture name. The expected "224", "335", "114" means slides 2
			// and 3 with Continue, the Back-to-menu picture on slide 3, and then a reset to slide
			// 1.
			s += slides.slide + slides.guiTexture.texture?.name + helpNext.guiTexture.texture.name;
		}
		Assert.Equal("224335114", s);
		Host.Run(1.2f);
		Assert.False(gui.helpScreen.gameObject.active);
	}
}
