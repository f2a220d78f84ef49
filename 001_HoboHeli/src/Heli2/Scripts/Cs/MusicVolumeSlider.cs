/*
 * Acts as a drag handle that sets the global audio volume. A press on its collider sets
 * touchActive, and while it is set Update maps the first touch's X to a handle position, a volume
 * and a bar width. LateUpdate then keeps the handle and the bar inside their ranges.
 */
using UnityEngine;

[System.Serializable]
public class MusicVolumeSlider : MonoBehaviour
{
    public GameObject musicClip;
    public GUITexture volumeBar;
    public int touchActive;
    public float diff;
    
    public MusicVolumeSlider()
    {
        touchActive = 0;
        diff = 0f;
    }
    
    public virtual void  LateUpdate()
    {
        if (transform.localPosition.x < 0.51f)
        {
            Vector3 position = transform.localPosition;
            position.x = 0.51f;
            transform.localPosition = position;
        }
        
        if (transform.localPosition.x > 0.75f)
        {
            Vector3 position = transform.localPosition;
            position.x = 0.75f;
            transform.localPosition = position;
        }
        
        if (volumeBar.pixelInset.width < 0)
        {
            Rect inset = volumeBar.pixelInset;
            inset.width = 0;
            volumeBar.pixelInset = inset;
        }
        
        if (volumeBar.pixelInset.width > 131)
        {
            Rect inset = volumeBar.pixelInset;
            inset.width = 131;
            volumeBar.pixelInset = inset;
        }
    }
    
    public virtual void  Update()
    {
        if (touchActive > 0)
        {
            iPhoneTouch touch = iPhoneInput.GetTouch(0);
            // The touch X is measured from 240 pixels and scaled by about 1/480, so a touch at 360
            // gives diff 0.25 and the handle, at 0.76, clamps to 0.75.
            diff = (touch.position.x - 240) * 0.002083f;
            Vector3 position = transform.localPosition;
            position.x = Mathf.Clamp(0.51f + diff, 0.51f, 0.75f);
            transform.localPosition = position;
            // The handle range 0.51 to 0.75 maps to a volume of 0 to about 0.98 (0.24 * 4.1).
            AudioListener.volume = (transform.localPosition.x - 0.51f) * 4.1f;
            // The same range maps to a bar width of 0 to about 131 pixels (0.24 * 546.42),
            // matching the cap in LateUpdate.
            float barWidth = (transform.localPosition.x - 0.51f) * 546.42f;
            Rect inset = volumeBar.pixelInset;
            inset.width = barWidth;
            volumeBar.pixelInset = inset;
        }
    }
    
    /// <summary>
    /// OnMouseDown and OnMouseUp bracket the drag, and Update reads touches only between them.
    /// </summary>
    public virtual void  OnMouseDown()
    {
        touchActive = 1;
    }
    
    public virtual void  OnMouseUp()
    {
        touchActive = 0;
    }
}
