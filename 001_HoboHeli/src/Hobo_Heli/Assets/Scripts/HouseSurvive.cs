/*
 * Keeps this game object alive when a new scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class HouseSurvive : MonoBehaviour
{
	public void Awake () {
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}
}
