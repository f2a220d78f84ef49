/*
 * Keeps a fixed camera aimed at target while cameraMode is 0 or below. It narrows the field of
 * view as the target moves away. ProHeli widens the base view.
 */
using UnityEngine;

[System.Serializable]

public class FixedCameraLookAt : MonoBehaviour
{
    public Transform target;
    public float damping = 6.0f;
    public bool smooth = true;
    public GameObject helicopter;
    public int cameraMode = 0;
    public float heliSpeedSmooth = 0;
    public float heliDistance = 0;
    public Transform controlSticks;
    public float test = 0;
    public float test2 = 0;
    public Transform arrow;

    public int mainField = 30;

    public float turnSpeed = 3f;
    public float maxTurnLean = 10;
    public float maxTilt = 50;
    public float sensitivity = 0.5f;
    public float forwardForce = 1f;

    private float normalizedSpeed = 0.2f;

    private Vector3 euler = Vector3.forward;

    public void LateUpdate()
    {


        if (cameraMode < 1)
        {
            float targetDistance = Vector3.Distance(target.position, transform.position);

            // For example, mainField 30 at 10 units gives 19 degrees; from about 26.4 units the
            // clamp below holds it at 1.
            camera.fieldOfView = (mainField - (targetDistance * 1.1f));
            if (camera.fieldOfView < 1)
                camera.fieldOfView = 1;
            if (target)
                if (smooth)
                {
                    // Look at and dampen the rotation
                    Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                    // Slerp by deltaTime*damping eases the aim, about 10% of the angle per frame
                    // at 60 fps with damping 6.
                    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
                }
                else
                {
                    // Just lookat
                    transform.LookAt(target);
                }

        }

    }

    public void Start()
    {

    }
    public void ProHeli()
    {
        // Raising the base from 30 to 40 widens the view by 10 degrees at every distance.
        mainField = 40;
    }


    public void FixedUpdate()
    {

    }
	
    public void Main () {
    
	}
}
