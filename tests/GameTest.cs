using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts the program afresh: an empty scene, no prefs, nothing bought, a device with the network and iPhone OS 4.
public abstract class GameTest {
	protected GameTest() {
		Host.Reset();
		appstore.ResetForTest();
		appstore.networkAvailable = true;
		appstore.osVersion = 4;
	}
}
