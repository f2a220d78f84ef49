/*
 * On any trigger entry, stores thisRoom as the scene controller's current room. It then asks the
 * camera view and after that the scene controller to check it.
 */
using System;
using UnityEngine;

[Serializable]
public class RoomCollider : MonoBehaviour
{
	public SceneControllerHeli sceneController;
	public int thisRoom;
	public PointOfViewMove cameraView;

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter()
	{
		sceneController.room = thisRoom;
		cameraView.CheckRoom();
		sceneController.CheckRoom();
	}

	public virtual void Main()
	{
	}
}
