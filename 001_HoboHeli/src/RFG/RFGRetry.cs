/*
 * A retry button. On release it plays a click, unpauses time and flashes the pressed texture. Then
 * it shows the loading screen and loads the level stored in the Scenario preference.
 */
using System;
using UnityEngine;

[Serializable]
public class RFGRetry : MonoBehaviour
{
	public Texture2D regular;
	public Texture2D pressed;
	public int check;
	public Transform clickSound;
	public GameObject loadingGui;

	public virtual void Update()
	{
	}

	public virtual System.Collections.IEnumerator OnMouseUp()
	{
		if (check < 1)
		{
			check = 1;
			clickSound.audio.Play();
			// Time scale must be 1 first, or the 0.2-second WaitForSeconds would never finish
			// while the game is paused.
			Time.timeScale = 1;
			guiTexture.texture = pressed;
			yield return new WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			loadingGui.active = true;
			if (PlayerPrefs.GetInt("Scenario") == 1)
			{
				Application.LoadLevel(1);
			}
			else if (PlayerPrefs.GetInt("Scenario") == 2)
			{
				Application.LoadLevel(2);
			}
			else if (PlayerPrefs.GetInt("Scenario") == 3)
			{
				Application.LoadLevel(3);
			}
		}
	}

	public virtual void Main()
	{
	}
}
