/*
 * Each release switches AnalogSticks between control modes 1 and 2, calls the matching mode setup
 * and Elicottero2.ControlsCheck, and swaps the X tilts of the two stick transforms between 30 and
 * 345 degrees. A coroutine unlocks the button 0.3 seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StickModeButton : MonoBehaviour
{
    public Elicottero2 heli;
    public AnalogSticks sticks;
    public int check;
    
    public StickModeButton()
    {
        check = 0;
    }
    
    public virtual void  Start()
    {
        useGUILayout = false;
    }
    
    public virtual void  Update()
    {
    }
    
    public virtual void  OnMouseUp()
    {
        if (check < 1)
        {
            check = 1;
            // Mode 1 becomes 2. Mode 2 becomes 3, wraps to 1 and then also enters the mode-1
            // branch below, so ControlsCheck runs twice on that path. A starting mode of 0 goes
            // straight to mode 1.
            sticks.controlMode = sticks.controlMode + 1;
            if (sticks.controlMode > 2)
            {
                sticks.controlMode = 1;
                heli.ControlsCheck();
            }
            
            if (sticks.controlMode == 2)
            {
                sticks.ControlMode2();
                heli.ControlsCheck();
                Vector3 leftAngles = sticks.levettaSinistra.localEulerAngles;
                leftAngles.x = 30;
                sticks.levettaSinistra.localEulerAngles = leftAngles;
                Vector3 rightAngles = sticks.levettaDestra1.localEulerAngles;
                rightAngles.x = 345;
                sticks.levettaDestra1.localEulerAngles = rightAngles;
            }
            
            if (sticks.controlMode == 1)
            {
                sticks.ControlMode1();
                heli.ControlsCheck();
                Vector3 rightAngles = sticks.levettaDestra1.localEulerAngles;
                rightAngles.x = 30;
                sticks.levettaDestra1.localEulerAngles = rightAngles;
                Vector3 leftAngles = sticks.levettaSinistra.localEulerAngles;
                leftAngles.x = 345;
                sticks.levettaSinistra.localEulerAngles = leftAngles;
            }
            
            // check stays 1 until TimeCheck clears it, so quick repeat clicks are ignored.
            StartCoroutine_Auto(TimeCheck());
        }
    }
    
    public virtual IEnumerator TimeCheck()
    {
        yield return new WaitForSeconds(0.3f);
        check = 0;
    }
}
