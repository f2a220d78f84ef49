/*
 * Switches the analog sticks between control modes 1 and 2 on each button release, calling the
 * matching ControlMode method on sticks, saving the mode under the ControlMode preference and
 * having heli re-run ControlsCheck. Start restores the label from that preference; with no saved
 * value GetInt returns 0 and neither branch runs.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ControlMode1 : MonoBehaviour {
	
	public Elicottero2 heli;
	public AnalogSticks sticks;
	public Texture2D pressed;
	public Texture2D regular;
	public Transform clickSound;
	public GUIText controlModeDisplay;
	
	public int check = 0;
	
	public void Start () {
		if (PlayerPrefs.GetInt("ControlMode") == 1){
			controlModeDisplay.text="1";
			heli.ControlsCheck();
		}
		
		if (PlayerPrefs.GetInt("ControlMode") == 2) {
			controlModeDisplay.text="2";
			heli.ControlsCheck();			
		}
		
	}
	
	public void Update () {
	
	
	}
	public IEnumerator OnMouseUp () {
		
		if (sticks.controlMode == 2 && check == 0){
			check = 1;
			clickSound.audio.Play();
			sticks.controlMode = 1;
			sticks.ControlMode1();
			PlayerPrefs.SetInt("ControlMode", 1);
			heli.ControlsCheck();
			guiTexture.texture=pressed;
			controlModeDisplay.text="1";
			
			// Running time at 0.4 lets the scaled 0.1 second wait end; time is frozen again
			// afterwards, as in the other branch.
			Time.timeScale = 0.4f;
			yield return new WaitForSeconds(0.1f);
			guiTexture.texture = regular;
			check = 0;
			Time.timeScale = 0;
		}
		
		else if (sticks.controlMode == 1 && check == 0){
			check = 1;
			clickSound.audio.Play();
			sticks.controlMode = 2;
			sticks.ControlMode2();
			heli.ControlsCheck();
			PlayerPrefs.SetInt("ControlMode", 2);
			guiTexture.texture=pressed;
			controlModeDisplay.text="2";
			
			Time.timeScale = 0.4f;
			yield return new WaitForSeconds(0.1f);
			Time.timeScale =0;
			guiTexture.texture = regular;
			check = 0;
		}
	}
}
