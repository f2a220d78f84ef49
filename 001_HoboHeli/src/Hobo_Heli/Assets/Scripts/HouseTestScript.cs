/*
 * Keeps this component's game object alive across scene loads; Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class HouseTestScript : MonoBehaviour
{
	public void Awake () {
		UnityEngine.Object.DontDestroyOnLoad(this);
	}
	
	public void Update () {
	}
}
