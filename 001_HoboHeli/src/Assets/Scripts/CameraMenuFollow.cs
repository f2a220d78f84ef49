/*
 * Moves the intro camera through a chain of trigger waypoints. Start aims it at waypoint1 and sets
 * it moving. Each LateUpdate turns it toward the current target and pushes it forward along its
 * own facing, so it flies toward that target. OnTriggerEnter picks the next target by the name of
 * the object it touches. The first time it reaches cameraWaypoint3, it stops, glides toward
 * finalPosition, brings in the main menu and starts the TV with a delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

// INTRO camera ;))
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class CameraMenuFollow : MonoBehaviour {
    public Transform target;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
    public bool move = false;
    /// <summary>
    /// One-shot guard: Start sets it true and the cameraWaypoint3 branch clears it, so the menu and
    /// TV sequence runs once.
    /// </summary>
    bool never;
    public Quaternion finalRotation;
    public Vector3 finalPosition;
    public float smooth = .3f;
    private float yVelocity = 0.0F;
    private Quaternion rotation;
    public Transform waypoint1;
    public Transform waypoint2;
    public Transform waypoint3;
    public Transform waypoint4;
    public bool finalSetup = false;
    public Transform waypoint10;
    public Transform waypoint11;
	
    public float moveSpeed = 0f;
    public TvScreenController tv;
    public MenuGUiController guiController;
    public void LateUpdate () {
        if (!target)
            return;

        // Calculate the current rotation angles
        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;

        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;

        // Damp the height
        currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
 				
        // Slerp to the desired rotation over time
        rotation = Quaternion.LookRotation (target.position - transform.position);
        // Each frame closes a fraction of the remaining angle, about 5% at 60 fps with damping 3,
        // so the turn eases out instead of ending at a fixed time.
        transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotationDamping);
		
        // Moving along local forward while facing the target steers the camera toward it; with
        // moveSpeed left at 0 nothing moves.
        if(move)transform.Translate(Vector3.forward*Time.deltaTime*moveSpeed);
		
        // With t equal to deltaTime, about 1.6% of the remaining gap closes per frame at 60 fps.
        if(finalSetup)transform.position = Vector3.Lerp(transform.position,finalPosition,Time.deltaTime);
		
    }
 	
    public void Update () {

    }


    public void Start () {
        finalRotation.eulerAngles = new Vector3(34.1528f,204.5993f,0.8695746f);
        // After the sign flips this is (-7.733894, 8.473289, -6.855018).
        finalPosition = new Vector3(7.733894f*-1f,8.473289f,6.855018f*-1);
        never = true;
        move = true;
        target = waypoint1;
    }


    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "cameraWaypoint1")
            target = waypoint2;

        if (other.gameObject.name == "cameraWaypoint2")
            target = waypoint3;

        if (other.gameObject.name == "cameraWaypoint3")
        {
            move = false;
            // A lower damping slows the final turn onto the last target.
            rotationDamping = 0.6f;

            if (never)
            {
                finalSetup = true;
                guiController.MainMenuIn();
				StartCoroutine(TvOn());
                never = false;
            }
        }

        if (other.gameObject.name == "cameraWaypoint10")
        {
			move = false;
			target = waypoint11;
        }
    }
 

    public void Loading(){
        move = true;
    }
    public IEnumerator TvOn()
    {
        // Runs the TV coroutine on tv itself, so its lifetime follows that component and not this
        // camera.
        yield return new WaitForSeconds(1.2f);
        tv.StartCoroutine(tv.TvOn());
    }
	
    public void Main () {
    
	}
}
