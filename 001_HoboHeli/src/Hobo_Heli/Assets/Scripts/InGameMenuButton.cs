/*
 * Returns to MainMenu from a race, but only when sceneController.wifi is set; check is never
 * reset, so it fires once.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class InGameMenuButton : MonoBehaviour {
	//buttons
	public Texture2D regular;
	public Texture2D pressed;
	public int check = 0;
	
	public Transform clickSound;
	
	public GameObject loadingGui;
	
	public SceneControllerHeli sceneController;
	
	
	public void Update () {
	
	}
	
	public IEnumerator OnMouseUp ()  {
		if (check<1 && sceneController.wifi){
			check = 1;
			clickSound.audio.Play();
			// Time scale goes back to 1 so the scaled 0.2 s wait can end.
			Time.timeScale = 1;
			guiTexture.texture=pressed;
			yield return new WaitForSeconds (0.2f);
			guiTexture.texture=regular;
			loadingGui.active=true;
			if (sceneController.wifi)Application.LoadLevel("MainMenu");
		}
	}
}
