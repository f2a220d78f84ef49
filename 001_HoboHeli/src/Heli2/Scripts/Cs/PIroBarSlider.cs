/*
 * Lets the player drag a slider to set piroRate on the Elicottero2 object, shows the value as a
 * bar width and saves it per helicopter on release. OnEnable places the handle and the bar from
 * the helicopter's current rate. While the slider is held, Update turns the touch X into a handle
 * position, a rate and a bar width. LateUpdate keeps the handle and the bar within bounds.
 */
using UnityEngine;

[System.Serializable]
public class PIroBarSlider : MonoBehaviour
{
    public GameObject musicClip;
    public GUITexture piroBar;
    public int touchActive;
    public float diff;
    public Elicottero2 heliMain;
    public int heli;
    public float piroRate;
    
    public PIroBarSlider()
    {
        touchActive = 0;
        diff = 0f;
    }
    
    public virtual void  Start()
    {
        // heli selects the preference key that OnMouseUp writes; values other than 1 or 2 save
        // nothing.
        heli = PlayerPrefs.GetInt("Heli");
    }
    
    public virtual void  OnEnable()
    {
        Vector3 position = transform.localPosition;
        // This inverts the Update mapping: a rate of 1.5 gives 0.51 + 1.5 / 12.3, about 0.632, and
        // a bar of about 66 pixels.
        position.x = 0.51f + heliMain.piroRate / 4.1f / 3;
        transform.localPosition = position;
        float barWidth = (transform.localPosition.x - 0.51f) * 546.42f;
        Rect inset = piroBar.pixelInset;
        inset.width = barWidth;
        piroBar.pixelInset = inset;
    }
    
    public virtual void  LateUpdate()
    {
        // The lower bound is 0.515, not the 0.51 used in the formulas, so a clamped handle gives a
        // rate of about 0.06 rather than 0.
        if (transform.localPosition.x < 0.515f)
        {
            Vector3 position = transform.localPosition;
            position.x = 0.515f;
            transform.localPosition = position;
        }
        
        if (transform.localPosition.x > 0.75f)
        {
            Vector3 position = transform.localPosition;
            position.x = 0.75f;
            transform.localPosition = position;
        }
        
        if (piroBar.pixelInset.width < 0)
        {
            Rect inset = piroBar.pixelInset;
            inset.width = 0;
            piroBar.pixelInset = inset;
        }
        
        if (piroBar.pixelInset.width > 131)
        {
            Rect inset = piroBar.pixelInset;
            inset.width = 131;
            piroBar.pixelInset = inset;
        }
    }
    
    public virtual void  Update()
    {
        if (touchActive > 0)
        {
            iPhoneTouch touch = iPhoneInput.GetTouch(0);
            // This is the same touch mapping as the volume slider: the handle sits at 0.51 plus
            // (touch X minus 240) / 480, so a touch X of 300 gives about 0.635.
            diff = (touch.position.x - 240) * 0.002083f;
            Vector3 position = transform.localPosition;
            position.x = 0.51f + diff;
            transform.localPosition = position;
            if (transform.localPosition.x < 0.515f)
            {
                Vector3 minPosition = transform.localPosition;
                minPosition.x = 0.515f;
                transform.localPosition = minPosition;
            }
            
            if (transform.localPosition.x > 0.75f)
            {
                Vector3 maxPosition = transform.localPosition;
                maxPosition.x = 0.75f;
                transform.localPosition = maxPosition;
            }
            
            // Across 0.515 to 0.75 the rate spans about 0.06 to 2.95. It is written to heliMain on
            // every frame of the drag, not only on release.
            piroRate = (transform.localPosition.x - 0.51f) * 4.1f * 3;
            heliMain.piroRate = piroRate;
            float barWidth = (transform.localPosition.x - 0.51f) * 546.42f;
            Rect inset = piroBar.pixelInset;
            inset.width = barWidth;
            piroBar.pixelInset = inset;
        }
    }
    
    public virtual void  OnMouseDown()
    {
        touchActive = 1;
    }
    
    public virtual void  OnMouseUp()
    {
        touchActive = 0;
        // The preference is written once per release, using the rate from the last dragged frame.
        if (heli == 1)
        {
            PlayerPrefs.SetFloat("RegHeliPiro", piroRate);
        }
        
        if (heli == 2)
        {
            PlayerPrefs.SetFloat("ProHeliPiro", piroRate);
        }
        
    }
}
