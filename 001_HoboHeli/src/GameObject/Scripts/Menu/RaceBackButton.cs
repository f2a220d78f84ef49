/*
 * Backs out of the track menu on click: it turns the TV on, flashes the pressed texture for 0.2 s
 * and calls TrackMenuOut, and check holds off repeat clicks for a further 0.1 s. Presses are
 * ignored while the GUI controller's wait is set.
 */
using System.Collections;

[System.Serializable]
public class RaceBackButton
	: UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject raceMenu;
	public UnityEngine.Texture2D regular;
	public UnityEngine.Texture2D pressed;
	public MenuGUiController guiController;
	public int check;
	public bool wait;
	public UnityEngine.Transform clickSound;
	public TvScreenController tvScreen;
	
	public RaceBackButton()
	{
		check = 0;
	}
	
	public void Update()
	{
	}
	
	public IEnumerator OnMouseUp()
	{
		if (check == 0 && !guiController.wait) {
			tvScreen.StartCoroutine_Auto(tvScreen.TvOn());
			clickSound.audio.Play();
			check = 1;
			guiTexture.texture = pressed;
			yield return new UnityEngine.WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			guiController.TrackMenuOut();
			yield return new UnityEngine.WaitForSeconds(0.1f);
			check = 0;
		}
	}
	
	public void WaitEnd()
	{
		guiController.MainMenuIn();
		wait = false;
	}
	
	public void Main()
	{
	}
}
