using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest {
	[Fact]
	public void MenuStartSetsFirstRunPrefsFliesInAndShowsTheMenu() {
		Time.timeScale = 0;
		MainMenu menu = MainMenu.Build();
		Host.Frame();
		Assert.Equal(1f, Time.timeScale);
		Host.Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("Heli"));
		Assert.Equal(1, PlayerPrefs.GetInt("Scenario"));
		Assert.Equal(0, PlayerPrefs.GetInt("Scenario2"));
		Assert.Equal("3CH - BEGINNER", menu.sceneController.heliTextDisplay.text);
		Assert.Equal("HOUSE", menu.sceneController.scenarioTextDisplay.text);
		Assert.True(GameObject.Find("DisplayHeli(Clone)"));
		Assert.False(menu.guiController.screen1Main.gameObject.active);
		while (!menu.cameraFollow.finalSetup) Host.Frame();
		Host.Frame();
		Assert.True(Vector3.Distance(menu.mainCamera.transform.position, menu.cameraFollow.finalPosition) > 1);
		Host.Run(9);
		Assert.Equal(0f, menu.guiController.screen1Main.position.x);
		Assert.False(menu.guiController.wait);
		Assert.Equal("tip screen", menu.tv.renderer.material.mainTexture.name);
		Transform rotor = GameObject.Find("main_rotor").transform;
		float angle = rotor.localEulerAngles.y;
		Host.Frame();
		Assert.Equal((angle + 36) % 360, rotor.localEulerAngles.y, 2);
	}
}
