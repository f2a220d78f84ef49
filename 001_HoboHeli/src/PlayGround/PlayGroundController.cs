/*
 * Watches how far the helicopter strays from the scene centre. Past maxDist it shows a grain
 * effect and a low-signal marker for four seconds, restarts the scene, then hides both again.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayGroundController : MonoBehaviour
{
	public Transform grainEffect;
	public Transform sceneCenter;
	public Transform heli;
	public int dist;
	public Transform lowSignal;
	public Elicottero2 heliScript;
	public int check;
	public SceneControllerHeli sceneController;
	public int maxDist;
	public bool distCheck;

	public virtual void Update()
	{
		dist = (int)Vector3.Distance(sceneCenter.position, heli.position);
		if (dist > maxDist)
		{
			// This runs every frame while the helicopter is out of range. The check latch in
			// ActivateGrain makes the repeated starts do nothing.
			StartCoroutine(ActivateGrain());
		}
	}

	public virtual System.Collections.IEnumerator ActivateGrain()
	{
		if (check < 1)
		{
			check = 1;
			grainEffect.gameObject.SetActiveRecursively(true);
			grainEffect.gameObject.BroadcastMessage("ActivateHeavyGrain");
			heliScript.signal = 0;
			lowSignal.gameObject.active = true;
			yield return new WaitForSeconds(4);
			sceneController.Restart();
			// The latch is cleared only here, after the restart, so a new grain sequence cannot
			// begin before then.
			DeactivateGrain();
		}
	}

	public virtual void DeactivateGrain()
	{
		check = 0;
		grainEffect.gameObject.BroadcastMessage("DeactivateHeavyGrain");
		grainEffect.gameObject.SetActiveRecursively(false);
		heliScript.signal = 1;
		lowSignal.gameObject.active = false;
	}

	public virtual void Main()
	{
	}
}
