/*
 * Toggles the music object's audio on each release and swaps the icon texture to match.
 */
using System;
using UnityEngine;

[Serializable]
public class MusIcon : MonoBehaviour {
	public GameObject music;
	public int check;
	public int on;
	public Texture2D offTexture;
	public Texture2D onTexture;
	public Transform clickSound;
	
	public MusIcon () {
		check =0;
		on =0;
	}
	
	public void Start () {
		
		// Start resets on to 0 whether or not music is already playing, so the first release plays
		// it.
		on = 0;
		
	}
	
	public void Update () {
	}
	
	public void OnMouseUp ()  {
		
		clickSound.audio.Play();
		check =1;
		
		if (on > 0) {
			on = 0;
			music.gameObject.audio.Stop();
			guiTexture.texture = offTexture;
		}
		else {
			on = 1;
			music.gameObject.audio.Play();
			guiTexture.texture = onTexture;
		}
	}
}
