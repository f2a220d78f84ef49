/*
 * Places mainCamera at one of thirteen room anchor transforms, chosen by sceneController.room.
 * CheckRoom reads the room number and calls the matching SetRoom method. That method stores the
 * room's position in camera_to and sets moveCheck. Update then pins the camera there every frame.
 * Start begins at room 1.
 */
using UnityEngine;


[System.Serializable]

public class PointOfViewMove : MonoBehaviour {

    public Vector3 camera_from;
    public Vector3 camera_to;
    public GameObject mainCamera;

    public SceneControllerHeli sceneController;

    public Transform room1;
    public Transform room2;
    public Transform room3;
    public Transform room4;
    public Transform room5;
    public Transform room6;
    public Transform room7;
    public Transform room8;
    public Transform room9;
    public Transform room10;
    public Transform room11;
    public Transform room12;
    public Transform room13;

    /// <summary>
    /// 0 leaves the camera alone and 1 pins it each frame; no method here sets it back to 0.
    /// </summary>
    public int moveCheck = 0;


    // Use this for initialization
    public void Start () {
        // Skips the GUI layout pass for this behaviour.
        useGUILayout = false;
        SetRoom1();
    }
	
    // Update is called once per frame
    public void Update () {
        // Vector3.Lerp clamps t to 0..1, so 1.2 yields camera_to exactly: the camera jumps to the
        // room and camera_from has no effect.
        if (moveCheck == 1)
            mainCamera.transform.position = Vector3.Lerp(camera_from, camera_to, 1.2f);


    }

    public void CheckRoom()
    {
        // Room numbers outside 1 to 13 hit the default and leave the camera where it is.
        switch (sceneController.room)
        {
            case 1:
                SetRoom1(); break;
            case 2:
                SetRoom2(); break;
            case 3:
                SetRoom3(); break;
            case 4:
                SetRoom4(); break;
            case 5:
                SetRoom5(); break;
            case 6:
                SetRoom6(); break;
            case 7:
                SetRoom7(); break;
            case 8:
                SetRoom8(); break;
            case 9:
                SetRoom9(); break;
            case 10:
                SetRoom10(); break;
            case 11:
                SetRoom11(); break;
            case 12:
                SetRoom12(); break;
            case 13:
                SetRoom13(); break;
            default:
                break;

        }
    }


    /// <summary>
    /// Every SetRoom method follows this pattern and needs its room transform assigned in the
    /// inspector.
    /// </summary>
    public void SetRoom2()
    {
        camera_to = room2.transform.position;
        moveCheck = 1;
    }

    public void SetRoom1()
    {
        camera_to = room1.transform.position;
        moveCheck = 1;
    }

    public void SetRoom3()
    {
        camera_to = room3.transform.position;
        moveCheck = 1;
    }

    public void SetRoom4()
    {
        camera_to = room4.transform.position;
        moveCheck = 1;
    }

    public void SetRoom5()
    {
        camera_to = room5.transform.position;
        moveCheck = 1;
    }

    public void SetRoom6()
    {
        camera_to = room6.transform.position;
        moveCheck = 1;
    }

    public void SetRoom7()
    {
        camera_to = room7.transform.position;
        moveCheck = 1;
    }

    public void SetRoom8()
    {
        camera_to = room8.transform.position;
        moveCheck = 1;
    }

    public void SetRoom9()
    {
        camera_to = room9.transform.position;
        moveCheck = 1;
    }

    public void SetRoom10()
    {
        camera_to = room10.transform.position;
        moveCheck = 1;
    }

    public void SetRoom11()
    {
        camera_to = room11.transform.position;
        moveCheck = 1;
    }

    public void SetRoom12()
    {
        camera_to = room12.transform.position;
        moveCheck = 1;
    }

    public void SetRoom13()
    {
        camera_to = room13.transform.position;
        moveCheck = 1;
    }

	
    public void Main () {
    
	}
}
