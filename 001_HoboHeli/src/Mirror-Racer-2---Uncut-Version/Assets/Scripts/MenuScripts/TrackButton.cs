/*
 * Shows one track button green or red from the GameStatus progress preference. When clicked while
 * unlocked, it saves that track and GameMode 2, shows the loading splash and loads level 1.
 */
using UnityEngine;

[System.Serializable]
public class TrackButton : MonoBehaviour
{
	
	public int track   =  0;
	
	public Transform click;
	
	public int check   =  0;
	
	public int locked   =  0;
	
	public Transform loadingSplash;
	
	public Texture2D green;
	
	public Texture2D red;
	
	public void Start()
	{
		// Raising 0 to 1 first means track 1's test (GameStatus > 0) passes unless a negative
		// value is stored.
		if(PlayerPrefs.GetInt("GameStatus") == 0)
			PlayerPrefs.SetInt("GameStatus", 1);
		
		if(track == 1)
			if(PlayerPrefs.GetInt("GameStatus") > 0)
			{
				guiTexture.texture = green;
				locked = 0;
			}
			else
			{
				guiTexture.texture = red;
				locked = 1;
			}
		
		// Each later track needs two more progress points: track 2 needs GameStatus above 2, track
		// 3 above 4, track 4 above 6 and track 5 above 8. For example, GameStatus 5 unlocks tracks
		// 1 to 3. A track value outside 1 to 5 keeps the default locked 0 and its texture.
		if(track == 2)
			if(PlayerPrefs.GetInt("GameStatus") > 2)
			{
				guiTexture.texture = green;
				locked = 0;
			}
			else
			{
				guiTexture.texture = red;
				locked = 1;
			}
		
		if(track == 3)
			if(PlayerPrefs.GetInt("GameStatus") > 4)
			{
				guiTexture.texture = green;
				locked = 0;
			}
			else
			{
				guiTexture.texture = red;
				locked = 1;
			}
		
		if(track == 4)
			if(PlayerPrefs.GetInt("GameStatus") > 6)
			{
				guiTexture.texture = green;
				locked = 0;
			}
			else
			{
				guiTexture.texture = red;
				locked = 1;
			}
		
		if(track == 5)
			if(PlayerPrefs.GetInt("GameStatus") > 8)
			{
				guiTexture.texture = green;
				locked = 0;
			}
			else
			{
				guiTexture.texture = red;
				locked = 1;
			}
	}
	
	public void Update()
	{
		
	}
	
	public void OnMouseUp()
	{
		if(check == 0 && locked == 0)
		{
			check =1;
			click.audio.Play();
			// The race scene gets the track and mode only through these PlayerPrefs keys.
			PlayerPrefs.SetInt("ChosenTrack", track);
			PlayerPrefs.SetInt("GameMode", 2);
			check = 0;
			loadingSplash.gameObject.active = true;
			Application.LoadLevel(1);
		}
	}
}
