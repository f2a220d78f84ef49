/*
 * Cycles the helicopter material through eight textures when the player clicks the helicopter's
 * collider, and stores the choice in PlayerPrefs under "HeliColor". Start restores the saved
 * texture and seeds colorSelector with the saved value, so the next click moves on from there.
 * Update casts a ray for each Fire1 press to find that click.
 */
using Boo.Lang;
using System;
using UnityEngine;


[Serializable]
public class HeliColorSelector : MonoBehaviour {
	public Material heliMat;
	public int colorSelector;
	public Texture2D heliColor1;
	public Texture2D heliColor2;
	public Texture2D heliColor3;
	public Texture2D heliColor4;
	public Texture2D heliColor5;
	public Texture2D heliColor6;
	public Texture2D heliColor7;
	public Texture2D heliColor8;
	public Collider heliCollider;

	public HeliColorSelector () {
		colorSelector = 0;
	}

	public void Update () {
		if(Input.GetButtonDown("Fire1")) {
				Ray raycast;
				raycast = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				bool objectHit;
				// Only hits within 200 units count, and the closest hit must be heliCollider
				// itself, so any collider in front of it takes the click instead.
				objectHit = Physics.Raycast(raycast, out hit, 200);
				if(objectHit) {
					if(hit.collider == heliCollider) SetHeliColor();
				}
			}
	}

	public void Start () {
		if(PlayerPrefs.GetInt("HeliColor") == 1) heliMat.mainTexture = heliColor1;
		if(PlayerPrefs.GetInt("HeliColor") == 2) heliMat.mainTexture = heliColor2;
		if(PlayerPrefs.GetInt("HeliColor") == 3) heliMat.mainTexture = heliColor3;
		if(PlayerPrefs.GetInt("HeliColor") == 4) heliMat.mainTexture = heliColor4;
		if(PlayerPrefs.GetInt("HeliColor") == 5) heliMat.mainTexture = heliColor5;
		if(PlayerPrefs.GetInt("HeliColor") == 6) heliMat.mainTexture = heliColor6;
		if(PlayerPrefs.GetInt("HeliColor") == 7) heliMat.mainTexture = heliColor7;
		if(PlayerPrefs.GetInt("HeliColor") == 8) heliMat.mainTexture = heliColor8;
		// With nothing saved GetInt returns 0, so the material keeps its current texture and the
		// first click selects texture 1.
		colorSelector = PlayerPrefs.GetInt("HeliColor");
	}

	public void SetHeliColor () {
		colorSelector += 1;
		// Wraps around: from 8 the increment gives 9, which becomes 1.
		if(colorSelector > 8) colorSelector = 1;
		if(colorSelector == 1) {
			heliMat.mainTexture = heliColor1;
			PlayerPrefs.SetInt("HeliColor", 1);
		}
		if(colorSelector == 2) {
			heliMat.mainTexture = heliColor2;
			PlayerPrefs.SetInt("HeliColor", 2);
		}
		if(colorSelector == 3) {
			heliMat.mainTexture = heliColor3;
			PlayerPrefs.SetInt("HeliColor", 3);
		}
		if(colorSelector == 4) {
			heliMat.mainTexture = heliColor4;
			PlayerPrefs.SetInt("HeliColor", 4);
		}
		if(colorSelector == 5) {
			heliMat.mainTexture = heliColor5;
			PlayerPrefs.SetInt("HeliColor", 5);
		}
		if(colorSelector == 6) {
			heliMat.mainTexture = heliColor6;
			PlayerPrefs.SetInt("HeliColor", 6);
		}
		if(colorSelector == 7) {
			heliMat.mainTexture = heliColor7;
			PlayerPrefs.SetInt("HeliColor", 7);
		}
		if(colorSelector == 8) {
			heliMat.mainTexture = heliColor8;
			PlayerPrefs.SetInt("HeliColor", 8);
		}
	}
}
