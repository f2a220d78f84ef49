/*
 * OK button for the training messages. On release it plays a click and shows the pressed texture
 * for 0.02 s while time runs at 0.1. It then acts on the controller's status: 1, 2 and 4 resume
 * play and hide the GUI, 3 and 5 resume and call Step4 or Step6, and 6 shows the loading screen
 * and loads scene 0. The check flag blocks a second press while one is in progress.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class TrainingOkButton : MonoBehaviour{

public TrainingModeController trainingController;
public Texture2D regular;
public Texture2D pressed;
public GUITouchController2 touchController;
public GameObject clickSound;
public bool check;
public bool check2;
public GameObject trainingGUI;

public GameObject loadingScreen;
public GUIController guiController;
public IEnumerator Start(){
guiController = GameObject.Find("SceneController").GetComponent<GUIController>();
clickSound = GameObject.Find("ClickSound");
touchController = GameObject.Find("MainCamera").GetComponent<GUITouchController2>();
    yield return new WaitForSeconds(0.2f);
loadingScreen.active = false;

}

public void Update(){

}

public IEnumerator OnMouseUp(){
if(check == false){
check = true;
clickSound.audio.Play();
guiController.training = false;
guiTexture.texture = pressed;
Time.timeScale = 0.1f;
// At timeScale 0.1, these 0.02 scaled seconds last about 0.2 s of real time.
yield return new WaitForSeconds(0.02f);
guiTexture.texture = regular;
// The checks run in the order 4, 1, 2, 3, 6, 5. So a step started below (3 to 4, 5 to 6) sets a
// status whose check has already passed, and one press advances only one step.
if(trainingController.status == 4){
Time.timeScale = 1;
check = false;
touchController.enabled = false;
trainingGUI.SetActiveRecursively(false);
}

if(trainingController.status == 1){
Time.timeScale = 1;
check = false;
touchController.enabled = false;
trainingGUI.SetActiveRecursively(false);
}
if(trainingController.status == 2){
Time.timeScale = 1;
check = false;
touchController.enabled = false;
trainingGUI.SetActiveRecursively(false);
}
if(trainingController.status == 3){
Time.timeScale = 1;
check = false;
trainingController.Step4();
}
if(trainingController.status == 6){
Time.timeScale = 1;
check = false;
loadingScreen.active = true;
Application.LoadLevel(0);

}
if(trainingController.status == 5){
Time.timeScale = 1;
check = false;
trainingController.Step6();
}
}
}
}
