/*
 * Drives the track-selection screen. It keeps a current track index, and Next and Back step it
 * through a range that depends on the Scenario preference. CheckTrack turns the index into the
 * title text, the formatted best time and the locked flag that StartRaceButton reads. CheckTrack
 * also writes ChosenTrack to PlayerPrefs, so the choice reaches the race scene and the next
 * OnEnable. Scenario 1 offers practice (0) and tracks 1 to 5; scenarios 2 and 3 offer tracks 1 to
 * 3, each with its own best-time and progress keys.
 */
using UnityEngine;

[System.Serializable]
public class TrackSelectionMenu : MonoBehaviour
{
	
	public int track   =  0;
	
	public GUIText trackDisplay;
	
	public GUIText bestTimeDisplay;
	
	public float bestTime   =  0f;
	
	int minutes   =  0;
	
	int seconds   =  0;
	
	int fraction   =  0;
	
	public int gameStatus   =  0;
	
	/// <summary>
	/// True while the shown track has not been earned; StartRaceButton refuses to start a race
	/// while it is set.
	/// </summary>
	public bool locked;
	
	public TvScreenController tvScreen;
	
	public MenuSceneController sceneController;
	
	public void OnEnable()
	{
		gameStatus = PlayerPrefs.GetInt("GameStatus");
		
		// Only a saved 0 under scenario 1 is kept. Every other case opens on track 1; for example,
		// a saved ChosenTrack of 3 reopens on track 1.
		track = PlayerPrefs.GetInt("ChosenTrack");
		
		if(track == 0 && PlayerPrefs.GetInt("Scenario") == 1)
			track = 0;
		else
			track = 1;
		
		// Lite builds always open on practice track 0, overriding the restored choice in any
		// scenario.
		if(sceneController.isLite)
			track = 0;
		
		// Must run here so the texts, lock flag and saved ChosenTrack match the restored index.
		CheckTrack();
	}

	public void Update()
	{
		
	}
	
	public void Next()
	{
		// Increment, then wrap. Under scenario 1, 5 becomes 6 and wraps to 0; in other scenarios,
		// 3 becomes 4 and wraps to 1. Both bounds are tested, so an out-of-range starting value is
		// also pulled back into range.
		track++;
		
		if(PlayerPrefs.GetInt("Scenario") == 1)
		{
			if(track > 5)
				track = 0;
			
			if(track < 0)
				track = 5;
		}
		else
		{
			if(track > 3)
				track = 1;
			
			if(track < 1)
				track = 3;
		}
		
		CheckTrack();
		
		// The texts and lock flag are updated before the tv screen is told to change.
		tvScreen.TrackScreen();
		
	}
	
	public void Back()
	{
		// Mirror of Next: under scenario 1, 0 becomes -1 and wraps to 5; elsewhere, 1 becomes 0
		// and wraps to 3.
		track--;
		
		if(PlayerPrefs.GetInt("Scenario") == 1)
		{
			if(track > 5)
				track = 0;
			
			if(track < 0)
				track = 5;
		}
		else
		{
			if(track > 3)
				track = 1;
			
			if(track < 1)
				track = 3;
		}
		
		CheckTrack();
		
		tvScreen.TrackScreen();
	}
	
