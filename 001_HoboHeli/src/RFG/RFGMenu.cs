/*
 * A clickable element. When the mouse is released and check is below 1, it sends DoPurchase to
 * itself and its parents.
 */
using System;
using UnityEngine;

[Serializable]
public class RFGMenu : MonoBehaviour
{
	public Texture2D regular;
	public Texture2D pressed;
	public int check;
	public Transform clickSound;
	public GameObject loadingGui;

	public virtual void Update()
	{
	}

	public virtual void OnMouseUp()
	{
		if (check < 1)
		{
			SendMessageUpwards("DoPurchase");
		}
	}

	public virtual void Main()
	{
	}
}
