using UnityEngine;
using Xunit;

public class GameStartTests : GameTest {
	[Fact]
	public void RaceStartPutsTheHelicopterOnTheStartAndCountsDown() {
		GameScene g = GameScene.Build(2);
		Host.Frame();
		Assert.True(new Vector3(0, 1.1f, 0) == g.heli.transform.position);
		Assert.True(GameObject.Find("RegHeli(Clone)"));
		Host.Run(1.1f);
		Assert.Equal("3", g.scene.startTimer.text);
		Assert.Equal(10, g.heli.checkpointTime);
		Host.Run(3);
		Assert.Equal("GO!", g.scene.startTimer.text);
		Host.Run(1);
		Assert.True(g.timer.gameObject.active);
		Assert.False(GameObject.Find("CheckPOint2"));
	}
}
