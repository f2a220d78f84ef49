/*
 * Passes a mouse release on this object to the linked TrainingModeButton by starting its OnMouseUp
 * coroutine.
 */
using Boo.Lang;
using System;
using UnityEngine;


[Serializable]
public class TutorialFake : MonoBehaviour {
	public TrainingModeButton trainingButton;

	public void Update () {
	}

	public void OnMouseUp() {
		trainingButton.StartCoroutine(trainingButton.OnMouseUp());
	}
}
