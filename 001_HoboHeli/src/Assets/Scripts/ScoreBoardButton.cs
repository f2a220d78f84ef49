using UnityEngine;
using System.Collections;

/**
 * A scoreboard button (button: 1 Back, 2 Local, 3 Global, 0 Menu)
 * shown/hidden by ScoreBoardGui's toggleButtons, a tap sends handler upwards
 */
[System.Serializable]
public class ScoreBoardButton : MonoBehaviour
{
	public Transform click;
	public Texture2D regular;
	public Texture2D pressed;
	public int button;
	public string handler;
	public bool check;

	public void toggleButtons(int code)
	{
		if(code / 10 != button)
			return;
		guiTexture.enabled = code % 10 != 0;
		guiTexture.texture = code % 10 == 2 ? pressed : regular;
	}

	public IEnumerator OnMouseUp()
	{
		if(check == false && guiTexture.enabled)
		{
			check = true;
			Texture shown = guiTexture.texture;
			click.audio.Play();
			guiTexture.texture = pressed;
			yield return new WaitForSeconds(0.2f);
			guiTexture.texture = shown;
			check = false;
			SendMessageUpwards(handler, 1f);
		}
	}
}
