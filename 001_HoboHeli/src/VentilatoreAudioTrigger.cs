/*
 * While the player is inside this trigger, sets the fan volume to 0.9 minus distance/10, so 4
 * units away gives 0.5; leaving drops it to 0.05.
 */
using UnityEngine;
using System;

[System.Serializable]
public class VentilatoreAudioTrigger : MonoBehaviour{

public Transform fanAudio;

public void Update(){



}




public void OnTriggerStay(Collider other) {


    if (other.gameObject.CompareTag("Player")){
    float distance = Vector3.Distance(other.transform.position, transform.position);
     fanAudio.audio.volume = 0.9f - distance / 10;
	 
    }
	
	
}
public void OnTriggerExit(Collider other) {


    if (other.gameObject.CompareTag("Player")){
    float distance = Vector3.Distance(other.transform.position, transform.position);
     fanAudio.audio.volume = 0.05f;
	 
    }
	
	
}
}
