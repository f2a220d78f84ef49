/*
 * Starts training mode with no wifi or lock check. A click plays the sound, flashes the pressed
 * texture, stores GameMode 0 and shows loading. After 0.7 s it loads level 1 whatever Scenario
 * holds. check is never reset, so only one click counts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrainingModeButton : MonoBehaviour
{
	
	public Texture2D regular;
	
	public Texture2D pressed;
	
	public Transform clickSound;
	
	public int check   =  0;
	
	public GameObject loadingGui;
	
	public TvScreenController tvScreen;
	
	public void Start()
	{
		if(PlayerPrefs.GetInt("GameStatus") == 0)
			PlayerPrefs.SetInt("GameStatus", 1);
	}
	
	public void Update()
	{
		
	}
	
    public IEnumerator OnMouseUp ()
    {
		if(check < 1)
		{
			check = 1;
			
			clickSound.audio.Play();
			
			guiTexture.texture = pressed;
			
			yield return new WaitForSeconds(0.2f);
			
			guiTexture.texture = regular;
			
			PlayerPrefs.SetInt("GameMode", 0);
			
			tvScreen.Loading();
			
			yield return new WaitForSeconds(0.5f);
			
			loadingGui.active = true;
			
			Application.LoadLevel(1);
		}
			
	}

}
