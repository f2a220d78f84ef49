/*
 * When a Player-tagged collider enters this trigger, advances the training to step three and plays
 * the checkpoint sound object found by name in Start.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TrainingCoinCollider : MonoBehaviour{

public TrainingModeController trainingController;
public GameObject sound;
public void Start(){

sound = GameObject.Find("CheckPointSound");
}

public void Update(){


}

public void OnTriggerEnter(Collider other) {
    if (other.gameObject.CompareTag("Player")) {
    trainingController.Step3();
    sound.audio.Play();
    }
}
}
