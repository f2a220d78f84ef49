/*
 * A press plays a click and shows the pressed texture; TimeCheck restores the texture after 0.2
 * seconds and loads scene 2. The integer check blocks repeat presses until then.
 */
using Boo.Lang;
using System.Collections;
using System;
using UnityEngine;


[Serializable]
public class warehousebutton : MonoBehaviour {
	public Texture2D regular;
	public Texture2D pressed;
	public int check = 0;
	public Transform clickSound;

	public void Update () {
	}

	public void OnMouseUp() {
		if(check < 1) {
			check = 1;
			clickSound.audio.Play();
			guiTexture.texture = pressed;
			StartCoroutine(TimeCheck());
		}
	}

	public IEnumerator TimeCheck() {
		yield return new WaitForSeconds(0.2f);
		guiTexture.texture = regular;
		check = 0;
		Application.LoadLevel(2);
	}
}
