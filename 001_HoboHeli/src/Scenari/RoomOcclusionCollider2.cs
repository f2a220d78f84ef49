/*
 * When an object tagged Player enters this trigger, calls SetRoom2 on the camera mover. Other
 * colliders are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class RoomOcclusionCollider2 : MonoBehaviour
{
	public PointOfViewMove cameraMover;

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			cameraMover.SetRoom2();
		}
	}

	public virtual void Main()
	{
	}
}
