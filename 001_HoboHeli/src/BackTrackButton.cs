/*
 * A button that, on mouse release, plays a click, shows the pressed texture for 0.2 seconds,
 * restores it and calls Back on the track menu.
 */
using Boo.Lang;
using System.Collections;
using System;
using UnityEngine;


[Serializable]
public class BackTrackButton : MonoBehaviour {
	public Texture2D regular;
	public Texture2D pressed;
	public Transform clickSound;
	public TrackSelectionMenu trackController;
	public bool check;

	public void Update () {
	}

	public IEnumerator OnMouseUp() {
		// check blocks repeat presses until the coroutine finishes.
		if(check == false) {
			check = true;
			clickSound.audio.Play();
			guiTexture.texture = pressed;
			yield return new WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			trackController.Back();
			check = false;
		}
	}
}
