/*
 * Loads MainMenu after showing the pressed texture and click sound for 0.3 seconds.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class MenuButton1 : MonoBehaviour {
	//buttons
	public Transform clickSound;
	public int check = 0;
	public Texture2D regular;
	public Texture2D pressed;
	public GameObject loadingGui;
	
	
	public void Update () {
	}
	
	public IEnumerator OnMouseUp () {
		if (check == 0){
			check = 1;
			// Unpauses first, so the scaled wait finishes and the next scene starts at normal
			// speed.
			Time.timeScale = 1;
			guiTexture.texture = pressed;
			clickSound.audio.Play();
			yield return new WaitForSeconds(0.3f);
			guiTexture.texture = regular;
			check = 0;
			loadingGui.active = true;
			Application.LoadLevel("MainMenu");
		}
	}
}
