/*
 * On start, finds the object tagged Player and copies this scene's checkpointTime into its
 * Elicottero2 component.
 */
using System;
using UnityEngine;

[Serializable]
public class RaceController : MonoBehaviour
{
	public GameObject helicopter;
	public Elicottero2 heliScript;
	public int checkpointTime;

	public virtual void Start()
	{
		helicopter = GameObject.FindWithTag("Player");
		heliScript = helicopter.GetComponent<Elicottero2>();
		heliScript.checkpointTime = checkpointTime;
	}

	public virtual void Main()
	{
	}
}
