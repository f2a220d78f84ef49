/*
 * A store arrow button: on release it plays a click and shows the pressed texture for 0.2 seconds.
 * It then calls Previous when arrow is 1, or Next when arrow is 2.
 */
using Boo.Lang;
using System.Collections;
using System;
using UnityEngine;


[Serializable]
public class StoreArrows : MonoBehaviour {
	public StoreSceneController sceneController;
	public Texture2D regular;
	public Texture2D pressed;
	public int arrow;
	public bool check;
	public Transform click;

	public IEnumerator OnMouseUp() {
		if(check == false) {
			check = true;
			click.audio.Play();
			guiTexture.texture = pressed;
			yield return new WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			if (arrow == 1) sceneController.Previous();
			if (arrow == 2) sceneController.Next();
			check = false;
		}
	}
}
