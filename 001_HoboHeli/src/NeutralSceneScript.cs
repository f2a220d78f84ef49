/*
 * Loads scene index 3 as soon as this object starts.
 */
using Boo.Lang;
using System;
using UnityEngine;


[Serializable]
public class NeutralSceneScript : MonoBehaviour {
	public void Start () {
		Application.LoadLevel(3);
	}

	public void Update () {
	}
}
