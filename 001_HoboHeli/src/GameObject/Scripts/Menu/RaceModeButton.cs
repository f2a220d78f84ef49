/*
 * Leaves the main menu on click: after a 0.2 s pressed flash it calls MainMenuOut, then 0.1 s
 * later clears check and switches the TV to its track screen. Presses are ignored while check is 1
 * or while the GUI controller's wait is set.
 */
using System.Collections;

[System.Serializable]
public class RaceModeButton
	: UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D regular;
	public UnityEngine.Texture2D pressed;
	public UnityEngine.Transform clickSound;
	public int check;
	public MenuGUiController guiController;
	public bool wait;
	public TvScreenController tvScreen;
	public UnityEngine.Transform raceMenu;
	public UnityEngine.Transform menu1;
	
	public RaceModeButton()
	{
		check = 0;
	}
	
	public void Update()
	{
	}
	
	public IEnumerator OnMouseUp()
	{
		if (check < 1 && !guiController.wait) {
			check = 1;
			clickSound.audio.Play();
			guiTexture.texture = pressed;
			yield return new UnityEngine.WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			guiController.MainMenuOut();
			yield return new UnityEngine.WaitForSeconds(0.1f);
			check = 0;
			tvScreen.TrackScreen();
		}
	}
	
	public void WaitEnd()
	{
		guiController.TrackMenuIn();
		wait = false;
	}
	
	public void Main()
	{
	}
}
