/*
 * Cycles the menu helicopter when clicked or while the A key is held. The pressed texture shows
 * for 0.2 s, then the scene controller's ChangeHeli runs. check stays 1 for another 0.1 s, so
 * repeat presses in that time are ignored.
 */
using System.Collections;

[System.Serializable]
public class HeliSelectButton
	: UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D regular;
	public UnityEngine.Texture2D pressed;
	public UnityEngine.Transform clickSound;
	public int check;
	public MenuGUiController guiController;
	public bool wait;
	public TvScreenController tvScreen;
	public MenuSceneController sceneController;
	
	public HeliSelectButton()
	{
		check = 0;
	}
	
	public void Update()
	{
		// This fires on every frame the key is held, and the check guard in OnMouseUp drops the
		// extra calls.
		if (UnityEngine.Input.GetKey("a"))
			StartCoroutine_Auto(OnMouseUp());
	}
	
	public IEnumerator OnMouseUp()
	{
		if (check < 1 && !guiController.wait) {
			check = 1;
			clickSound.audio.Play();
			guiTexture.texture = pressed;
			yield return new UnityEngine.WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			sceneController.ChangeHeli();
			yield return new UnityEngine.WaitForSeconds(0.1f);
			wait = true;
			check = 0;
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
