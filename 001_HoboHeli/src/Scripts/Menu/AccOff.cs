/*
 * Turns accelerometer control off when it is on, re-runs heli.ControlsCheck, and resets the ON
 * button to its regular texture.
 */
using System;
using UnityEngine;

[Serializable]
public class AccOff : MonoBehaviour {
	public Elicottero2 heli;
	public Texture2D pressed;
	public GUITexture accOn;
	public Texture2D accOnRegular;
	public Transform clickSound;
	
	public AccOff() {
	}
	
	public void Update () {
	}
	
	public void OnMouseUp () {
		if (heli.control2 == 1) {
			clickSound.audio.Play();
		heli.control2 = 0;
		heli.ControlsCheck();
		guiTexture.texture=pressed;
		accOn.texture = accOnRegular;
		}
	}
}
