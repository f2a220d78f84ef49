using UnityEngine;
using System.Collections;

/**
 * Manages the Navigator, or arrow that points to each checkpoint in the game
 */
[System.Serializable]
public class ArrowController : MonoBehaviour {

     public Transform target;
     public float damping = 6.0f;
     public bool smooth = true;

     //used for scrolling checkpoint UI on the right button
     public Elicottero2 checkpoint;
     
     //used for traning mode of game
     public int start = 0;
     public TrainingModeController trainingController;
     
     public Quaternion rotation;
     
     /// <summary>
     /// Runs as a coroutine. For the first two seconds start stays 0, so LateUpdate leaves the
     /// arrow alone. Any GameMode other than 2 or 0 also leaves start at 0, and the arrow never
     /// turns.
     /// </summary>
     public IEnumerator Start()
	 {
		start = 0;

		yield return new WaitForSeconds(2.0f);
		
		//start = 1 for a normal game
		if(PlayerPrefs.GetInt("GameMode") == 2)
			start = 1;
		
		//start = 2 for training game
		if(PlayerPrefs.GetInt("GameMode") == 0)
		{
			// This depends on the training object having the instantiated name "Training(Clone)".
			// If Find returns null, GetComponent throws and start is never set to 2.
			trainingController = GameObject.Find("Training(Clone)").GetComponent<TrainingModeController>();
				 
			start = 2;
		}

	 }
     
	 /**
	 * we use LateUpdate a bpoint moves after the helicopter has moved in this script
	 */
     public void LateUpdate () {
	 
		 /**
		 * normal game logic
		 */
         if (start == 1) 
         {
         	target = checkpoint.activeCheckpoint.transform;
			
	     	if (target)
	     	{
				if(smooth){
				    // Slerp uses Time.deltaTime * damping as its fraction. At 60 fps with damping
				    // 6, that is 0.1, so each frame closes a tenth of the remaining angle.
				    rotation = Quaternion.LookRotation(target.position - transform.position);
				    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
				}
		 
				else{
					transform.LookAt(target);
				}
			}
		}
		
		/**
		 * Training game logic
		 */
		if(start == 2)
		{
			target = trainingController.activeCheckpoint.transform;
			
			if (target)
			{
				if(smooth){
				    rotation = Quaternion.LookRotation(target.position - transform.position);
				    transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
				}
		 
				else{
					transform.LookAt(target);
				}
			}
		}

	}
}
