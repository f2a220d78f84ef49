/*
 * Advances the track selection on click: it plays the click and shows the pressed texture for 0.2
 * s, then restores it and calls Next, with check blocking other clicks until then.
 */
using System.Collections;

[System.Serializable]
public class NextTrackButton
	: UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D regular;
	public UnityEngine.Texture2D pressed;
	public UnityEngine.Transform clickSound;
	public TrackSelectionMenu trackController;
	public bool check;
	
	public void Update()
	{
	}
	
	public IEnumerator OnMouseUp()
	{
		if (!check) {
			clickSound.audio.Play();
			check = true;
			guiTexture.texture = pressed;
			yield return new UnityEngine.WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			trackController.Next();
			check = false;
		}
	}
	
	public void Main()
	{
	}
}
