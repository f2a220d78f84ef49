/*
 * Passes a mouse release on this object to the linked RaceModeButton by starting its OnMouseUp
 * coroutine.
 */
using Boo.Lang;
using System;
using UnityEngine;


[Serializable]
public class RaceFake : MonoBehaviour {
	public RaceModeButton realButton;

	public void Update () {
	}

	public void OnMouseUp() {
		realButton.StartCoroutine(realButton.OnMouseUp());
	}
}
