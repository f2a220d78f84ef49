using UnityEngine;

/**
 * Controls whether a touch has been detected over a given touchable object
 * touch controller
 */
[System.Serializable]
public class TouchController : MonoBehaviour
{
	/**
	 * When we need accurate boolean
	 * 
	 * booleans to determine whether a touch has been detected
	 */
	public bool detectOnMouseOver = false;
	
	public bool wasMouseDownInPrevFrame = false;
	public bool wasMouseOverInPrevFrame = false;
	
	private GUIElement prevFrameElement;
	
	
	/**
	 * important to implement this method to send touch information
	 * to the object that is receiving touch
	 */
	public GUIElement FindGUIElement(Camera camera, Vector3 mousePosition)
	{
		// A pointer outside this camera's pixel rect, or a camera without a GUILayer, yields no
		// element.
		if (!camera.pixelRect.Contains(mousePosition))
			return null;
		
		GUILayer guiLayer = camera.GetComponent<GUILayer>();
		
		if (!guiLayer)
			return null;
		
		return guiLayer.HitTest(mousePosition);
	}
	
	/**
	 * Update event monitors changes every frame
	 */
	public void Update()
	{
		if (detectOnMouseOver)
		{
			GUIElement element = FindGUIElement(Camera.main, Input.mousePosition);
					
			if (element)
			{
				// When the pointer moves straight from one element to another, OnMouseExit goes to
				// the old element before OnMouseOver goes to the new one.
				if (wasMouseOverInPrevFrame && element != prevFrameElement)
				{
					prevFrameElement.SendMessage("OnMouseExit", null, SendMessageOptions.DontRequireReceiver);
					wasMouseOverInPrevFrame = false;
				}
				
				if (!wasMouseOverInPrevFrame)
				{
					wasMouseOverInPrevFrame = true;
					element.SendMessage("OnMouseOver", null, SendMessageOptions.DontRequireReceiver);
				}
			
				if (Input.GetMouseButtonDown(0))
				{
					// GetMouseButtonDown is true only on the press frame. The flag makes sure each
					// press sends a single OnMouseDown.
					if (!wasMouseDownInPrevFrame)
					{
						wasMouseDownInPrevFrame = true;
						element.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
					}
				}
				else
				{
					// In hover mode, OnMouseUp goes to the element under the pointer at release,
					// which may differ from the one pressed.
					if (wasMouseDownInPrevFrame && !Input.GetMouseButton(0))			
					{
						element.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
						wasMouseDownInPrevFrame = false;
					}
				}
					
					// This is only updated while something is under the pointer, so the last
					// hovered element still receives OnMouseExit.
					prevFrameElement = element;
			}
			else
			{
				if (wasMouseOverInPrevFrame)
				{
					prevFrameElement.SendMessage("OnMouseExit", null, SendMessageOptions.DontRequireReceiver);
					wasMouseOverInPrevFrame = false;
				}
			}
		}
		else
		{	
			if (Input.GetMouseButtonDown(0))
			{
				GUIElement element = FindGUIElement(Camera.main, Input.mousePosition);
					
				if (element && !wasMouseDownInPrevFrame)
				{
					wasMouseDownInPrevFrame = true;
					element.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
					prevFrameElement = element;
				}
			}
			else
			{
				if (wasMouseDownInPrevFrame && !Input.GetMouseButton(0))			
				{
						// Outside hover mode, the release goes to the element where the press
						// started.
						prevFrameElement.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
						wasMouseDownInPrevFrame = false;
				}
			}
		}
	}
}
