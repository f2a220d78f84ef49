/*
 * Launches a race on the track currently shown by TrackSelectionMenu. It refuses while that menu
 * reports the track as locked. Otherwise it stores GameMode 2, starts the loading screen, and
 * after 0.7 s in total loads the level that matches Scenario 1 to 3.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartRaceButton : MonoBehaviour
{
	
	public bool check;
	
	public TrackSelectionMenu trackController;
	
	public Transform clickSound;
	
	public Texture2D regular;
	
	public Texture2D pressed;
	
	public GameObject loadingGui;
	
	public TvScreenController tvScreen;
	
	public void Update()
	{
		
	}
	
    public IEnumerator OnMouseUp()
    {
		// check is a bool here and is never cleared, so only the first accepted click runs.
		if(!check && !trackController.locked)
		{
			clickSound.audio.Play();
			
			check = true;
			
			guiTexture.texture = pressed;
			
			yield return new WaitForSeconds(0.2f);
			
			guiTexture.texture = regular;
			
			PlayerPrefs.SetInt("GameMode", 2);
			
			tvScreen.Loading();
			
			yield return new WaitForSeconds(0.5f);
			
			loadingGui.active = true;
			
			if(PlayerPrefs.GetInt("Scenario") == 1)
				Application.LoadLevel(1);
			else if(PlayerPrefs.GetInt("Scenario") == 2)
				Application.LoadLevel(2);
			else if(PlayerPrefs.GetInt("Scenario") == 3)
				Application.LoadLevel(3);
		}
			
	}

}
