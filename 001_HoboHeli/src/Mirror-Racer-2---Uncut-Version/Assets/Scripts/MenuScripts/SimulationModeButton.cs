/*
 * Starts simulation mode. Clicks count only while the scene controller reports wifi. A click plays
 * the sound, flashes the pressed texture, stores GameMode 1 and starts the tv loading screen.
 * After 0.5 s it shows the loading GUI and loads the level whose number equals the Scenario
 * preference (1, 2 or 3).
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SimulationModeButton : MonoBehaviour
{
	
	public Texture2D regular;
	
	public Texture2D pressed;
	
	public Transform clickSound;
	
	public int check   =  0;
	
	public GameObject loadingGui;
	
	public TvScreenController tvScreen;

    public MenuSceneController sceneController;

	public void Start()
	{
		// A stored GameStatus of 0, which is also what a missing key returns, is raised to 1.
		if(PlayerPrefs.GetInt("GameStatus") == 0)
			PlayerPrefs.SetInt("GameStatus", 1);
	}
	
	public void Update()
	{
		
	}
	
    public IEnumerator OnMouseUp()
    {
		if(check < 1 && sceneController.wifi)
		{
			check = 1;
			
			clickSound.audio.Play();
			
			guiTexture.texture = pressed;

            yield return new WaitForSeconds(0.2f);
			
			guiTexture.texture = regular;
			
			PlayerPrefs.SetInt("GameMode", 1);
			
			tvScreen.Loading();
			
			yield return new WaitForSeconds(0.5f);
			
			loadingGui.active = true;

            // A Scenario outside 1 to 3 loads nothing, and check stays 1, so later clicks on this
            // object do nothing.
            if (PlayerPrefs.GetInt("Scenario") == 1 && sceneController.wifi)
            {
                Application.LoadLevel(1);
            }
            else if (PlayerPrefs.GetInt("Scenario") == 2 && sceneController.wifi)
            {
                Application.LoadLevel(2);
            }
            else if (PlayerPrefs.GetInt("Scenario") == 3 && sceneController.wifi)
            {
                Application.LoadLevel(3);
            }
		}
			
	}

}
