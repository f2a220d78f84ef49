/*
 * Opens help on click: it shows the pressed texture, plays the click and calls HelpIn at once,
 * then restores the regular texture 0.2 s later, with check blocking re-entry until then.
 */
using System.Collections;

[System.Serializable]
public class HelpButton
	: UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D regular;
	public UnityEngine.Texture2D pressed;
	public bool check;
	public MenuGUiController guiController;
	public UnityEngine.Transform clickSound;
	
	public void Update()
	{
	}
	
	public IEnumerator OnMouseUp()
	{
		if (!check) {
			check = true;
			guiTexture.texture = pressed;
			clickSound.audio.Play();
			guiController.HelpIn();
			yield return new UnityEngine.WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			check = false;
		}
	}
	
	public void Main()
	{
	}
}