	/// <summary>
	/// Each branch sets ChosenTrack, the title, the best time and locked for one track and scenario
	/// pair. Best times are stored in seconds. A value of 1 or less, including the 0 a missing key
	/// returns, shows as 00 : 00 : 00.
	/// </summary>
	public void CheckTrack()
	{
		if(track == 0)
		{
			PlayerPrefs.SetInt("ChosenTrack", 0);
			trackDisplay.text = "PRACTICE";
			
			if(PlayerPrefs.GetFloat("track0Best") > 1)
			{
				
				bestTime = PlayerPrefs.GetFloat("track0Best");

				// For example, 125.37 s gives minutes 2, seconds 5 and fraction (int)(1253.7 % 10)
				// = 3, shown as "02 : 05 : 03". The last field is tenths of a second.
				minutes = (int) (bestTime / 60);
				seconds = (int) (bestTime % 60);
				fraction = (int) (bestTime*10 % 10);

   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
			}
			else
				bestTimeDisplay.text = "00 : 00 : 00";
			
			locked = false;
		}
		
		// Track 1 is always unlocked, but each scenario reads its own best-time key. A Scenario
		// outside 1 to 3 leaves the texts and locked as the previous call set them.
		if(track == 1)
			if(PlayerPrefs.GetInt("Scenario") == 1)
			{
				PlayerPrefs.SetInt("ChosenTrack", 1);
				trackDisplay.text = "TRACK 1";
			
				if(PlayerPrefs.GetFloat("track1Best") > 1)
				{
				
					bestTime = PlayerPrefs.GetFloat("track1Best");
	
					minutes = (int) (bestTime / 60);
					seconds = (int) (bestTime % 60);
					fraction = (int) (bestTime*10 % 10);
	
	   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
				}
				else
					bestTimeDisplay.text = "00 : 00 : 00";
				
				locked = false;
			}
			else if(PlayerPrefs.GetInt("Scenario") == 2)
			{
				PlayerPrefs.SetInt("ChosenTrack", 1);
				trackDisplay.text = "TRACK 1";
			
				if(PlayerPrefs.GetFloat("WarehouseTrack1Best") > 1)
				{
				
					bestTime = PlayerPrefs.GetFloat("WarehouseTrack1Best");
	
					minutes = (int) (bestTime / 60);
					seconds = (int) (bestTime % 60);
					fraction = (int) (bestTime*10 % 10);
	
	   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
				}
				else
					bestTimeDisplay.text = "00 : 00 : 00";
				
				locked = false;
			}
			else if(PlayerPrefs.GetInt("Scenario") == 3)
			{
				PlayerPrefs.SetInt("ChosenTrack", 1);
				trackDisplay.text = "TRACK 1";
			
				if(PlayerPrefs.GetFloat("PlaygroundTrack1Best") > 1)
				{
				
					bestTime = PlayerPrefs.GetFloat("PlaygroundTrack1Best");
	
					minutes = (int) (bestTime / 60);
					seconds = (int) (bestTime % 60);
					fraction = (int) (bestTime*10 % 10);
	
	   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
				}
				else
					bestTimeDisplay.text = "00 : 00 : 00";
				
				locked = false;
			}
		
		if(track == 2)
		{
			if(PlayerPrefs.GetInt("Scenario") == 1)
			{
				PlayerPrefs.SetInt("ChosenTrack", 2);
				trackDisplay.text = "TRACK 2";
				
				if(PlayerPrefs.GetFloat("track2Best") > 1)
				{
				
					bestTime = PlayerPrefs.GetFloat("track2Best");
	
					minutes = (int) (bestTime / 60);
					seconds = (int) (bestTime % 60);
					fraction = (int) (bestTime*10 % 10);
	
	   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
				}
				else
					bestTimeDisplay.text = "00 : 00 : 00";
				
				// Scenario 1 progress thresholds: track 2 needs GameStatus 2, track 3 needs 4,
				// track 4 needs 6 and track 5 needs 8. For example, GameStatus 4 unlocks tracks 2
				// and 3 but leaves track 4 locked.
				if(PlayerPrefs.GetInt("GameStatus") < 2)
					locked = true;
				else
					locked = false;
			}
			
			if(PlayerPrefs.GetInt("Scenario") == 2)
			{
				PlayerPrefs.SetInt("ChosenTrack", 2);
				trackDisplay.text = "TRACK 2";
				
				if(PlayerPrefs.GetFloat("WarehouseTrack2Best") > 1)
				{
				
					bestTime = PlayerPrefs.GetFloat("WarehouseTrack2Best");
	
					minutes = (int) (bestTime / 60);
					seconds = (int) (bestTime % 60);
					fraction = (int) (bestTime*10 % 10);
	
	   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
				}
				else
					bestTimeDisplay.text = "00 : 00 : 00";
				
				// The warehouse and playground scenarios keep separate progress keys and need 2
				// for track 2 and 3 for track 3.
				if(PlayerPrefs.GetInt("GameStatusWarehouse") < 2)
					locked = true;
				else
					locked = false;
			}
			
			if(PlayerPrefs.GetInt("Scenario") == 3)
			{
				PlayerPrefs.SetInt("ChosenTrack", 2);
				trackDisplay.text = "TRACK 2";
				
				if(PlayerPrefs.GetFloat("PlaygroundTrack2Best") > 1)
				{
				
					bestTime = PlayerPrefs.GetFloat("PlaygroundTrack2Best");
	
					minutes = (int) (bestTime / 60);
					seconds = (int) (bestTime % 60);
					fraction = (int) (bestTime*10 % 10);
	
	   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
				}
				else
					bestTimeDisplay.text = "00 : 00 : 00";
				
				if(PlayerPrefs.GetInt("GameStatusPlayground") < 2)
					locked = true;
				else
					locked = false;
			}
		}
		if(track == 3)
		{
			if(PlayerPrefs.GetInt("Scenario") == 1)
			{
				PlayerPrefs.SetInt("ChosenTrack", 3);
				trackDisplay.text = "TRACK 3";
				if(PlayerPrefs.GetFloat("track3Best") > 1)
				{
				
					bestTime = PlayerPrefs.GetFloat("track3Best");
	
					minutes = (int) (bestTime / 60);
					seconds = (int) (bestTime % 60);
					fraction = (int) (bestTime*10 % 10);
	
	   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
				}
				else
					bestTimeDisplay.text = "00 : 00 : 00";
				
				if(PlayerPrefs.GetInt("GameStatus") < 4)
					locked = true;
				else
					locked = false;
			}
			
			if(PlayerPrefs.GetInt("Scenario") == 2)
			{
				PlayerPrefs.SetInt("ChosenTrack", 3);
				trackDisplay.text = "TRACK 3";
				if(PlayerPrefs.GetFloat("WarehouseTrack3Best") > 1)
				{
				
					bestTime = PlayerPrefs.GetFloat("WarehouseTrack3Best");
	
					minutes = (int) (bestTime / 60);
					seconds = (int) (bestTime % 60);
					fraction = (int) (bestTime*10 % 10);
	
	   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
				}
				else
					bestTimeDisplay.text = "00 : 00 : 00";
				
				if(PlayerPrefs.GetInt("GameStatusWarehouse") < 3)
					locked = true;
				else
					locked = false;
			}
			
			if(PlayerPrefs.GetInt("Scenario") == 3)
			{
				PlayerPrefs.SetInt("ChosenTrack", 3);
				trackDisplay.text = "TRACK 3";
				if(PlayerPrefs.GetFloat("PlaygroundTrack3Best") > 1)
				{
				
					bestTime = PlayerPrefs.GetFloat("PlaygroundTrack3Best");
	
					minutes = (int) (bestTime / 60);
					seconds = (int) (bestTime % 60);
					fraction = (int) (bestTime*10 % 10);
	
	   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
				}
				else
					bestTimeDisplay.text = "00 : 00 : 00";
				
				if(PlayerPrefs.GetInt("GameStatusPlayground") < 3)
					locked = true;
				else
					locked = false;
			}
		}
		// Tracks 4 and 5 skip the scenario check because Next and Back reach them only under
		// scenario 1. They read track4Best, track5Best and GameStatus.
		if(track == 4)
		{
			PlayerPrefs.SetInt("ChosenTrack", 4);
			trackDisplay.text = "TRACK 4";
			if(PlayerPrefs.GetFloat("track4Best") > 1)
			{
				
				bestTime = PlayerPrefs.GetFloat("track4Best");

				minutes = (int) (bestTime / 60);
				seconds = (int) (bestTime % 60);
				fraction = (int) (bestTime*10 % 10);
				
   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
			}
			else
				bestTimeDisplay.text = "00 : 00 : 00";
			
			if(PlayerPrefs.GetInt("GameStatus") < 6)
				locked = true;
			else
				locked = false;
		}
		if(track == 5)
		{
			PlayerPrefs.SetInt("ChosenTrack", 5);
			trackDisplay.text = "TRACK 5";
			if(PlayerPrefs.GetFloat("track5Best") > 1)
			{
				
				bestTime = PlayerPrefs.GetFloat("track5Best");
				
				minutes = (int) (bestTime / 60);
				seconds = (int) (bestTime % 60);
				fraction = (int) (bestTime*10 % 10);

   				bestTimeDisplay.text = string.Format ("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
			}
			else
				bestTimeDisplay.text = "00 : 00 : 00";
			
			if(PlayerPrefs.GetInt("GameStatus") < 8)
				locked = true;
			else
				locked = false;
		}
	}

}
