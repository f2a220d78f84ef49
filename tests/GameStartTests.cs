using UnityEngine;
using Xunit;
using static MainMenu;

public class GameStartTests : GameTest {
	[Fact]
	public void RaceStartPutsTheHelicopterOnTheStartAndCountsDown() {
		GameScene g = GameScene.Build(2);
		Host.Frame();
		Assert.True(new Vector3(0, 1.1f, 0) == g.heli.transform.position);
		Assert.True(GameObject.Find("RegHeli(Clone)"));
		Assert.Equal(0, g.heli.batteryEffector);
		Host.Run(1.1f);
		Assert.Equal("3", g.scene.startTimer.text);
		Assert.Equal(10, g.heli.checkpointTime);
		Host.Run(3);
		Assert.Equal("GO!", g.scene.startTimer.text);
		Assert.Equal(1, g.heli.batteryEffector);
		Host.Run(1);
		Assert.True(g.timer.gameObject.active);
		Assert.False(GameObject.Find("CheckPOint2"));
	}

	[Fact]
	public void FreeFlightStartsTheProHeliWithTheSavedSettings() {
		PlayerPrefs.SetFloat("ProHeliPiro", 1.2f);
		PlayerPrefs.SetInt("AccelerometerMode", 1);
		PlayerPrefs.SetInt("ControlMode", 1);
		PlayerPrefs.SetInt("LiteActive", 1);
		GameScene g = GameScene.Build(1, 2, 1, 2);
		Host.Run(1);
		Assert.True(GameObject.Find("ProHeli(Clone)") && !GameObject.Find("RegHeli(Clone)"));
		Assert.True(GameObject.Find("LiteWall(Clone)") && !GameObject.Find("CheckPOint"));
		Assert.Equal(1.2f, g.heli.piroRate);
		Assert.Equal(12, g.heli.enginePower);
		Assert.Equal(0.85f, g.heli.rigidbody.drag);
		Assert.Equal(1, g.heli.control2);
		Assert.Equal(1, g.sticks.controlMode);
		Assert.Equal(5000, g.heli.leftControlStick.transform.localPosition.x);
		Assert.Equal(40, g.fixedCam.mainField);
		Assert.Equal(50, g.scene.timerGui.localPosition.z);
		Assert.False(g.heli.arrow.active);
		Assert.Equal(1, g.heli.batteryEffector);
	}

	[Fact]
	public void TrainingStartsTheBeginnerHeliWithItsPrefabsAndDefaults() {
		GameScene g = GameScene.Build(0, 1, 1, 2);
		Host.Frame();
		Assert.True(GameObject.Find("Training(Clone)") && GameObject.Find("TrainingSlides(Clone)"));
		Assert.True(GameObject.Find("RegHeli(Clone)") && !GameObject.Find("LiteWall(Clone)"));
		Assert.Equal(0.6f, g.heli.piroRate);
		Assert.Equal(10, g.heli.enginePower);
		Assert.Equal(2.8f, g.heli.rigidbody.drag);
		Assert.Equal(0, g.heli.control2);
		Assert.Equal(1, g.sticks.startStop);
	}

	[Fact]
	public void DoorsOpenByRaceProgress() {
		PlayerPrefs.SetInt("GameStatus", 4);
		GameScene g = GameScene.Build(2);
		Transform[] doors = new Transform[5];
		string[] names = { "upstair_doors03_mesh_Bedroom2_5", "upstair_doors01_mesh_Bedroom1_3", "upstair_doors04_mesh_Bathroom_6", "upstair_doors02_mesh_Study_4", "mainfloor_doors02_mesh_Garage_12" };
		for (int i = 0; i < 5; i++) doors[i] = Make<Transform>(names[i]);
		Make<DoorsController>("Doors").sceneController = g.scene;
		Host.Run(0.5f);
		float[] open = { 300.2f, 295, 51.5f, 0, 0 };
		for (int i = 0; i < 5; i++) Assert.Equal(open[i], doors[i].eulerAngles.y, 2);
	}

	[Fact]
	public void CollidersArePlacedAndTheHouseSurvivesALevelLoad() {
		GameScene.Build(1);
		GameObject box = new GameObject("box_collider"), mesh = new GameObject("mesh_collider"), wall = new GameObject("Wall"), floor = new GameObject("Floor");
		ColliderPlacer placer = Make<ColliderPlacer>("ColliderPlacer");
		placer.boxColliders = new GameObject[] { null, wall };
		placer.meshColliders = new GameObject[] { floor, null };
		GameObject house = Make<HouseSurvive>("House").gameObject, test = Make<HouseTestScript>("HouseTest").gameObject;
		Host.Frame();
		Assert.True(box.GetComponent<BoxCollider>() && mesh.GetComponent<MeshCollider>());
		Assert.True(wall.GetComponent<BoxCollider>() && floor.GetComponent<MeshCollider>());
		Application.LoadLevel(1);
		Host.Frame();
		Assert.True(house && test && !GameObject.Find("SceneController"));
	}
}
