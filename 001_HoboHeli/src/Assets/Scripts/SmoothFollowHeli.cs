/*
 * Chase camera for the helicopter. Each LateUpdate sets a height offset from pitch input, and in
 * scenarios 1 and 2 from altitude bands. It then eases toward a point behind and above target, in
 * target's local space, and looks at it with roll removed. Start reads the Scenario and Heli
 * PlayerPrefs to pick floor and distance presets. DestroyHeli, Inside and RegularFollow switch
 * among crash, cockpit and chase presets.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class SmoothFollowHeli : MonoBehaviour
{

    public Transform target;
    public Transform heliFar;
    public float distance = 3.0f;
    public float height = 3.0f;
    public float damping = 5.0f;
    public bool smoothRotation = true;
    public float rotationDamping = 10.0f;

    public Transform insideTarget;
    public bool inside = false;

    public AnalogSticks analog;
    private Vector3 wantedPosition;

    private Quaternion wantedRotation;

    public Elicottero2 heliScript;
    public int houseFloor = 0;

    public bool destroyed = false;

    public bool proMode;
    public int scenario;

    public System.Collections.IEnumerator Start()
    {
        // Scenario 1 starts on house floor 2.
        scenario = PlayerPrefs.GetInt("Scenario");
        if (scenario == 1)
            houseFloor = 2;

		// Until this one-second wait ends, distance keeps its inspector value; the Heli preset
		// applies afterwards.
		yield return new WaitForSeconds(1);		
		TargetSetup();
        // Heli values other than 1 or 2 leave the inspector presets in place.
        if(PlayerPrefs.GetInt("Heli") == 2)
            ProHeli();
        if(PlayerPrefs.GetInt("Heli") == 1)
            RegHeli();
    }

    public void TargetSetup()
    {
    }

    public void LateUpdate()
    {
        // Pitching forward lowers the camera: pitch 1 gives height 0.2 - 0.1 = 0.1. Zero pitch
        // leaves height unchanged.
        if (analog.pitchInput > 0 && !inside && !destroyed)
            height = 0.2f - analog.pitchInput / 10;

        if (analog.pitchInput < 0 && !inside && !destroyed)
            height = 0.2f;


        if (scenario == 1)
        {

            // The else below pairs with the altitude test, not the floor test.
            if (houseFloor == 1 && !inside && !destroyed)
            if (target.position.y > 4.4f)
            {
                // Above 4.4 the collider turns solid and the offset sinks 0.05 per second to -0.2;
                // below that it is a trigger and rises to 0.2.
                collider.isTrigger = false;
                height = height - 0.05f*Time.deltaTime;
                if (height < 0.2f * -1)
                    height = 0.2f * -1;
            }
            else
            {
                collider.isTrigger = true;
                height = height + 0.05f*Time.deltaTime;
                if (height > 0.2f)
                    height = 0.2f;
            }

            // This low band applies on any floor; below 0.1 the offset is zeroed and the collider
            // turns solid.
            if (target.position.y < 1 && !destroyed)
            if (target.position.y < 0.1f)
            {
                collider.isTrigger = false;
                height = 0;
            }
            else
            {
                collider.isTrigger = true;
                height = height -0.2f*Time.deltaTime;
                if (height < 0.05f)
                    height = 0.05f * -1;
            }
        }

        if (scenario == 1)
            if (houseFloor == 2 && !inside && !destroyed)
            {
                // Floor 2 uses the same scheme with bands at 13.2 and 7.1, and caps the rise at
                // 0.15.
                if (target.position.y > 13.2f)
                {
                    collider.isTrigger = false;
                    height = height - 0.05f*Time.deltaTime;
                    if (height < 0.2f * -1)
                        height = 0.2f * -1;
                }
                else
                {
                    collider.isTrigger = true;
                    height = height + 0.05f*Time.deltaTime;
                    if (height > 0.15f)
                        height = 0.15f;
                }


                if (target.position.y < 7.7f)
                    if (target.position.y < 7.1f)
                    {
                        collider.isTrigger = false;
                        height = 0;
                    }
                    else
                    {
                        collider.isTrigger = true;
                        height = height - 0.15f * Time.deltaTime;
                        if (height < 0.05f)
                            height = 0.05f * -1;
                    }
            }


            // At exactly 14.2 neither test matches, so isTrigger keeps its previous state.
            if (scenario == 2)
            {
                if (target.position.y > 14.2f)
                    collider.isTrigger = false;

                if (target.position.y < 14.2f)
                    collider.isTrigger = true;
            }
        

        // TransformPoint follows the helicopter's yaw, pitch and scale; regular distance 0.45 puts
        // the point 0.45 local units behind and height units above.
        wantedPosition = target.TransformPoint(0, height, -distance);

        // With Inside's damping of 100, t exceeds 1 at normal frame rates and Lerp clamps it, so
        // the camera snaps.
        transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);

        if (smoothRotation)
        {
            // Using target.up keeps the look direction relative to the helicopter's orientation.
            wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
        }
        else transform.LookAt(target, target.up);


        // Zeroing local z strips any roll the look rotation produced, keeping the horizon level.
        Vector3 wantedAngles = transform.localEulerAngles;
        wantedAngles.z = 0;
        transform.localEulerAngles = wantedAngles;

    }

    public void ProHeli()
    {
        proMode = true;
        rotationDamping = 3;
        distance = 0.5f;
    }
    public void RegHeli()
    {
        proMode = false;
        rotationDamping = 2.4f;
        distance = 0.45f;
    }

    public void DestroyHeli()
    {
        // destroyed blocks every pitch and altitude adjustment, so height stays 0.5, and damping
        // 0.1 leaves the camera trailing slowly.
        destroyed = true;
        height = 0.5f;
        distance = 0.95f;
        collider.isTrigger = false;
        damping = 0.1f;
    }

    public void Inside()
    {
        // Tiny offsets and damping 100 lock the camera onto the cockpit target.
        inside = true;
        target = insideTarget;
        distance = 0.02f;
        height = 0.005f;
        rotationDamping = 6;
        damping = 100;
    }

    public void RegularFollow()
    {
        inside = false;
        target = heliFar;
        if(!proMode)
            RegHeli();
        else
            ProHeli();
        // Damping returns to 3, not the field's default of 5.
        height = 0.2f;
        damping = 3;
    }
	
    public void Main () {
    
	}
}
