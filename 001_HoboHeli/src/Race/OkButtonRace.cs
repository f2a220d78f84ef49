/*
 * Dismisses the pre-race panel. On release it plays a click, unpauses time and flashes the pressed
 * texture. Then it hides the panel, disables the touch controller and starts the RaceBegin
 * coroutine.
 */
using System;
using UnityEngine;

[Serializable]
public class OkButtonRace : MonoBehaviour
{
	public Transform raceBeginGUI;
	public GUITouchController2 touchScript;
	public int check;
	public Texture2D regular;
	public Texture2D pressed;
	public Transform clickSound;

	public virtual void Update()
	{
	}

	public virtual System.Collections.IEnumerator OnMouseUp()
	{
		if (check < 1)
		{
			check = 1;
			clickSound.audio.Play();
			Time.timeScale = 1;
			guiTexture.texture = pressed;
			yield return new WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			// Resetting the latch lets the button respond to a later press.
			check = 0;
			touchScript.enabled = false;
			raceBeginGUI.gameObject.SetActiveRecursively(false);
			SceneControllerHeli sceneController = GameObject.Find("SceneController").GetComponent<SceneControllerHeli>();
			// The coroutine is started on the scene controller, so it belongs to that object and
			// not to this button.
			sceneController.StartCoroutine(sceneController.RaceBegin());
		}
	}

	public virtual void Main()
	{
	}
}
