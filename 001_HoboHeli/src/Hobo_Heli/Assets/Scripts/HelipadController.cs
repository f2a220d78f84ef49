/*
 * Spins the radar about its local y axis at 130 degrees per second.
 */
using System;
using UnityEngine;

[Serializable]
public class HelipadController : MonoBehaviour {
	public Transform radar;
	public HelipadController() {
	}
	
	public void Update () {
		radar.Rotate(0, 130*Time.deltaTime,0);
	}
}
