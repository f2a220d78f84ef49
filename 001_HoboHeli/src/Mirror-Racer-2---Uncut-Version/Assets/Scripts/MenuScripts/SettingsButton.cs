/*
 * Opens the settings screen from the main menu. It uses the same sound, pressed texture and check
 * guard as the settings back button. It sets settingsScreenActivated on the shared GUI controller
 * before MainMenuOut, so the flag is already set when the main menu leaves.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SettingsButton : MonoBehaviour
{
	
	public Texture2D regular;
	
	public Texture2D pressed;
	
	public Transform clickSound;
	
	public int check   =  0;

    public MenuGUiController guiController;

    public bool wait;

    public MenuSceneController sceneController;
	
	public void Update()
	{
		if (Input.GetKey("a"))
		{
			StartCoroutine(OnMouseUp());
		}
	}

    public IEnumerator OnMouseUp()
    {
		
		if(check < 1 && !guiController.wait)
		{
			
			check = 1;
			
			clickSound.audio.Play();
			
			guiTexture.texture = pressed;
			
			yield return new WaitForSeconds(0.2f);
			
			guiTexture.texture = regular;
			
			// The flag must be set before MainMenuOut runs.
			guiController.settingsScreenActivated = true;
			
			guiController.MainMenuOut();
			
			yield return new WaitForSeconds(0.1f);

            wait = true;
			
			check   =  0;
		}
			
	}

    public void WaitEnd()
    {
        guiController.TrackMenuIn();
        wait = false;
    }

}
