/*
 * Drives a step-by-step training sequence. Start locks the right stick, fixes the camera, shows
 * only checkpoint1, hides the GUI, and moves the left stick, right stick and top-left GUI 1 unit
 * along local x. Display1, Step2 and Step3 each move one of them back by 1. Each step sets status,
 * shows its message texture and freezes time with timeScale 0. TrainingOkButton reads status to
 * resume play or to call Step4 or Step6. The other steps are called by the slides (Display1), the
 * checkpoint triggers (Step2, Step5) and the coin (Step3). Step2 to Step6 each run only once,
 * guarded by their flags.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class TrainingModeController : MonoBehaviour{

public GameObject trainingGUI;
public GUITexture trainingMessage;

public Texture2D message1;
public Texture2D message2;
public Texture2D message3;
public Texture2D message4;
public Texture2D message5;
public Texture2D message6;

public Transform activeCheckpoint;
public Transform checkpoint1;
public Transform checkpoint2;
public Transform checkpoint3;

/// <summary>
/// Read by TrainingOkButton to decide what the OK press does, so each step must set it before the
/// player can press OK.
/// </summary>
public int status = 0;

private bool step4;
private bool step2;
private bool step3;
private bool step5;
private bool step6;
public GUITouchController2 touchController;
public AnalogSticks stickController;
public GameObject leftStick;
public GameObject rightStick;
public GameObject topLeft;
public GameObject topButton;

public TrainingOkButton okButton;
public GameObject loadingScreen;
public GUIController guiController;
public void Update () {
}

public void Start () {

loadingScreen.active = false;
touchController = GameObject.Find("MainCamera").GetComponent<GUITouchController2>();

stickController = GameObject.Find("MainCamera").GetComponent<AnalogSticks>();

topButton = GameObject.Find("ButtonsHOlder");
guiController = GameObject.Find("SceneController").GetComponent<GUIController>();
stickController.rightLocked = true;
stickController.SetFixedCamera();
checkpoint1.gameObject.active = true;
activeCheckpoint = checkpoint1;
checkpoint2.gameObject.active = false;
checkpoint3.gameObject.active = false;
trainingGUI.SetActiveRecursively(false);

leftStick = GameObject.Find("LeftMain");
rightStick = GameObject.Find("RightMain");
topLeft = GameObject.Find("TopLeftGUi");
// Each shift here is reversed by a matching -1 in Display1, Step2 and Step3, and only once for
// each control.
Vector3 leftPosition = leftStick.transform.localPosition;
leftPosition.x = leftStick.transform.localPosition.x + 1;
leftStick.transform.localPosition = leftPosition;
Vector3 rightPosition = rightStick.transform.localPosition;
rightPosition.x = rightStick.transform.localPosition.x + 1;
rightStick.transform.localPosition = rightPosition;
Vector3 topLeftPosition = topLeft.transform.localPosition;
topLeftPosition.x = topLeft.transform.localPosition.x + 1;
topLeft.transform.localPosition = topLeftPosition;
stickController.startStop = 1;
}

public void Display1(){
guiController.training = true;
stickController.startStop = 0;
Vector3 leftPosition = leftStick.transform.localPosition;
leftPosition.x = leftStick.transform.localPosition.x - 1 ;
leftStick.transform.localPosition = leftPosition;
checkpoint1.gameObject.active = true;
activeCheckpoint = checkpoint1;
status = 1;
trainingGUI.SetActiveRecursively(true);
trainingMessage.texture = message1;
// Game time stays frozen until TrainingOkButton sets timeScale back to 1.
Time.timeScale = 0; 
stickController.startStop = 0;
}

public IEnumerator Step2(){
if(step2 == false){
guiController.training = true;
step2 = true;
touchController.enabled = true;
stickController.rightLocked = false;
stickController.SetMainCamera();
status = 2;
Vector3 rightPosition = rightStick.transform.localPosition;
rightPosition.x = rightStick.transform.localPosition.x - 1;
rightStick.transform.localPosition = rightPosition;
trainingGUI.SetActiveRecursively(true);
trainingMessage.texture = message2;
checkpoint1.gameObject.active = false;
checkpoint2.gameObject.SetActiveRecursively(true);
activeCheckpoint = checkpoint2;
// WaitForSeconds counts scaled time, so this wait must finish before timeScale becomes 0, or it
// would never end.
yield return new WaitForSeconds(0.2f);
Time.timeScale = 0; 
}
}

public void Step3(){


if(step3 == false){
guiController.training = true;
step3 = true;
touchController.enabled = true;
status = 3;
Vector3 topLeftPosition = topLeft.transform.localPosition;
topLeftPosition.x = topLeft.transform.localPosition.x - 1 ;
topLeft.transform.localPosition = topLeftPosition;
trainingGUI.SetActiveRecursively(true);
trainingMessage.texture = message3;
checkpoint2.gameObject.SetActiveRecursively(false);
checkpoint3.gameObject.active = true;
activeCheckpoint = checkpoint3;
Time.timeScale = 0; 
}

}

/// <summary>
/// The GUI is not reactivated here, because the OK press at status 3 leaves it visible; only the
/// texture changes.
/// </summary>
public void Step4(){
if(step4 == false){
guiController.training = true;
status = 4;
step4 = true;
okButton.check2 = true;
trainingMessage.texture = message4;
Time.timeScale = 0; 
}
}

public void Step5(){
if(step5 == false){
guiController.training = true;
step5 = true;
status = 5;
touchController.enabled = true;
trainingGUI.SetActiveRecursively(true);
trainingMessage.texture = message5;
Time.timeScale = 0; 
}
}

/// <summary>
/// The OK press at status 5 also leaves the GUI shown, so only the message and status change.
/// </summary>
public void Step6(){

if(step6 == false){
guiController.training = true;
step6 = true;
status = 6;
trainingMessage.texture = message6;
Time.timeScale = 0; 
}

}
}
