/*
 * Checkpoint trigger with the same five-second stay timer as the first one, but with no blinking
 * or sound; when it completes, it calls the controller's Step5.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TrainingCollider2 : MonoBehaviour{
public float endTime = 0.0f;
public bool on;
public bool completed;
public TrainingModeController trainingController;
public void Start(){

}

public void Update(){
// Once completed is set, OnTriggerStay no longer sets on, so this calls Completed only one time.
if(on == true && Time.time > endTime){
	completed = true;
	on = false;
	Completed();
}
}

public void OnTriggerEnter(Collider other) {
    if (other.gameObject.CompareTag("Player")){
    if(!completed)
    	endTime = Time.time + 5;
    
    }
}

public void OnTriggerStay(Collider other) {
    if (other.gameObject.CompareTag("Player")){
    if(!completed)
    	on = true;
    }
}

public void OnTriggerExit() {

    on = false;
    
}

public void Completed(){
	trainingController.Step5();
}
}
