/*
 * Passes a mouse release on this object to the linked SimulationModeButton by starting its
 * OnMouseUp coroutine.
 */
using Boo.Lang;
using System;
using UnityEngine;


[Serializable]
public class Freefake : MonoBehaviour {
	public SimulationModeButton realButton;

	public void Update () {
	}

	public void OnMouseUp() {
		realButton.StartCoroutine(realButton.OnMouseUp());
	}
}
