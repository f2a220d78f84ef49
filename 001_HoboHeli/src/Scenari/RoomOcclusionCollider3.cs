/*
 * When an object tagged Player enters this trigger, calls SetRoom3 on the camera mover. Other
 * colliders are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class RoomOcclusionCollider3 : MonoBehaviour
{
	public PointOfViewMove cameraMover;

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			cameraMover.SetRoom3();
		}
	}

	public virtual void Main()
	{
	}
}
