/*
 * Passes a mouse release on this object to the linked StartRaceButton by starting its OnMouseUp
 * coroutine.
 */
using Boo.Lang;
using System;
using UnityEngine;


[Serializable]
public class RaceStartFake : MonoBehaviour {
	public StartRaceButton realButton;

	public void Update () {
	}

	public void OnMouseUp() {
		realButton.StartCoroutine(realButton.OnMouseUp());
	}
}
