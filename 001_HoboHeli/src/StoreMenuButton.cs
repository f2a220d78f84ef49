/*
 * On release, plays a click, shows the pressed texture for 0.2 seconds, shows the loading object,
 * then loads scene index 5.
 */
using Boo.Lang;
using System.Collections;
using System;
using UnityEngine;


[Serializable]
public class StoreMenuButton : MonoBehaviour {
	public Transform click;
	public Texture2D regular;
	public Texture2D pressed;
	public bool check;
	public GameObject loading;

	public IEnumerator OnMouseUp() {
		if(check == false) {
			check = true;
			click.audio.Play();
			guiTexture.texture = pressed;
			yield return new WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			loading.active = true;
			check = false;
			Application.LoadLevel(5);
		}
	}
}
