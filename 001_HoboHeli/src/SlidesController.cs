/*
 * Runs an intro slideshow of five slide objects while all audio is muted. Start shows only slide1
 * and, after a 0.8 s wait, looks up the training controller by its object name. Each Change call
 * hides the current slide and shows the next. The sixth slide value hands control to the training
 * controller's first message, restores the volume and deactivates this object. Change must not
 * reach that sixth value before the wait in Start ends, because trainingController is only
 * assigned after it.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class SlidesController : MonoBehaviour{


public GameObject slide1;
public GameObject slide2;
public GameObject slide3;
public GameObject slide4;
public GameObject slide5;
public GameObject currentSlide;
public SceneControllerHeli sceneController;
public TrainingModeController trainingController;
/// <summary>
/// Holds the number of the slide now shown. Start sets it to 1, and Change increments it before
/// testing, so the first call moves to slide 2.
/// </summary>
public int slide = 0;
public SlidesContinueButton1 continueButton;
public GUITouchController2 guiTouchController;
public IEnumerator Start(){	

AudioListener.volume = 0;

guiTouchController = GameObject.Find("MainCamera").GetComponent<GUITouchController2>();
guiTouchController.enabled = true;

sceneController = GameObject.Find("SceneController").GetComponent<SceneControllerHeli>();



slide1.SetActiveRecursively(true);
currentSlide = slide1;
slide = 1;
slide2.SetActiveRecursively(false);
slide3.SetActiveRecursively(false);
slide4.SetActiveRecursively(false);
slide5.SetActiveRecursively(false);
yield return new WaitForSeconds(0.8f);
trainingController = GameObject.Find("Training(Clone)").GetComponent<TrainingModeController>();
}

public void Update(){

}

public void Change(){
slide++;
currentSlide.SetActiveRecursively(false);


if(slide == 2){
//change

currentSlide = slide2;
currentSlide.SetActiveRecursively(true);
}

if(slide == 3){
//change

currentSlide = slide3;
currentSlide.SetActiveRecursively(true);
}

if(slide == 4){
//change

currentSlide = slide4;
currentSlide.SetActiveRecursively(true);
}
// The continue button is switched together with the last slide.
if(slide == 5){
//change
	continueButton.Change();
	currentSlide = slide5;
	currentSlide.SetActiveRecursively(true);
}

// Reached on the call after slide 5, so no slide object is shown for this value.
if(slide == 6){
//change
	trainingController.Display1();
	AudioListener.volume = 1;
	gameObject.SetActiveRecursively(false);
	
}
}
}
