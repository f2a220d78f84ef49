/*
 * A tap shows the pressed texture and calls slidesController.Change. After 0.1 s, check lets taps
 * through again and the texture returns to regular, or to lastSlide once Change here has been
 * called.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SlidesContinueButton1 : MonoBehaviour
{
	public SlidesController slidesController;
	public bool check;
	public Texture2D regular;
	public Texture2D pressed;
	public Texture2D lastSlide;
	private bool last = false;

	public IEnumerator OnMouseUp()
	{
		if (!check)
		{
			check = true;
			guiTexture.texture = pressed;
			slidesController.Change();
			yield return new WaitForSeconds(0.1f);
			check = false;
			guiTexture.texture = last ? lastSlide : regular;
		}
	}

	public void Change()
	{
		last = true;
		guiTexture.texture = lastSlide;
	}
}
