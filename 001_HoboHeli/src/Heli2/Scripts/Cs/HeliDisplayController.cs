/*
 * Spins the main rotor about its local Y axis and the tail rotor about its local Z axis every
 * frame, at rates scaled by frame time.
 */
using UnityEngine;

[System.Serializable]
public class HeliDisplayController : MonoBehaviour
{
    public Transform mainRotor;
    public Transform tailRotor;
    public Transform shadow;
    
    public virtual void  Update()
    {
        Vector3 mainAngles = mainRotor.localEulerAngles;
        // 1080 degrees per second is three turns a second, so at 60 fps the main rotor gains 18
        // degrees per frame; the tail turns twice a second.
        mainAngles.y = mainRotor.localEulerAngles.y + 1080 * Time.deltaTime;
        mainRotor.localEulerAngles = mainAngles;
        Vector3 tailAngles = tailRotor.localEulerAngles;
        tailAngles.z = tailRotor.localEulerAngles.z + (360 * 2) * Time.deltaTime;
        tailRotor.localEulerAngles = tailAngles;
    }
}
