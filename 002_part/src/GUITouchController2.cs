/*
 * When the left mouse button goes down, hit-tests the main camera's GUI layer at the cursor and
 * sends OnMouseDown to any GUI element found.
 */
using UnityEngine;

public class GUITouchController2 : MonoBehaviour {
	
	GUIElement FindGUIElement (Camera camera, Vector3 mousePosition){
		Rect cameraRect = camera.pixelRect;
		// Clicks outside this camera's viewport return null without a hit test.
		if(!cameraRect.Contains(mousePosition))
			return null;
		
		GUILayer guiLayer = camera.GetComponent<GUILayer>();
		
		if(!guiLayer)
			return null;
		
		return guiLayer.HitTest(mousePosition);
	}
	
	void Start () {
	}

	void Update () {
                if(Input.GetMouseButtonDown(0))
                {
                        GUIElement hit = FindGUIElement(Camera.main, Input.mousePosition);
                        if(hit)
                        	hit.SendMessage("OnMouseDown");

                }
	
	}


	
}
