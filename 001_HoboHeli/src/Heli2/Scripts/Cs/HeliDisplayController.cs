using UnityEngine;

[System.Serializable]
public class HeliDisplayController : MonoBehaviour
{
    public Transform mainRotor;
    public Transform tailRotor;
    public Transform shadow;
    
    public virtual void  Update()
    {
        float mainAngle = mainRotor.localEulerAngles.y + 1080 * Time.deltaTime;
        Vector3 mainAngles = mainRotor.localEulerAngles;
        mainAngles.y = mainAngle;
        mainRotor.localEulerAngles = mainAngles;
        float tailAngle = tailRotor.localEulerAngles.z + (360 * 2) * Time.deltaTime;
        Vector3 tailAngles = tailRotor.localEulerAngles;
        tailAngles.z = tailAngle;
        tailRotor.localEulerAngles = tailAngles;
    }
}
