/*
 * Passes a mouse release on this object to the linked HighScoresButton by starting its OnMouseUp
 * coroutine.
 */
using Boo.Lang;
using System;
using UnityEngine;


[Serializable]
public class HighScoreFake : MonoBehaviour {
	public HighScoresButton realButton;

	public void Update () {
	}

	public void OnMouseUp() {
		realButton.StartCoroutine(realButton.OnMouseUp());
	}
}
