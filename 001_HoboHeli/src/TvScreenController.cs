/*
 * Controls a menu TV screen. Update runs the screen fade-in and the track-preview fade each frame
 * while their flags are set. Once a heli or scenario change timer expires, Update restarts TvOn.
 * TvOn fades in screenMaterial, then swaps to screenOn to show a tip and then the heli image.
 * TrackScreen, ChangeHeli and ChangeScenario put trackScreen on the renderer with a texture picked
 * from the menu state. Both fades share FadeStartTime and FadeTime.
 */
using UnityEngine;
using System;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
[System.Serializable]
public class TvScreenController : MonoBehaviour{

public Texture2D screen1;
public Texture2D screen2;
public Texture2D screenTip1;
public Texture2D lockedScreen;
public Texture2D RCheliScreen;
public Texture2D trackScreen0;
public Texture2D trackScreen1;
public Texture2D trackScreen2;
public Texture2D trackScreen3;
public Texture2D trackScreen4;
public Texture2D trackScreen5;
public Texture2D warehouseTrack1;
public Texture2D warehouseTrack2;
public Texture2D warehouseTrack3;
public Texture2D playgroundTrack1;
public Texture2D playgroundTrack2;
public Texture2D playgroundTrack3;

public Texture2D loadingScreen;

public Texture2D regHeliScreen;
public Texture2D proHeliScreen;
public Texture2D scenario1Screen;
public Texture2D scenario2Screen;
public Texture2D scenario3Screen;

public Material blackScreen;
public Material screenOn;

public Material screenMaterial;
public Material trackScreen;
public bool on;
public bool trackFade;
public bool loading;
private      float FadeStartTime = 0.0f;
private      float FadeTime = 0.0f;

public        float FadeSpeed = 0.0f;
public TrackSelectionMenu trackMenu;
public bool wait;

public MenuSceneController sceneController;
public bool busy;
public int heli;
public bool heliChange;
public float heliChangeTime;

public int chosenScenario;
public bool scenarioChange;
public float scenarioChangeTime;

public void Start () {
	
	// Alpha starts at 0 so a later TvOnSmooth fades the screen in from fully transparent.
	renderer.material = screenMaterial;
	Color startColor = screenMaterial.color;
	startColor.a = 0;
	screenMaterial.color = startColor;

}

public void Update () {
if(on)
TvOnSmooth();
if(trackFade)
TrackFade();

// The heli timer fires only while no scenario change is pending, and the scenario timer likewise
// needs no pending heli change.
if(heliChange == true && !scenarioChange && Time.time > heliChangeTime){
StartCoroutine(TvOn());
heliChange = false;
on = true;
}

if(scenarioChange == true && !heliChange && Time.time > scenarioChangeTime){
StartCoroutine(TvOn());
scenarioChange = false;
on = true;
}

}

/// <summary>
/// Resets alpha and FadeStartTime so that Update's TvOnSmooth fades the screen in. After 3 s it
/// switches to screenOn with the tip texture, and 5 s later to the heli texture.
/// </summary>
public IEnumerator TvOn(){

renderer.material = screenMaterial;
screenMaterial.mainTexture = RCheliScreen;
   Color C = screenMaterial.color;
   C.a = 0;
   screenMaterial.color = C;
FadeStartTime = Time.time;
on = true;
yield return new WaitForSeconds(3);
renderer.material = screenOn;
screenOn.mainTexture = screenTip1;
yield return new WaitForSeconds(5);
screenOn.mainTexture = RCheliScreen;
renderer.material = screenOn;
}


public void TvOnSmooth (){

// SmoothStep clamps its input to 0..1, so with FadeSpeed 0.5 the alpha reaches exactly 1 after 2
// s.
FadeTime = (Time.time - FadeStartTime) * FadeSpeed;
   Color C = screenMaterial.color;
   C.a = Mathf.SmoothStep(0, 1, FadeTime);
   
   
   screenMaterial.color = C;
   // Exact equality works because SmoothStep returns exactly its upper bound once the input is at
   // least 1.
   if(screenMaterial.color.a == 1){
   on = false;
   }
   }

public void TvOff(){
	Color C = screenMaterial.color;
   	C.a = 0;
   	screenMaterial.color = C;
}

public void Loading () {
       loading = true;
       TrackScreen();
}

/// <summary>
/// Sets wait, which TrackFade clears. While loading, the loading texture is used. Otherwise the
/// texture comes from the saved scenario and the menu's track. A locked track is checked last and
/// overrides any track texture. Track values with no matching branch keep the previous texture.
/// </summary>
public void TrackScreen(){
renderer.material = trackScreen;

wait = true;
if(!loading){
if(PlayerPrefs.GetInt("Scenario") == 1){
	if(trackMenu.track == 0){
		trackScreen.mainTexture = trackScreen0;
	}
	if(trackMenu.track == 1 && !trackMenu.locked){
		trackScreen.mainTexture = trackScreen1;
	}
	if(trackMenu.track == 2 && !trackMenu.locked){
		trackScreen.mainTexture = trackScreen2;
	}
	if(trackMenu.track == 3 && !trackMenu.locked){
		trackScreen.mainTexture = trackScreen3;
	}
	if(trackMenu.track == 4 && !trackMenu.locked){
		trackScreen.mainTexture = trackScreen4;
	}
	if(trackMenu.track == 5 && !trackMenu.locked){
		trackScreen.mainTexture = trackScreen5;
	}
if(trackMenu.locked){
		trackScreen.mainTexture = lockedScreen;
	}
	
	}
	if(PlayerPrefs.GetInt("Scenario") == 2){
	
	if(trackMenu.track == 1 && !trackMenu.locked){
		trackScreen.mainTexture = warehouseTrack1;
	}
	if(trackMenu.track == 2 && !trackMenu.locked){
		trackScreen.mainTexture = warehouseTrack2;
	}
	if(trackMenu.track == 3 && !trackMenu.locked){
		trackScreen.mainTexture = warehouseTrack3;
	}
	
	if(trackMenu.locked){
		trackScreen.mainTexture = lockedScreen;
	}
	}
	if(PlayerPrefs.GetInt("Scenario") == 3){
	
	if(trackMenu.track == 1 && !trackMenu.locked){
		trackScreen.mainTexture = playgroundTrack1;
	}
	if(trackMenu.track == 2 && !trackMenu.locked){
		trackScreen.mainTexture = playgroundTrack2;
	}
	if(trackMenu.track == 3 && !trackMenu.locked){
		trackScreen.mainTexture = playgroundTrack3;
	}
	
	if(trackMenu.locked){
		trackScreen.mainTexture = lockedScreen;
	}
	}
	}
	else{
	trackScreen.mainTexture = loadingScreen;
	}
	
}

public void TrackFade(){

        // The factor 2 and the later division by 2 cancel, so the SmoothStep input is elapsed time
        // times FadeSpeed. Alpha rises to 0.5, for example after 1 s with FadeSpeed 1, timed from
        // the FadeStartTime that TvOn sets.
        FadeTime = (Time.time - FadeStartTime) * FadeSpeed * 2;
   Color C = trackScreen.color;
   C.a = Mathf.SmoothStep(0,0.5f, FadeTime / 2);
   
   
   trackScreen.color = C;
   if(trackScreen.color.a == 0.5f){
   
   trackFade = false;
   wait = false;
   }
}

/// <summary>
/// Stops any fade-in and shows the chosen heli image (values 1 or 2). Three seconds later Update
/// restarts TvOn.
/// </summary>
public void ChangeHeli(){
on = false;
heliChangeTime = Time.time + 3;
heliChange = true;
heli = sceneController.heli;
if(heli == 1){
trackScreen.mainTexture = regHeliScreen;
}
if(heli == 2){
trackScreen.mainTexture = proHeliScreen;
}

renderer.material = trackScreen;
}

/// <summary>
/// Works like ChangeHeli for scenarios 1 to 3, with a 4 s delay before TvOn.
/// </summary>
public void ChangeScenario(){
on = false;
scenarioChangeTime = Time.time + 4;
scenarioChange = true;
if(chosenScenario == 1){
trackScreen.mainTexture = scenario1Screen;
}
if(chosenScenario == 2){
trackScreen.mainTexture = scenario2Screen;
}
if(chosenScenario == 3){
trackScreen.mainTexture = scenario3Screen;
}
renderer.material = trackScreen;
}
}
