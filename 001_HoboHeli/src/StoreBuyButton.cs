/*
 * On release, plays a click, shows the pressed texture briefly, then asks the store controller to
 * Purchase.
 */
using Boo.Lang;
using System.Collections;
using System;
using UnityEngine;


[Serializable]
public class StoreBuyButton : MonoBehaviour {
	public Transform click;
	public Texture2D regular;
	public Texture2D pressed;
	public bool check;
	public StoreSceneController sceneController;

	public IEnumerator OnMouseUp() {
		if(check == false) {
			Debug.Log("Buy button pressed");
			check = true;
			click.audio.Play();
			guiTexture.texture = pressed;
			// Sets timeScale to 1 before waiting, because WaitForSeconds counts scaled time and
			// would not finish at a scale of 0.
			Time.timeScale = 1;
			yield return new WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			sceneController.Purchase();
			check = false;
		}
	}
}
