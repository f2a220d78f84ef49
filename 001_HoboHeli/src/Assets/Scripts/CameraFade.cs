/*
 * Animates the alpha of blackScreen's GUI texture by smoothstep: fadeOut and fadeIn set the start
 * time and the alpha range, and Update advances the fade until FadeTime passes 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CameraFade : MonoBehaviour
{
	public GameObject blackScreen;
	public float FadeSpeed = 5;
	private float FadeStartTime = 0;
	private float FadeTime = 0;
	private float fromAlpha = 0;
	private float toAlpha = 0;

	public void Update()
	{
		// At FadeSpeed 5 a fade lasts 0.2 s, and the first frame past 1 still writes the clamped
		// final alpha.
		if (FadeTime > 1) return;
		FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
		Color _color = blackScreen.guiTexture.color;
		_color.a = Mathf.SmoothStep(fromAlpha, toAlpha, FadeTime);
		blackScreen.guiTexture.color = _color;
	}

	public void fadeOut()
	{
		FadeStartTime = Time.time;
		FadeTime = 0;
		fromAlpha = 0;
		toAlpha = 1;
	}

	public void fadeIn()
	{
		FadeStartTime = Time.time;
		FadeTime = 0;
		fromAlpha = blackScreen.guiTexture.color.a;
		toAlpha = 0;
	}
}
