/*
 * Toggles accelerometer steering from a GUI button: each release flips heli.control2 between 0 and
 * 1, saves the choice under the AccelerometerMode preference, has heli re-run ControlsCheck and
 * updates the ON/OFF label. The check flag blocks a second toggle while the press animation is
 * still running.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class AccOn : MonoBehaviour {
	public Elicottero2 heli;
	public Texture2D pressed;
	public Texture2D regular;
	public Transform clickSound;
	public int check = 0;
	public GUIText accelerometerStatusDisplay;
	
	
	public void Start () {
		if (heli.control2 == 0)accelerometerStatusDisplay.text="OFF";
		if (heli.control2 == 1)accelerometerStatusDisplay.text="ON";
	}
	
	public void Update () {
		
	}
	
	public IEnumerator OnMouseUp () {
		if (heli.control2 == 0 && check == 0) {
			PlayerPrefs.SetInt("AccelerometerMode", 1);
			check = 1;
			clickSound.audio.Play();
			heli.control2 = 1;
			heli.ControlsCheck();
			guiTexture.texture=pressed;
			accelerometerStatusDisplay.text="ON";
					
			
			// Time runs at 0.4 so the scaled 0.1 second wait can end (about 0.25 real seconds); it
			// is set back to 0 right after.
			Time.timeScale = 0.4f;
			yield return new WaitForSeconds(0.1f);
			Time.timeScale = 0;
			
			guiTexture.texture = regular;
			check = 0;
		}
		
		else if (heli.control2 == 1 && check == 0) {
			PlayerPrefs.SetInt("AccelerometerMode", 0);
			check = 1;
			clickSound.audio.Play();
			heli.control2 = 0;
			accelerometerStatusDisplay.text="OFF";
			heli.ControlsCheck();
			guiTexture.texture=pressed;
			
			Time.timeScale = 0.4f;
			yield return new WaitForSeconds(0.1f);
			Time.timeScale = 0;
			
			guiTexture.texture = regular;
			check = 0;
		}
	}
}
