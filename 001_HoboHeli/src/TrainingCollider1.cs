/*
 * Checkpoint trigger that completes once the player stays inside for five seconds. Entering sets a
 * deadline 5 s ahead, staying sets the running flag and blinking, and leaving clears both. Update
 * calls Completed when the deadline passes while the flag is still set. Completed plays a sound,
 * turns the checkpoint green and starts the controller's Step2. Every colour change keeps alpha at
 * 0.21.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TrainingCollider1 : MonoBehaviour{


public float endTime = 0.0f;
public bool on;
public bool completed;
public bool blink;
public TrainingModeController trainingController;

//color
public Color colorStart = Color.green;
public Color colorEnd = Color.yellow;
public float duration = 0.3F;
public GameObject sound;
public void Start(){

sound = GameObject.Find("CheckPointSound");
}

public void Update(){
if(on == true && Time.time > endTime){

	completed = true;
	on = false;
	Completed();
}
if(blink){
    // PingPong runs from 0 up to duration and back, and the division maps that to 0..1; with
    // duration 0.3 the colour goes from green to yellow and back every 0.6 s.
    float lerp = Mathf.PingPong(Time.time, duration) / duration;
    renderer.material.color = Color.Lerp(colorStart, colorEnd, lerp);
   Color C = renderer.material.color;
   C.a = 0.21f;
   renderer.material.color = C;

}
}

public void OnTriggerEnter(Collider other) {
    if (other.gameObject.CompareTag("Player")){
    // Each re-entry moves the deadline forward again, so the five seconds must be spent inside
    // without leaving.
    if(!completed)
    	endTime = Time.time + 5;
    
    }
}

public void OnTriggerStay(Collider other) {
    if (other.gameObject.CompareTag("Player")){
    if(!completed){
    		blink = true;
   			Color C = renderer.material.color;
   			C.a = 0.21f;
   			renderer.material.color = C;
    		on = true;
    	}
    
    }
}

public void OnTriggerExit() {

	blink = false;
    renderer.material.color = Color.green;
   	Color C = renderer.material.color;
   	C.a = 0.21f;
   	renderer.material.color = C;
    on = false;
    
}

public void Completed(){

sound.audio.Play();
completed = true;
blink = false;
renderer.material.color = Color.green;
   	Color C = renderer.material.color;
   	C.a = 0.21f;
   	renderer.material.color = C;

	
	// Step2 is an iterator, so it runs only when started as a coroutine, here on the controller's
	// own object.
	trainingController.StartCoroutine(trainingController.Step2());
}
}
