/*
 * One-way button: when sticks are in mode 1 it switches them to mode 2, re-runs heli.ControlsCheck
 * and shows its pressed texture while resetting the mode 1 button's.
 */
using System;
using UnityEngine;

[Serializable]
public class ControlMode2 : MonoBehaviour {
	public Elicottero2 heli;
	public AnalogSticks sticks;
	
	public Texture2D pressed;
	
	public GUITexture controlMode1;
	
	
	public Texture2D controlMode1Regular;
	
	public Transform clickSound;
	
	
	
	
	public void Update () {
	
	}
	
	public void OnMouseUp () {
		
		if (sticks.controlMode == 1){
			clickSound.audio.Play();
			sticks.controlMode = 2;
			sticks.ControlMode2();
			heli.ControlsCheck();
			guiTexture.texture=pressed;
			controlMode1.texture = controlMode1Regular;
		}
	}
}
