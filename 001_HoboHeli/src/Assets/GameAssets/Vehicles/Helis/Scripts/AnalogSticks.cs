/*
 * Turns touches into helicopter control inputs and camera actions. Start reads the saved control
 * and game modes from PlayerPrefs and lays out two square touch zones along the bottom of the
 * screen. Update then walks every touch each frame: a new touch can hit a pause or camera button
 * along the top, or claim a stick zone by its finger id. While that finger moves, its offset from
 * the stick's center is clamped and scaled into thrustInput, turnInput, rollInput or pitchInput,
 * and the matching lever Transform is rotated to mirror it; lifting the finger frees the stick and
 * returns the centering axes to rest. CameraChange cycles three camera setups, with a short
 * coroutine debounce between taps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class AnalogSticks : MonoBehaviour
{
	/// <summary>
	/// Width and height in pixels of each stick zone; Start and the ControlMode methods read them
	/// when building the rectangles, so a change takes effect only when one of those runs again.
	/// </summary>
	public int touchZoneWidth = 150;
	public int touchZoneHeight = 150;
	/// <summary>
	/// True while a finger owns that zone; set on a Began touch inside it and cleared when that
	/// same finger ends or is cancelled.
	/// </summary>
	private bool leftStickDown = false;
	private bool rightStickDown = false;
	private Rect leftStickBounds;
	private Vector2 leftStickCenter;
	private Rect rightStickBounds;
	private Vector2 rightStickCenter;
	/// <summary>
	/// Finger id owning each stick, or -1 when free; Moved and Ended touches act on a stick only
	/// when their fingerId matches, so a second finger crossing a zone never takes it over.
	/// </summary>
	private int leftStickTouchId = -1;
	private int rightStickTouchId = -1;
	public Elicottero2 elicottero;
	public GUIText lDiff3Display;
	public GUIText rDiff3Display;
	public Transform levettaSinistra;
	public Transform levettaSinistra2;
	public Transform levettaDestra1;
	public Transform levettaDestra2;
	public GameObject cameraMain;
	public int control2 = 0;
	public int controlMode = 0;
	public bool proMode = false;

	public Vector2 rDiff;
	public Vector3 rDiff3;
	public float rDiffX;
	public float rDiffZ;

	public Vector2 lDiff;
	public Vector3 lDiff3;

	/// <summary>
	/// Control values written by Update; they persist between frames, so a stationary or ignored
	/// finger leaves the last value in place. Thrust reaches at most 105*0.03 = 3.15, turn and roll
	/// at most 0.125.
	/// </summary>
	public float rollInput = 0;
	public float turnInput = 0;
	public float thrustInput = 0;
	public float pitchInput = 0;
	
	/// <summary>
	/// Gate for new touches: Began touches are handled only while this is 0, so at 1 neither the
	/// buttons nor the sticks can be grabbed.
	/// </summary>
	public int startStop = 1;
	public int gameMode = 0;
	
	private iPhoneTouch touch;
	public bool debug = false;
	
	public GameObject heliObj;

	public GameObject pauseMenu;
	public GUITouchController2 touchScript;
	/// <summary>
	/// Set to 1 by PauseFunction; the on-screen pause and camera buttons respond only while it is
	/// below 1.
	/// </summary>
	public int pauseActive = 0;
	public GUIController guiController;
	
	public Transform mainCamera;
	public SmoothFollowHeli followScript;
	public FixedCameraLookAt fixedScript;
	public PointOfViewMove povScript;

	public Transform controlSticks;
	
	/// <summary>
	/// Current camera setup, cycled 0, 1, 2 by CameraChange and set directly by SetMainCamera and
	/// SetFixedCamera.
	/// </summary>
	public int modeCheck = 0;
	
	/// <summary>
	/// Debounce flag for CameraChange: 1 from a tap until ClickReset clears it 0.2 seconds later.
	/// </summary>
	public int clickCheck = 0;
	
	public Transform clickSound;
	public Transform clickSound2;
	
	public Transform arrowHolder;
	public Transform arrow;
	
	public Transform copkitCameraHolder;
	
	public GameObject grainEffect;

	/// <summary>
	/// When true, controlMode 2 ignores movement of the right stick even though its finger still
	/// owns the zone.
	/// </summary>
	public bool rightLocked = false;
	
	public void Start ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved ControlMode neither
		// branch runs and controlMode keeps its inspector value.
		if(PlayerPrefs.GetInt("ControlMode") == 1)
		{
			controlMode = 1;

			ControlMode1();
			
			elicottero.ControlsCheck();
		}

		if(PlayerPrefs.GetInt("ControlMode") == 2)
		{
			controlMode = 2;
			
			ControlMode2();
			
			elicottero.ControlsCheck();
		}
		
		// GameMode 1 and 2 accept touches at once (startStop 0); GameMode 0, which is also what a
		// missing key yields, maps to gameMode 1 but leaves startStop at 1, so touches stay
		// ignored until startStop is set to 0.
		if(PlayerPrefs.GetInt("GameMode") == 2)
		{
			gameMode = 2;
			startStop = 0;
		}
		
		
		
		if(PlayerPrefs.GetInt("GameMode") == 1)
		{
			gameMode = 1;
			startStop = 0;
		}
		
		
		if(PlayerPrefs.GetInt("GameMode") == 0)
		{
			gameMode = 1;
			startStop = 1;
		}
		
		
		useGUILayout  = false;
		
		
		// CameraChange and the Set methods enable and disable these three scripts, so mainCamera
		// must carry all of them.
		followScript = mainCamera.GetComponent<SmoothFollowHeli>();
		fixedScript = mainCamera.GetComponent<FixedCameraLookAt>();
		povScript = mainCamera.GetComponent<PointOfViewMove>();
		
		// Create a GUI Rect for the left analogue stick, center
		// Touches inside the Rect are used as the stick...
		leftStickBounds = new Rect(0, 0, touchZoneWidth, touchZoneHeight);
		// Position of center of left analogue stick, for moving away from the background Rect
		leftStickCenter = new Vector2(touchZoneWidth*0.5f, (touchZoneHeight*0.1f));


		// Create a GUI Rect for the right analogue stick, bottom right
		// Touches inside the Rect are used as the stick...
		rightStickBounds = new Rect(336, 0, touchZoneWidth, touchZoneHeight);
		// Position of center of right analogue stick, for moving away from the background Rect
		rightStickCenter = new Vector2((touchZoneWidth*0.5f)+336, (touchZoneHeight*0.5f));
		// The default layout just above overwrote the one ControlMode1 set earlier in Start, so it
		// is applied again here; for mode 2 the defaults already match ControlMode2.
		if(controlMode == 1) ControlMode1();
		


	}
	
	
	/// <summary>
	/// Mode 2 layout: the left center sits at 10% of the zone height, (75, 15) with the defaults,
	/// making the left stick the throttle whose upward offset gives positive thrust; the right
	/// center is mid-zone at (411, 75) for the two-axis stick.
	/// </summary>
	public void ControlMode2() {
	
		// Create a GUI Rect for the left analogue stick, center
		// Touches inside the Rect are used as the stick...
		leftStickBounds = new Rect(0, 0, touchZoneWidth, touchZoneHeight);
		// Position of center of left analogue stick, for moving away from the background Rect
		leftStickCenter = new Vector2(touchZoneWidth*0.5f, (touchZoneHeight*0.1f));


		// Create a GUI Rect for the right analogue stick, bottom right
		// Touches inside the Rect are used as the stick...
		rightStickBounds = new Rect(336, 0, touchZoneWidth, touchZoneHeight);
		// Position of center of right analogue stick, for moving away from the background Rect
		rightStickCenter = new Vector2((touchZoneWidth*0.5f)+336, (touchZoneHeight*0.5f));
	}
	
	
	
	/// <summary>
	/// Mode 1 swaps the roles: the left center is mid-zone at (75, 75) and the right center drops
	/// to (411, 15) for the throttle. With the defaults the left zone spans x 0 to 150 and the
	/// right x 336 to 486, both y 0 to 150.
	/// </summary>
	public void ControlMode1() {

		// Create a GUI Rect for the left analogue stick, center
		// Touches inside the Rect are used as the stick...
		leftStickBounds = new Rect(0, 0, touchZoneWidth, touchZoneHeight);
		// Position of center of left analogue stick, for moving away from the background Rect
		leftStickCenter = new Vector2(touchZoneWidth*0.5f, (touchZoneHeight*0.5f));


		// Create a GUI Rect for the right analogue stick, bottom right
		// Touches inside the Rect are used as the stick...
		rightStickBounds = new Rect(336, 0, touchZoneWidth, touchZoneHeight);
		// Position of center of right analogue stick, for moving away from the background Rect
		rightStickCenter = new Vector2((touchZoneWidth*0.5f)+336, (touchZoneHeight*0.1f));
	}
	
	public void LateUpdate () 
	{
		
	}
	
	public void Update () 
	{
		
		// GetKey is true on every frame the key is held, so the clickCheck debounce in
		// CameraChange limits this to one change per 0.2 seconds.
		if(debug)
		{
			if(Input.GetKey("c"))
			{
				CameraChange();
			}
		}
		
		// Each touch is handled by phase: Began may press a button or claim a stick, Moved drives
		// the stick that finger owns, Stationary changes nothing, and Ended or Canceled releases
		// it.
		for (int i = 0; i < iPhoneInput.touchCount; ++i) 
		{
			touch = iPhoneInput.GetTouch(i);
		
			if(touch.phase == iPhoneTouchPhase.Began && startStop == 0) 
			{
				
				// In gameMode 1 the buttons sit above y 280: x between 384 and 432 pauses, x
				// beyond 432 changes camera. A tap at (400, 300) pauses; one at (450, 300) changes
				// camera.
				if(gameMode == 1)
				{
					if(touch.position.y > 280)
					{
						if(touch.position.x > 384)
						{
							if(touch.position.x < 432 && pauseActive < 1)
							{
								PauseFunction();
							}
						}
					}
					
					if(touch.position.y > 280)
					{
						if(touch.position.x > 432 && pauseActive < 1)
						{
							CameraChange();
						}
					}
					
				}
				
				// gameMode 2 uses narrower buttons further left: pause for x between 200 and 240,
				// camera for x between 240 and 280, both above y 280.
				if(gameMode == 2)
				{
						if(touch.position.y > 280)
						{
							if(touch.position.x > 200)
							{
								if(touch.position.x < 240 && pauseActive < 1)
								{
									PauseFunction();
								}
							}
						}
					
						if(touch.position.y > 280)
						{
							if(touch.position.x > 240)
							{
								if(touch.position.x < 280 && pauseActive < 1)
								{
									CameraChange();
								}
							}
						}
						
					}
					
				// A button tap still falls through to the stick checks, though with the default
				// zones (y below 150) it cannot land in one. The left zone is tried first, and a
				// touch it claims skips the right check, so one finger never owns both sticks.
				if(leftStickDown == false) 
				{
					leftStickDown = IsThumbInsideBounds(touch.position, leftStickBounds);
					if(leftStickDown) 
					{
						leftStickTouchId = touch.fingerId;
						continue;
					}
				}
			
				// Claims the right stick only while it is free, so another finger landing in the
				// zone is ignored until the owner lifts.
				if(rightStickDown == false) 
				{
					rightStickDown = IsThumbInsideBounds(touch.position, rightStickBounds);
					if(rightStickDown)
						rightStickTouchId = touch.fingerId;
				}
				
			} 
			else 
				if(touch.phase == iPhoneTouchPhase.Moved) 
				{
					
					// Outside pro mode, one stick gives only thrust and the other turn plus pitch;
					// pro mode adds turn to the throttle stick and makes the other stick give roll
					// plus pitch.
					if(!proMode)
					{
						if(controlMode == 2) {
							if(leftStickDown && leftStickTouchId == touch.fingerId)
							{
								//Calculate how much joystick is offset from the stick's
								//original position - either to left/right (x) or up/down (z)
								lDiff = touch.position - leftStickCenter;
								lDiff3 = new Vector3(lDiff.x, 0, lDiff.y);
								
								// Thrust is capped at 105 pixels above the center but has no
								// floor, so dragging below the center gives negative thrust. A
								// finger at y 65 in mode 2 gives z 50, thrustInput 1.5 and lever x
								// 30 - 50 = -20.
								if(lDiff3.z > 105) lDiff3.z = 105;
								
								//Use Vector3 offset to move locally
								thrustInput = lDiff3.z*0.03f;
		
								Vector3 leverLEuler = levettaSinistra.localEulerAngles;
								leverLEuler.x = 30-(lDiff3.z);
								levettaSinistra.localEulerAngles = leverLEuler;
								
							}
				
							// While elicottero.control2 is nonzero or rightLocked is set, this
							// stick is skipped and turn and pitch keep their last values.
							if(rightStickDown && rightStickTouchId == touch.fingerId && elicottero.control2 == 0 && !rightLocked)
							{
								//Calculate how much joystick is offset from the stick's
								//original position - either to left/right (x) or up/down (z)
								rDiff = touch.position - rightStickCenter;
								rDiff3 = new Vector3(rDiff.x, 0, rDiff.y);
					
								rDiffX = rDiff3.x/45;
								rDiffZ = rDiff3.z/50;

								if(rDiff3.x > 45) rDiff3.x = 45;
								if(rDiff3.x < -45) rDiff3.x = -45;

								if(rDiff3.z > 50) rDiff3.z = 50;
								if(rDiff3.z < -50) rDiff3.z = -50;

								// After clamping, x divides by 50, so the turn factor tops out at
								// 45/50 = 0.9 here, while mode 1 divides by 45 and reaches 1.
								rDiffX = rDiff3.x/50;
								rDiffZ = rDiff3.z/50;
								
								// Beyond 0.05 either way turn is factor/8, but the later check for
								// a factor within ±0.15 overrides it with factor/10 and also
								// covers the band around zero. Example: x 5 gives 0.1, set to
								// 0.0125 and then 0.01; x 30 gives 0.6 and turn 0.075.
								if(rDiffX > 0.05)
								{
									
									turnInput = rDiffX/8;
									
									

									Vector3 leverr2Euler = levettaDestra2.localEulerAngles;
									// The lever leans opposite the offset, by the clamped pixel
									// count in degrees, so at most 45.
									leverr2Euler.z = rDiff3.x*-1;
									levettaDestra2.localEulerAngles = leverr2Euler;
									
									
									
								}
								
								if(rDiffX < 0.05*-1)
								{
									
									turnInput = rDiffX/8;
									
									

									Vector3 leverr2Euler = levettaDestra2.localEulerAngles;
									leverr2Euler.z = rDiff3.x*-1;
									levettaDestra2.localEulerAngles = leverr2Euler;
									
								}
								if(rDiffX < 0.15 && rDiffX > 0.15*-1) {
									turnInput = rDiffX/10;
									
									

									Vector3 leverr2Euler = levettaDestra2.localEulerAngles;
									leverr2Euler.z = rDiff3.x*-1;
									levettaDestra2.localEulerAngles = leverr2Euler;
								}
								
								
								// Pitch updates only past 2.5 pixels (0.05 of 50) of vertical
								// offset; inside that band pitchInput keeps its previous value.
								// Example: z 25 gives pitch 0.5 and lever x 345 - 25 = 320.
								if(rDiffZ > 0.05)
								{
									pitchInput = rDiffZ;
							
									
									Vector3 leverr1Euler = levettaDestra1.localEulerAngles;
									leverr1Euler.x = 345-rDiff3.z;
									levettaDestra1.localEulerAngles = leverr1Euler;
									
								}
								
								
								if(rDiffZ < 0.05*-1)
								{
									pitchInput = rDiffZ;
									
									Vector3 leverr1Euler = levettaDestra1.localEulerAngles;
									leverr1Euler.x = 345-rDiff3.z;
									levettaDestra1.localEulerAngles = leverr1Euler;

								}
									
									
									
							
							}
						}
						// Mode 1 mirrors mode 2 with the sticks swapped: the left stick fills the
						// rDiff fields for turn and pitch and is the one gated by control2, while
						// the right stick is the throttle and stores its offset in lDiff.
						if(controlMode == 1) {
							if(leftStickDown && leftStickTouchId == touch.fingerId && elicottero.control2 == 0)
							{
								//Calculate how much joystick is offset from the stick's
								//original position - either to left/right (x) or up/down (z)
								rDiff = touch.position - leftStickCenter;
								rDiff3 = new Vector3(rDiff.x, 0, rDiff.y);
					
								if(rDiff3.x > 45) rDiff3.x = 45;
								if(rDiff3.x < -45) rDiff3.x = -45;

								if(rDiff3.z > 50) rDiff3.z = 50;
								if(rDiff3.z < -50) rDiff3.z = -50;

								// Dividing the ±45 clamp by 45 spans -1 to 1, so turn reaches 1/8
								// = 0.125 at full deflection.
								rDiffX = rDiff3.x/45;
								rDiffZ = rDiff3.z/50;
								
								if(rDiffX > 0.05)
								{
									
									turnInput = rDiffX/8;
									
									

									Vector3 leverl2Euler = levettaSinistra2.localEulerAngles;
									leverl2Euler.z = rDiff3.x*-1;
									levettaSinistra2.localEulerAngles = leverl2Euler;
									
									
									
								}
								
								if(rDiffX < 0.05*-1)
								{
									
									turnInput = rDiffX/8;
									
									

									Vector3 leverl2Euler = levettaSinistra2.localEulerAngles;
									leverl2Euler.z = rDiff3.x*-1;
									levettaSinistra2.localEulerAngles = leverl2Euler;
									
								}
								if(rDiffX < 0.15 && rDiffX > 0.15*-1) {
									turnInput = rDiffX/10;
									
									

									Vector3 leverl2Euler = levettaSinistra2.localEulerAngles;
									leverl2Euler.z = rDiff3.x*-1;
									levettaSinistra2.localEulerAngles = leverl2Euler;
								}
								
								
								if(rDiffZ > 0.05)
								{
									pitchInput = rDiffZ;
							
									
									Vector3 leverlEuler = levettaSinistra.localEulerAngles;
									leverlEuler.x = 345-rDiff3.z;
									levettaSinistra.localEulerAngles = leverlEuler;
									
								}
								
								
								if(rDiffZ < 0.05*-1)
								{
									pitchInput = rDiffZ;
									
									Vector3 leverlEuler = levettaSinistra.localEulerAngles;
									leverlEuler.x = 345-rDiff3.z;
									levettaSinistra.localEulerAngles = leverlEuler;

								}
									
									
									
							
							}
				
							if(rightStickDown && rightStickTouchId == touch.fingerId)
							{
								//Calculate how much joystick is offset from the stick's
								//original position - either to left/right (x) or up/down (z)
								lDiff = touch.position - rightStickCenter;
								lDiff3 = new Vector3(lDiff.x, 0, lDiff.y);
								
								// Same throttle mapping as in mode 2, here moving levettaDestra1.
								if(lDiff3.z > 105) lDiff3.z = 105;
								
								
								thrustInput = lDiff3.z*0.03f;
								
								Vector3 leverREuler = levettaDestra1.localEulerAngles;
								leverREuler.x = 30-(lDiff3.z);
								levettaDestra1.localEulerAngles = leverREuler;
								
							}
						}
					}
					else
					{
						//ModifierPro Mode
						if(controlMode == 2) {
							// Pro mode 2 reads both axes from the left stick: clamped x gives turn
							// up to 45/45/8 = 0.125 while z still drives thrust, and each axis
							// rotates its own lever.
							if(leftStickDown && leftStickTouchId == touch.fingerId)
							{
								//Calculate how much joystick is offset from the stick's
								//original position - either to left/right (x) or up/down (z)
								lDiff = touch.position - leftStickCenter;
								lDiff3 = new Vector3(lDiff.x, 0, lDiff.y);
								
								if(lDiff3.x > 45) lDiff3.x = 45;
								if(lDiff3.x < -45) lDiff3.x = -45;
								
								if(lDiff3.z > 105) lDiff3.z = 105;
								
								float sidewaysMovement = lDiff3.x/45;
								
								//Use Vector3 offset to move locally
								thrustInput = lDiff3.z*0.03f;
								//Sposto la leva sinistra
								turnInput = sidewaysMovement/8;
								
								Vector3 leverl2Euler = levettaSinistra2.localEulerAngles;
								leverl2Euler.z = lDiff3.x*-1;
								levettaSinistra2.localEulerAngles = leverl2Euler;
								
								//Sposto la leva sinistra
								
								Vector3 leverlEuler = levettaSinistra.localEulerAngles;
								leverlEuler.x = 30-(lDiff3.z);
								levettaSinistra.localEulerAngles = leverlEuler;
								
							}
				
							// Works like the non-pro right stick, except the horizontal factor
							// feeds rollInput instead of turnInput.
							if(rightStickDown && rightStickTouchId == touch.fingerId && elicottero.control2 == 0 && !rightLocked)
							{
								//Calculate how much joystick is offset from the stick's
								//original position - either to left/right (x) or up/down (z)
								rDiff = touch.position - rightStickCenter;
								rDiff3 = new Vector3(rDiff.x, 0, rDiff.y);

								if(rDiff3.x > 45) rDiff3.x = 45;
								if(rDiff3.x < -45) rDiff3.x = -45;

								rDiffX = rDiff3.x/50;
								rDiffZ = rDiff3.z/50;

								if(rDiff3.z > 50) rDiff3.z = 50;
								if(rDiff3.z < -50) rDiff3.z = -50;
					
								rDiffX = rDiff3.x/45;
								rDiffZ = rDiff3.z/50;
								
								if(rDiffX > 0.05)
								{
									
									rollInput = rDiffX/8;
									
									

									Vector3 leverr2Euler = levettaDestra2.localEulerAngles;
									leverr2Euler.z = rDiff3.x*-1;
									levettaDestra2.localEulerAngles = leverr2Euler;
									
									
									
								}
								
								if(rDiffX < 0.05*-1)
								{
									
									rollInput = rDiffX/8;
									
									

									Vector3 leverr2Euler = levettaDestra2.localEulerAngles;
									leverr2Euler.z = rDiff3.x*-1;
									levettaDestra2.localEulerAngles = leverr2Euler;
									
								}
								if(rDiffX < 0.15 && rDiffX > 0.15*-1) {
									rollInput = rDiffX/10;
								
									

									Vector3 leverr2Euler = levettaDestra2.localEulerAngles;
									leverr2Euler.z = rDiff3.x*-1;
									levettaDestra2.localEulerAngles = leverr2Euler;
								}
								
								
								if(rDiffZ > 0.05)
								{
									pitchInput = rDiffZ;
							
									
									Vector3 leverr1Euler = levettaDestra1.localEulerAngles;
									leverr1Euler.x = 345-rDiff3.z;
									levettaDestra1.localEulerAngles = leverr1Euler;
									
								}
								
								
								if(rDiffZ < 0.05*-1)
								{
									pitchInput = rDiffZ;
									
									Vector3 leverr1Euler = levettaDestra1.localEulerAngles;
									leverr1Euler.x = 345-rDiff3.z;
									levettaDestra1.localEulerAngles = leverr1Euler;

								}
									
									
									
							
							}
						}
						
						// Pro mode 1: the left stick gives roll and pitch, the right stick thrust
						// plus turn.
						if(controlMode == 1) {
							if(leftStickDown && leftStickTouchId == touch.fingerId && elicottero.control2 == 0)
							{
								//Calculate how much joystick is offset from the stick's
								//original position - either to left/right (x) or up/down (z)
								rDiff = touch.position - leftStickCenter;
								rDiff3 = new Vector3(rDiff.x, 0, rDiff.y);
					
								if(rDiff3.x > 45) rDiff3.x = 45;
								if(rDiff3.x < -45) rDiff3.x = -45;

								if(rDiff3.z > 50) rDiff3.z = 50;
								if(rDiff3.z < -50) rDiff3.z = -50;

								rDiffX = rDiff3.x/45;
								rDiffZ = rDiff3.z/50;
								
								if(rDiffX > 0.05)
								{
									
									rollInput = rDiffX/8;
									
									

									Vector3 leverl2Euler = levettaSinistra2.localEulerAngles;
									leverl2Euler.z = rDiff3.x*-1;
									levettaSinistra2.localEulerAngles = leverl2Euler;
									
									
									
								}
								
								if(rDiffX < 0.05*-1)
								{
									
									rollInput = rDiffX/8;
									
									

									Vector3 leverl2Euler = levettaSinistra2.localEulerAngles;
									leverl2Euler.z = rDiff3.x*-1;
									levettaSinistra2.localEulerAngles = leverl2Euler;
									
								}
								if(rDiffX < 0.15 && rDiffX > 0.15*-1) {
									rollInput = rDiffX/10;
								
									

									Vector3 leverl2Euler = levettaSinistra2.localEulerAngles;
									leverl2Euler.z = rDiff3.x*-1;
									levettaSinistra2.localEulerAngles = leverl2Euler;
								}
								
								
								if(rDiffZ > 0.05)
								{
									pitchInput = rDiffZ;
							
									
									Vector3 leverlEuler = levettaSinistra.localEulerAngles;
									leverlEuler.x = 345-rDiff3.z;
									levettaSinistra.localEulerAngles = leverlEuler;
									
								}
								
								
								if(rDiffZ < 0.05*-1)
								{
									pitchInput = rDiffZ;
									
									Vector3 leverlEuler = levettaSinistra.localEulerAngles;
									leverlEuler.x = 345-rDiff3.z;
									levettaSinistra.localEulerAngles = leverlEuler;

								}
									
									
									
							
							}
				
							if(rightStickDown && rightStickTouchId == touch.fingerId)
							{
								//Calculate how much joystick is offset from the stick's
								//original position - either to left/right (x) or up/down (z)
								lDiff = touch.position - rightStickCenter;
								lDiff3 = new Vector3(lDiff.x, 0, lDiff.y);
								
								if(lDiff3.x > 45) lDiff3.x = 45;
								if(lDiff3.x < -45) lDiff3.x = -45;
								
								// Turn uses x after its ±45 clamp and is unaffected by the z cap
								// below; full sideways gives 0.125.
								float sidewaysMovement = lDiff3.x/45;
								
								if(lDiff3.z > 105) lDiff3.z = 105;
								
								thrustInput = lDiff3.z*0.03f;
								
								Vector3 leverREuler = levettaDestra1.localEulerAngles;
								leverREuler.x = 30-(lDiff3.z);
								levettaDestra1.localEulerAngles = leverREuler;
								
								turnInput = sidewaysMovement/8;
								
								Vector3 leverr2Euler = levettaDestra2.localEulerAngles;
								leverr2Euler.z = lDiff3.x*-1;
								levettaDestra2.localEulerAngles = leverr2Euler;
								
							}
						}
					}
					
				} 
				else
					if(touch.phase == iPhoneTouchPhase.Stationary) 
					{
						// Touch is stationary at the moment - can't move
						continue;
					} 
					else 
						if(touch.phase == iPhoneTouchPhase.Ended || touch.phase == iPhoneTouchPhase.Canceled) 
						{
							
							
							// Release resets only the centering axes: throttle stays at its last
							// thrustInput and lever angle, while turn, roll and pitch drop to 0
							// and their levers return to x 345 or z 0.
							if(!proMode)
							{
								if(controlMode == 2) {
									// Releasing the mode 2 throttle only frees the finger, so
									// thrust holds where it was left.
									if(leftStickDown && leftStickTouchId == touch.fingerId) 
									{
										leftStickDown = false;
										leftStickTouchId = -1;
									}
							
									if(rightStickDown && rightStickTouchId == touch.fingerId) 
									{
										rightStickDown = false;
										
										turnInput = 0;
										pitchInput = 0;
										
										Vector3 r1Euler = levettaDestra1.localEulerAngles;
										r1Euler.x = 345;
										levettaDestra1.localEulerAngles = r1Euler;
										
										Vector3 r2Euler = levettaDestra2.localEulerAngles;
										r2Euler.z = 0;
										levettaDestra2.localEulerAngles = r2Euler;
										
										
							
										// Stop using the right analogue stick too
										rightStickTouchId = -1;
									}
								}
								
								if(controlMode == 1) {
									if(leftStickDown && leftStickTouchId == touch.fingerId) 
									{
										leftStickDown = false;
										turnInput = 0;
										pitchInput = 0;
										Vector3 lEuler = levettaSinistra.localEulerAngles;
										lEuler.x = 345;
										levettaSinistra.localEulerAngles = lEuler;
										
										Vector3 l2Euler = levettaSinistra2.localEulerAngles;
										l2Euler.z = 0;
										levettaSinistra2.localEulerAngles = l2Euler;
										
										// Stop using the left analogue stick too
										leftStickTouchId = -1;
									}
							
									// Releasing the mode 1 throttle likewise keeps thrustInput and
									// its lever.
									if(rightStickDown && rightStickTouchId == touch.fingerId)
									{
										rightStickDown = false;
										
										rightStickTouchId = -1;
									}
								}
							}
							else
							{
								if(controlMode == 2) {
									// In pro mode 2 the left stick also steered, so its release
									// clears turnInput and straightens levettaSinistra2 but leaves
									// thrust.
									if(leftStickDown && leftStickTouchId == touch.fingerId) 
									{
										leftStickDown = false;
										turnInput = 0;
										
										leftStickTouchId = -1;
										
										Vector3 l2Euler = levettaSinistra2.localEulerAngles;
										l2Euler.z = 0;
										levettaSinistra2.localEulerAngles = l2Euler;
									}
							
									if(rightStickDown && rightStickTouchId == touch.fingerId) 
									{
										rightStickDown = false;
										
										rollInput = 0;
										pitchInput = 0;
										
										Vector3 r1Euler = levettaDestra1.localEulerAngles;
										r1Euler.x = 345;
										levettaDestra1.localEulerAngles = r1Euler;
										
										Vector3 r2Euler = levettaDestra2.localEulerAngles;
										r2Euler.z = 0;
										levettaDestra2.localEulerAngles = r2Euler;
										
										// Stop using the right analogue stick too
										rightStickTouchId = -1;
									}
								}
								
								if(controlMode == 1) {
									if(leftStickDown && leftStickTouchId == touch.fingerId) 
									{
										leftStickDown = false;
										rollInput = 0;
										pitchInput = 0;
										Vector3 lEuler = levettaSinistra.localEulerAngles;
										lEuler.x = 345;
										levettaSinistra.localEulerAngles = lEuler;
										
										Vector3 l2Euler = levettaSinistra2.localEulerAngles;
										l2Euler.z = 0;
										levettaSinistra2.localEulerAngles = l2Euler;
										
										leftStickTouchId = -1;
									}
							
									// Pro mode 1 right stick: turn and its lever reset, thrust
									// kept.
									if(rightStickDown && rightStickTouchId == touch.fingerId)
									{
										rightStickDown = false;
										turnInput = 0;
										
										Vector3 r2Euler = levettaDestra2.localEulerAngles;
										r2Euler.z = 0;
										levettaDestra2.localEulerAngles = r2Euler;
										
										rightStickTouchId = -1;
									}
								}
							}
						}
		}
	}
	
	
	/// <summary>
	/// Rect.Contains includes the minimum edges and excludes the maximum ones, so with the defaults
	/// x 0 lands in the left zone but x 150 does not.
	/// </summary>
	public bool IsThumbInsideBounds(Vector2 touchPosition, Rect analogBounds)
	{
		return analogBounds.Contains(touchPosition);
	}
	
	/// <summary>
	/// Works only while pauseActive is 0 and guiController.training is false; setting pauseActive
	/// to 1 also disables the on-screen buttons in Update, and this class never sets it back to 0.
	/// </summary>
	public void PauseFunction () {
		if(pauseActive == 0 && !guiController.training)
		{
			guiController.PauseFunction();
			clickSound2.audio.Play();
			pauseActive = 1;
			heliObj.audio.Stop();
		}
	}
	
	public void CameraChange()
	{
		// The first call sets clickCheck; calls arriving before ClickReset clears it do nothing.
		if(clickCheck < 1) {
			clickCheck = 1;
			clickSound.audio.Play();
			StartCoroutine(ClickReset());
			
			// modeCheck cycles 0, 1, 2, 0; after SetMainCamera or SetFixedCamera the next call
			// continues from the view they set.
			modeCheck ++;
			
			if(modeCheck > 2)
			{
				modeCheck = 0;
			}
			
			if(modeCheck == 0)
			{
				// This object's rigidbody is dynamic with collisions in view 0 and kinematic
				// without collisions in view 2; view 1 changes neither it nor the grain effect, so
				// it keeps whatever the previous view set.
				rigidbody.isKinematic = false;
				rigidbody.detectCollisions = true;
				grainEffect.gameObject.SetActiveRecursively(false);
				followScript.enabled = true;
		        fixedScript.enabled = false;
				followScript.RegularFollow();
				povScript.enabled = false;
				cameraMain.camera.fieldOfView = 50;
			}
			
			if(modeCheck == 1)
			{
				followScript.enabled = false;
			    fixedScript.enabled = true;
				povScript.enabled = true;
				cameraMain.camera.fieldOfView = 20;
			}
			
			if(modeCheck == 2)
			{
				rigidbody.isKinematic = true;
				rigidbody.detectCollisions = false;
				grainEffect.gameObject.SetActiveRecursively(true);
				fixedScript.enabled = false;
				povScript.enabled = false;
				cameraMain.camera.fieldOfView = 65;
				followScript.enabled = true;
				followScript.Inside();
			}
		}	
	}
	
	public void SetMainCamera ()
	{
		// Same end state as CameraChange reaching view 0, but without the click sound or debounce,
		// so it acts immediately on any call.
		modeCheck = 0;
		rigidbody.isKinematic = false;
		rigidbody.detectCollisions = true;
		grainEffect.gameObject.SetActiveRecursively(false);
		followScript.enabled = true;
	    fixedScript.enabled = false;
		followScript.RegularFollow();
		povScript.enabled = false;
		cameraMain.camera.fieldOfView = 50;
	}
	
	public void SetFixedCamera ()
	{
		// Jumps straight to view 1, so the next CameraChange goes to view 2; rigidbody and grain
		// effect are left as they were.
		modeCheck = 1;
		followScript.enabled = false;
	    fixedScript.enabled = true;
		povScript.enabled = true;
		
		if(!proMode)
			cameraMain.camera.fieldOfView = 20;
		else
			cameraMain.camera.fieldOfView = 20;
	}
	
	/// <summary>
	/// Runs as a coroutine started by CameraChange; after 0.2 seconds it sends "fadeIn" to the main
	/// camera object and clears the debounce.
	/// </summary>
	public IEnumerator ClickReset () {
        yield return new WaitForSeconds(0.2f);
		cameraMain.SendMessage("fadeIn");
		clickCheck = 0;
    }
}
