/*
 * Drives a player helicopter: Start reads PlayerPrefs to pick the regular or pro setup, spawns the
 * matching visual prefab and sets rigidbody mass, drag and engine power, then in game mode 2
 * gathers the checkpoint objects after a short wait. FixedUpdate turns keyboard axes, device tilt
 * or AnalogSticks values, chosen by control2, into potenzaRotore, pitchInput, turnInput and
 * rollInput, and applies lift, drag and torques while the heli is not destroyed. LateUpdate, once
 * a setup has set started, spins the rotor meshes, places the shadow from a downward raycast,
 * drains or recharges battery, clamps danni, and updates the lever, life bar and rotor audio.
 * Collision callbacks set landed and the pad charging state, add impact speed to danni and may
 * start DestroyHeli; LowBattery and DestroyHeli each end the game through guiController after four
 * seconds. OnTriggerEnter moves checkpointCounter through the checkpoints in order and calls
 * Victory after the last one.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Elicottero2 : MonoBehaviour
{
	/// <summary>
	/// Selects the input source in FixedUpdate: 0 reads the on-screen sticks, 1 reads device tilt
	/// with stick thrust, 2 reads Input axes. Start only ever sets 0 or 1; ControlsCheck also reads
	/// it.
	/// </summary>
	public int control2;
	/// <summary>
	/// 0 while running and 1 while paused; only TogglePause changes it.
	/// </summary>
	private int AreWePaused;
	
	#region General Variables
	public int mass = 1500;
	
	private float engineForce = 10.0f;
	/// <summary>
	/// x scales pitch torque and pitch recentering, y scales yaw, z scales roll torque and roll
	/// recentering in FixedUpdate.
	/// </summary>
	public Vector3 turningTorques = new Vector3(20000, 50000, 20000);
	/// <summary>
	/// Multiplied by turningTorques.x and the nose angle in radians to level the nose, only while
	/// not landed.
	/// </summary>
	public float pitchRecenterTorque=0.8f;
	public float rollRecenterTorque=0.8f;
	/// <summary>
	/// Per-axis factor in local space; FixedUpdate also multiplies by speed, so drag force grows
	/// with the square of speed.
	/// </summary>
	public Vector3 drag = new Vector3(4, 3, 2);
	public float angularDrag = 0.5f;
	private float groundEffectHeight = 20;
	public Transform mainRotor;
	public Transform ombra;
	public Transform sensorePattini;
	
	public Vector3 hit2;
	
	/// <summary>
	/// Captured in Awake, replaced by RespawnRecord and restored by Respawn.
	/// </summary>
	public Vector3 respawnPosition;
	public Quaternion respawnRotation = Quaternion.identity;
	private bool queryUserInput = true;
	private float targetHeight = 0f;
	/// <summary>
	/// Distance from sensorePattini to the ground under it, minus 0.015; when the raycast misses it
	/// keeps the sensor's world y. FixedUpdate scales pitch by it near the ground.
	/// </summary>
	private float groundHeight = 0f;
	
	//sound effects
	private float rotorPower=0.0f;
	private float rotorPitch=0.0f;
	private float rotorVolume=0.0f;
	
	/// <summary>
	/// Stored by Start only when mainRotor is assigned.
	/// </summary>
	private Quaternion mainRotorOriginalRotation;
	private float mainRotorSpin=0.0f;
	/// <summary>
	/// Scales yaw input in stick mode; each setup overwrites it from PlayerPrefs, or with 0.85 for
	/// pro and 0.6 for regular when the stored value is 0.
	/// </summary>
	public float piroRate = 0.7f;
	
	public Material pale;
	public Material paleDietroMat;
	public float turnInput = 0;
	public float thrustInput = 0;
	public float pitchInput = 0;
	public float rollInput = 0;
	public Transform levettaSinistra;
	public GameObject proHeliPrefab;
	public GameObject regHeliPrefab;
	public Transform paleSopra;
	public Transform paleSotto;
	public Transform paleDietro;
	
	public Collider mainCameraColl;
	/// <summary>
	/// Start copies this value into batteryFull, so whatever battery holds when Start runs becomes
	/// the capacity.
	/// </summary>
	public float battery = 0.0f;
	public GUITexture batteryBar;
	public float batteryFull =0.0f;
	
	public Transform lifeBar;
	public Material lifeBarMaterial;
	/// <summary>
	/// danni above 50% and 80% of this colors the life bar yellow and red; danni above it in
	/// OnCollisionEnter starts DestroyHeli.
	/// </summary>
	public float maxLife =0.0f;
	//Limits or improves the engine power
	public float batteryEffector =0;
	//Tells if the battery is recharging
	public int batteryCharge=0;
	
	/// <summary>
	/// 0 or 1, multiplies the main rotor spin in LateUpdate; set to 1 when potenzaRotore exceeds
	/// 0.35 and to 0 below that or when the battery runs out.
	/// </summary>
	private int frenoPale=0;
	
	public Transform lever;
	
	/// <summary>
	/// Grows by impact speed in OnCollisionEnter, shrinks by danniFix per second, and is clamped to
	/// 0..maxLife in LateUpdate; Restart zeroes it.
	/// </summary>
	private float danni = 0;
	private GUIText danniDisplay;
	
	/// <summary>
	/// 0.3 per second while on a landing pad, reset to 0 by TakeOff.
	/// </summary>
	private float danniFix=0;
	
	public Transform colpo;
	
	/// <summary>
	/// Multiplies lift in FixedUpdate; Start sets it to 1, so there is no lift before Start runs.
	/// </summary>
	public int signal =0;
	
	#endregion
	
	#region ScriptCalls
	public AnalogSticks analogSticks;
	public GameObject rightControlStick;
	public GameObject leftControlStick;
	public TimerJava timerScript;
	
	public Transform chargingSound;
	public bool proMode=false;
	public GameObject mainHeli;
	public HeliSmoother mainHeliSmoother;
	/// <summary>
	/// Remembers whether Shake was the last call so Shake and ShakeOff are sent once per crossing
	/// of groundHeight 0.4, not every frame.
	/// </summary>
	private bool smoothCheck= false;
	public Transform cameraMain;
	#endregion
	
	#region ControlCheck
	public void SetHeliColorPro(){
	}
	/// <summary>
	/// Camera collision is ignored here, again in Start and on every physics step in FixedUpdate.
	/// </summary>
	public void Awake(){
		Physics.IgnoreCollision(mainCameraColl.collider, collider);
		respawnPosition = transform.position;
		respawnRotation = transform.rotation;
	}
	/// <summary>
	/// Only the transform is reset; rigidbody velocity and angular velocity keep their values.
	/// </summary>
	public void Respawn(){
		transform.position = respawnPosition;
		transform.rotation = respawnRotation;
	}
	public void RespawnRecord(){
		respawnPosition = transform.position;
		respawnRotation = transform.rotation;
	}
	public void MidForce(){
		engineForce = 0;
	}
	
	public void FullForce(){
		engineForce = 10;
	}
	
	/// <summary>
	/// Refills battery to batteryFull, which Start sets; called before Start, battery becomes
	/// batteryFull's field value.
	/// </summary>
	public void Restart(){
		danni = 0;
		battery = batteryFull;
	}
	
	public float relativeRotation= 0.0f;
	public int rotMod = 1;
	public GUIText potenzaDisplay;
	public GUIText pitchDisplay;
	public GUIText turnDisplay;
	
	/// <summary>
	/// Starts a blink every frame below a quarter charge; the batteryDisplayCheck guard in
	/// LowBatteryDisplay makes extra starts finish at once, so one blink runs at a time.
	/// </summary>
	public void Update(){
		if(battery < batteryFull/4){
			StartCoroutine(LowBatteryDisplay());
		}
	}
	public float potenzaRotore= 0.0f;
	public int enginePower=0;
	public Color colorDietro = new Color(255,255,255,0);
	public Transform mainRotorHolder;
	public Transform batteryLight;
	public int batteryDisplayCheck=0;
	public bool raceStarted=false;
	
	/// <summary>
	/// One blink lasts 1 s: z 0 for 0.5 s, then z 50 for 0.5 s, then the flag clears so the next
	/// start can blink again.
	/// </summary>
	public IEnumerator LowBatteryDisplay(){
		if(batteryDisplayCheck < 1){
			batteryDisplayCheck = 1;
			Vector3 lightPosition = batteryLight.localPosition;
			lightPosition.z = 0;
			batteryLight.localPosition = lightPosition;
			yield return new WaitForSeconds(0.5f);
			lightPosition = batteryLight.localPosition;
			lightPosition.z = 50;
			batteryLight.localPosition = lightPosition;
			yield return new WaitForSeconds(0.5f);
			batteryDisplayCheck = 0;
		}
	}
	public Color color;
	public RaycastHit hit = new RaycastHit();
	/// <summary>
	/// Set by landings and LandingCheck, cleared by TakeOff and when rotor power rises above 0.35;
	/// while true, tilt and stick inputs are zeroed and the recentering torques are skipped.
	/// </summary>
	private bool landed=false;
	public Collider heliTopCollider;
	public Collider ceiling1;
	public Collider ceiling2;
	public Collider ceiling3;
	/// <summary>
	/// Places the two stick objects on x from control2 and analogSticks.controlMode: with control2
	/// 1, controlMode 2 puts the right stick at 5000 and the left at its fixed x, controlMode 1 the
	/// reverse; with control2 0 both get their fixed x. Other values leave them as they are.
	/// </summary>
	public void ControlsCheck(){
		if(control2==1){
			if(analogSticks.controlMode==2){
				Vector3 rightPosition = rightControlStick.transform.localPosition;
				rightPosition.x = 5000;
				rightControlStick.transform.localPosition = rightPosition;
				Vector3 leftPosition = leftControlStick.transform.localPosition;
				leftPosition.x = 0.003685452f;
				leftControlStick.transform.localPosition = leftPosition;
			}
			if(analogSticks.controlMode==1){
				Vector3 rightPosition = rightControlStick.transform.localPosition;
				rightPosition.x = 0.004140796f;
				rightControlStick.transform.localPosition = rightPosition;
				Vector3 leftPosition = leftControlStick.transform.localPosition;
				leftPosition.x = 5000;
				leftControlStick.transform.localPosition = leftPosition;
			}
		}
		if(control2==0){
			Vector3 rightPosition = rightControlStick.transform.localPosition;
			rightPosition.x = 0.004140796f;
			rightControlStick.transform.localPosition = rightPosition;
			Vector3 leftPosition = leftControlStick.transform.localPosition;
			leftPosition.x = 0.003685452f;
			leftControlStick.transform.localPosition = leftPosition;
		}
	}
	private Vector3 accelerator;
	public IEnumerator Start () {
		// GameMode 0 always gives the regular heli; otherwise Heli 1 gives regular and 2 gives
		// pro. Any other Heli value runs no setup, so started stays false and LateUpdate does
		// nothing.
		if(PlayerPrefs.GetInt("GameMode")==0){
			proMode=false;
			analogSticks.proMode=false;
			RegularHeliSetup();
		}else{
			if(PlayerPrefs.GetInt("Heli")==1){
				proMode=false;
				analogSticks.proMode=false;
				RegularHeliSetup();
			}
			if(PlayerPrefs.GetInt("Heli")==2){
				proMode=true;
				analogSticks.proMode=true;
				ProHeliSetup();
			}
		}
		// AccelerometerMode values other than 0 and 1 leave control2 at its inspector value;
		// ControlsCheck runs again below in every case.
		if(PlayerPrefs.GetInt("AccelerometerMode")==1){
			control2=1;
			ControlsCheck();
		}
		if(PlayerPrefs.GetInt("AccelerometerMode")==0){
			control2=0;
			ControlsCheck();
		}
		batteryDisplayCheck = 0;
		
		Physics.IgnoreCollision(mainCameraColl.collider, collider);
		
		signal = 1;
		useGUILayout = false;
		ControlsCheck();
		// LateUpdate only restores batteryEffector to 1 while raceStarted is true; in mode 2 it is
		// cleared after the wait, so the effector keeps whatever value it has.
		if(PlayerPrefs.GetInt("GameMode")==0 || PlayerPrefs.GetInt("GameMode")==1){
			raceStarted=true;
			batteryEffector=1;
		}
		// Must precede any battery logic, since LateUpdate's thresholds, lever and clamp all
		// divide or compare against batteryFull.
		batteryFull = battery;
		rigidbody.mass = mass;
		rigidbody.angularDrag = angularDrag;
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		// The checkpoint searches wait a further 0.1 s, so checkpoints are looked up about 0.3 s
		// after Start begins.
		yield return new WaitForSeconds(0.2f);
		
		if(PlayerPrefs.GetInt("GameMode")==2){
			raceStarted=false;
			// ChosenTrack 0 selects the six-checkpoint short track.
			if(PlayerPrefs.GetInt("ChosenTrack")==0){
				StartCoroutine(SearchCheckpointsEasy());
			}else{
				StartCoroutine(SearchCheckpoints());
			}
		}
		
		if ( mainRotor != null ) // store initial rotor settings
			mainRotorOriginalRotation = mainRotor.localRotation;
		
	}
	
	/// <summary>
	/// An unset ProHeliPiro reads as 0 and gives 0.85. Scenario 1 gives less power and more drag.
	/// Rotor meshes are found by exact name in the spawned prefab, and GameObject.Find returns null
	/// when no active object has that name. The rear rotor becomes secRotorMesh here, while the
	/// regular setup uses the secondary rotor.
	/// </summary>
	public void ProHeliSetup(){
		if(PlayerPrefs.GetFloat("ProHeliPiro")==0){
			piroRate=0.85f;
		}else{
			piroRate = PlayerPrefs.GetFloat("ProHeliPiro");
		}
		if(PlayerPrefs.GetInt("Scenario") == 1){
			enginePower = 11;
			rigidbody.drag=2.2f;
		}else{
			enginePower = 12;
			rigidbody.drag=0.85f;
		}
		sceneController.ProHeli();
		mainHeli = (GameObject)Instantiate(proHeliPrefab);
		mainHeliSmoother = mainHeli.GetComponent<HeliSmoother>();
		paleSopra = GameObject.Find("main_rotor_mesh").transform;
		paleSotto = GameObject.Find("secondary_rotor_mesh").transform;
		paleDietro = GameObject.Find("rear_rotor_mesh").transform;
		mainRotorHolder = GameObject.Find("MainRotorHolder").transform;
		mainRotorMesh = paleSopra.gameObject;
		secRotorMesh = paleDietro.gameObject;
		SetHeliColorPro();
		started = true;
	}

	
	/// <summary>
	/// Same flow as ProHeliSetup but mainRotorHolder is not looked up; LateUpdate only tilts it in
	/// pro mode.
	/// </summary>
	public void RegularHeliSetup(){
		if(PlayerPrefs.GetFloat("RegHeliPiro")==0){
			piroRate=0.6f;
		}else{
			piroRate = PlayerPrefs.GetFloat("RegHeliPiro");
		}
		if(PlayerPrefs.GetInt("Scenario") == 1){
			enginePower = 10;
			rigidbody.drag=2.8f;
		}else{
			enginePower = 12;
			rigidbody.drag=1.3f;
		}
		mainHeli = (GameObject)Instantiate(regHeliPrefab);
		mainHeliSmoother = mainHeli.GetComponent<HeliSmoother>();
		paleSopra = GameObject.Find("main_rotor_mesh").transform;
		paleSotto = GameObject.Find("secondary_rotor_mesh").transform;
		paleDietro = GameObject.Find("rear_rotor_mesh").transform;
		mainRotorMesh = paleSopra.gameObject;
		secRotorMesh = paleSotto.gameObject;
		started = true;
	}
	#endregion
	private bool started;
	public void LateUpdate(){
		if(started){
			if(proMode){
				//PRO
				color = new Color(255,255,255,potenzaRotore/10);
				pale.color = color;
				colorDietro = new Color(255,255,255,0.6f);
				// Tail material alpha equals the magnitude of turnInput, e.g. -0.5 gives 0.5.
				if(turnInput > 0){
					colorDietro = new Color(255,255,255,turnInput);
				}else{
					colorDietro = new Color(255,255,255,turnInput*-1);
				}
				paleDietroMat.color= colorDietro;
				Vector3 sopraAngles = paleSopra.localEulerAngles;
				// Degrees per second are (720 + 600*potenzaRotore)*frenoPale: power 1 gives 1320,
				// and the lower rotor turns the same rate the other way. frenoPale 0 stops both.
				sopraAngles.y += (720 + potenzaRotore*100*6)*frenoPale*Time.deltaTime;
				paleSopra.localEulerAngles = sopraAngles;
				Vector3 sottoAngles = paleSotto.localEulerAngles;
				sottoAngles.y += (-720 + potenzaRotore*100*-6)*frenoPale*Time.deltaTime;
				paleSotto.localEulerAngles = sottoAngles;
				// The pro tail rotor turns only above 0.2 power, at 3600*(turnInput+potenzaRotore)
				// degrees per second.
				if(potenzaRotore > 0.2f){
					Vector3 dietroAngles = paleDietro.localEulerAngles;
					dietroAngles.z += (3600* (turnInput+potenzaRotore)  )*Time.deltaTime;
					paleDietro.localEulerAngles = dietroAngles;
				}
			}else{
				//REGULAR
				color = new Color(255,255,255,potenzaRotore/10);
				pale.color = color;
				colorDietro = new Color(255,255,255,0);
				// In regular mode the tail alpha and spin follow pitchInput instead, at 8600
				// degrees per second per unit, so the tail stops at zero pitch and reverses with
				// negative pitch.
				if(pitchInput > 0){
					colorDietro = new Color(255,255,255,pitchInput);
				}else{
					colorDietro = new Color(255,255,255,pitchInput*-1);
				}
				paleDietroMat.color = colorDietro;
				Vector3 sopraAngles = paleSopra.localEulerAngles;
				sopraAngles.y += (720 + potenzaRotore*100*6)*frenoPale*Time.deltaTime;
				paleSopra.localEulerAngles = sopraAngles;
				Vector3 sottoAngles = paleSotto.localEulerAngles;
				sottoAngles.y += (-720 + potenzaRotore*100*-6)*frenoPale*Time.deltaTime;
				paleSotto.localEulerAngles = sottoAngles;
				Vector3 dietroAngles = paleDietro.localEulerAngles;
				dietroAngles.z += (pitchInput*8600  )*Time.deltaTime;
				paleDietro.localEulerAngles = dietroAngles;
			}
			
			//Cast ray downwards and get distance to the ground
			groundHeight = sensorePattini.position.y;
			// No distance limit; on a miss the shadow is not moved.
			if (Physics.Raycast( sensorePattini.transform.position,  Vector3.down, out hit))
			{
				groundHeight = sensorePattini.transform.position.y - hit.point.y - 0.015f;
				ombra.position = sensorePattini.position + Vector3.down*groundHeight ;
				
				Vector3 ombraAngles = ombra.eulerAngles;
				// Shadow yaw follows the heli yaw with a -90 degree offset.
				ombraAngles.y = transform.eulerAngles.y - 90;
				ombra.eulerAngles = ombraAngles;
				Vector3 ombraScale = ombra.localScale;
				// Raw scale is 3.7*(3-groundHeight), then clamped to 2..4 below: height 2 gives
				// 3.7; height 0.5 gives 9.25, clamped to 4; height 2.7 gives 1.11, raised to 2. So
				// the shadow shrinks only between heights of about 1.92 and 2.46.
				ombraScale.x = 3.7f*(3-groundHeight);
				ombraScale.y = 3.7f*(3-groundHeight);
				ombra.localScale = ombraScale;
				// Exactly 0.4 matches neither branch and keeps the current shake state.
				if(groundHeight < 0.4f && smoothCheck == false){
					smoothCheck=true;
					mainHeliSmoother.Shake();
				}else if(groundHeight > 0.4f && smoothCheck == true){
					smoothCheck = false;
					mainHeliSmoother.ShakeOff();
				}
				ombraScale = ombra.localScale;
				if(ombraScale.y > 4){
					ombraScale.y = 4;
				}
				if(ombraScale.x > 4){
					ombraScale.x = 4;
				}
				if(ombraScale.y < 2){
					ombraScale.y = 2;
				}
				if(ombraScale.x < 2){
					ombraScale.x = 2;
				}
				ombra.localScale = ombraScale;
			}
			//MAIN ROTOR MODEL
			if(proMode){
				// Tilts the rotor holder 13 degrees per unit of pitch and roll input.
				Vector3 holderAngles = mainRotorHolder.localEulerAngles;
				holderAngles.x=0+(13*pitchInput);
				holderAngles.z= 0+(13*rollInput*-1);
				mainRotorHolder.localEulerAngles = holderAngles;
			}
			
			// Power under 0.35 counts as off; this zero lasts until FixedUpdate reads input again,
			// and it makes the audio else branch below run with power 0.
			if(potenzaRotore < 0.35f){
				potenzaRotore = 0;
				frenoPale= 0;
			}
			//MAIN ROTOR MODEL END
			
			battery = battery + ((batteryCharge*4))*Time.deltaTime;
			danni = danni - danniFix*Time.deltaTime;
			// Drain per second is potenzaRotore plus the magnitude of pitchInput: power 2 with
			// pitch -0.5 drains 2.5. The three branches cover each sign of pitchInput and stop
			// draining at 0.
			if(pitchInput == 0.0f && battery > 0){
				battery -= potenzaRotore*Time.deltaTime;
			}
			if(pitchInput > 0 && battery > 0){
				battery -= (potenzaRotore+pitchInput)*Time.deltaTime;
			}
			if(pitchInput < 0 && battery > 0){
				battery -= (potenzaRotore+pitchInput*-1)*Time.deltaTime;
			}
			
			// Only a negative value triggers this; after clamping to 0 the drain branches stop, so
			// it does not repeat, and LowBattery's flag also guards it.
			if(battery < 0){
				battery = 0;
				batteryEffector=0;
				frenoPale=0;
				StartCoroutine(LowBattery());
			}
			if(battery > batteryFull){
				battery = batteryFull;
			}
			// Effector tiers with batteryFull 90: under 10 and over 2 gives 0.7; 15 to 22.5 gives
			// 0.85 plus a blink; over 22.5 with race started gives 1. Between 10 and 15 the
			// previous value stays.
			if(battery < batteryFull/9 && battery > 2){
				batteryEffector=0.7f;
			}
			if(battery < batteryFull/4 && battery > batteryFull/6){
				StartCoroutine(LowBatteryDisplay());
				batteryEffector=0.85f;
			}
			if(battery > batteryFull/4 && raceStarted==true){
				batteryEffector=1;
			}
			// Colors are chosen before danni is clamped; values exactly on 50% or 80% leave the
			// color unchanged.
			if(danni > maxLife/10*8){
				lifeBarMaterial.color = Color.red;
			}
			if(danni > maxLife/10*5 && danni < maxLife/10*8){
				lifeBarMaterial.color = Color.yellow;
			}
			if(danni < maxLife/10*5){
				lifeBarMaterial.color = Color.green;
			}
			
			if(danni>maxLife){
				danni=maxLife;
			}
			if(danni<0){
				danni=0;
			}
			
			Vector3 leverAngles = lever.localEulerAngles;
			// Lever angle runs from 174 degrees when empty to 276 when full; half charge gives
			// 225.
			leverAngles.y = 174+102/batteryFull*battery;
			lever.localEulerAngles = leverAngles;
			Vector3 lifeBarScale = lifeBar.localScale;
			// Bar width runs from 1.05 at zero danni to 0 at maxLife; half of maxLife gives 0.525.
			lifeBarScale.x = 1.05f/maxLife*(maxLife-danni);
			lifeBar.localScale = lifeBarScale;
			
			// With more than 10 battery, volume is power/20 and pitch 1.5+power; at 10 or less the
			// sound is louder and lower. Since power below 0.35 was zeroed above, the else branch
			// always gives volume 0.05 and pitch 1.3.
			if(potenzaRotore > 0.35f)
			{
				if(landed == true){
					landed=false;
				}
				frenoPale = 1;
				audio.volume = 0+potenzaRotore/20;
				if(battery > 10){
					audio.pitch = 1.5f+potenzaRotore;
				}else{
					audio.volume = 0.05f+potenzaRotore/20;
					audio.pitch = 1.3f+potenzaRotore/6;
				}
			}else{
				//startup pitch curve of the audio
				audio.volume = 0.05f+potenzaRotore/10;
				audio.pitch = 1.3f+potenzaRotore;
			}
		}
	}
	
	private float t;
	public void FixedUpdate(){
		// Repeated each physics step, and includes the top collider, so neither heli collider hits
		// the camera.
		Physics.IgnoreCollision(mainCameraColl.collider, collider);
		Physics.IgnoreCollision(mainCameraColl.collider, heliTopCollider.collider);
		if(control2 == 2){
			if(landed==false){
				// Full pitch needs power over 0.5 and height over 0.3; otherwise pitch is scaled
				// by groundHeight/1.5, so height 0.15 gives axis*0.1.
				if(potenzaRotore > 0.5f && groundHeight > 0.3f){
					pitchInput = Input.GetAxis("Vertical");
				}else{
					pitchInput = Input.GetAxis("Vertical") / 1.5f *groundHeight;
				}
				turnInput =Input.GetAxis("Horizontal")*rotMod;
			}
			
			// Input.GetAxis returns -1..1, so power ranges -4..4 and a negative axis gives
			// downward thrust.
			potenzaRotore = Input.GetAxis("Engine")*4;
		}
		if(control2 == 1){
			// Tilt axes are rotated: new x is minus the old y. Pitch uses z with a dead zone of
			// 0.4: z 0.6 gives -0.4, or -0.171 when power is under 0.5. Turn is x/2.
			accelerator = Input.acceleration;
			t = accelerator.x;
			accelerator.x = accelerator.y*-1;
			accelerator.y = t;
			potenzaRotore = analogSticks.thrustInput;
			if(landed==false){
				if(accelerator.z > 0.4f || accelerator.z < -0.4f){
					pitchInput = accelerator.z*-1/1.5f;
					if(potenzaRotore < 0.5f){
						pitchInput = accelerator.z*-1/3.5f;
					}
				}else{
					pitchInput = 0;
				}
				turnInput = accelerator.x/2;
			}else{
				pitchInput = 0;
				turnInput = 0;
			}
		}
		if(control2 == 0){
			potenzaRotore = analogSticks.thrustInput;
			
			if(landed==false){
				// Roll is doubled. Yaw is computed from the first pitch value: pitch 0.6 divides
				// yaw by 2.7. The later overrides then replace pitch with stick/3 under 0.5 power
				// and stick/8 under 0.3 height, the last match winning.
				rollInput = analogSticks.rollInput*2;
				
				if(potenzaRotore > 0.5f && groundHeight > 0.2f){
					pitchInput = analogSticks.pitchInput/1.5f;
				}else{
					pitchInput = analogSticks.pitchInput/1.5f*groundHeight;
				}
				if(pitchInput>0.4f){
					turnInput = analogSticks.turnInput*piroRate/(pitchInput*4.5f);
				}else{
					turnInput = analogSticks.turnInput*piroRate;
				}
				if(potenzaRotore < 0.5f){
					pitchInput = analogSticks.pitchInput/3;
				}
				if(groundHeight <0.3f){
					pitchInput = analogSticks.pitchInput/8;
				}
			}else{
				turnInput = 0;
				pitchInput = 0;
				rollInput = 0;
			}
		}
		if(destroyed==false){
			
			// Local velocity is scaled per axis by drag and by speed, negated and turned back to
			// world space: 2 m/s forward with drag.z 2 gives -8 on local z.
			var transformedVelocity=transform.InverseTransformDirection(rigidbody.velocity);
		    var localVelocity=-Vector3.Scale(transformedVelocity,drag)*rigidbody.velocity.magnitude;
		    rigidbody.AddForce(transform.TransformDirection(localVelocity));
			
			// Lift along local up is power*enginePower*batteryEffector*signal: 2*12*1*1 gives 24.
			rigidbody.AddRelativeForce(0, potenzaRotore*enginePower*batteryEffector*signal,0);
			// x is the nose angle in radians. l shrinks pitch torque as the nose tilts toward the
			// side input pushes it: x -0.785 (45 degrees) with positive input gives 0.785/1.571,
			// so l is 0.5; tilted the other way, the ratio clamps to 0 and l is 1.
			var x = Mathf.Asin(transform.forward.y);
			var l = 1 - Mathf.Clamp01((x*-1*Mathf.Sign(pitchInput)) / (90 * Mathf.Deg2Rad));
			rigidbody.AddTorque(transform.right * turningTorques.x * pitchInput*l);
			if(proMode==false){
				// Regular mode banks from turnInput scaled by the nose angle's magnitude, so a
				// level nose gives no bank; pro mode uses rollInput directly.
				rigidbody.AddTorque(( -transform.forward ) * turningTorques.z * turnInput/20 * Mathf.Abs(x)*batteryEffector);
			}else{
				rigidbody.AddTorque(( -transform.forward ) * turningTorques.z * rollInput*batteryEffector);
			}
		   
			if(landed==false){
				// Both recentering torques are proportional to the tilt angle: x for pitch and
				// asin(right.y) for roll.
				rigidbody.AddTorque((transform.right)*pitchRecenterTorque*turningTorques.x*x );
				var z = Mathf.Asin(transform.right.y);
				rigidbody.AddTorque(-transform.forward*rollRecenterTorque*turningTorques.z*z);
			}
			
			rigidbody.AddTorque( transform.up * turningTorques.y * turnInput/7*batteryEffector);
		}
	}
	
	/// <summary>
	/// Resuming sets timeScale to 0.43, not 1.
	/// </summary>
	public void TogglePause(){
		if(AreWePaused==0){
			Time.timeScale = 0;
			AreWePaused=1;
		}else{
			if(AreWePaused==1){
				Time.timeScale = 0.43f;
				AreWePaused = 0;
			}
		}
	}
	
	public int landCheck = 0;
	
	/// <summary>
	/// Sets landed at once; after 1 s landCheck becomes 1, and after another second it returns to 0
	/// if power exceeds 0.2. OnCollisionStay starts this every frame with low power, so runs
	/// overlap.
	/// </summary>
	public IEnumerator LandingCheck(){
		landed=true;
		yield return new WaitForSeconds(1);
		landCheck=1;
		yield return new WaitForSeconds(1);
		if(potenzaRotore > 0.2f){
			landCheck=0;
		}
	}
	
	private bool lowBattery=false;
	private bool destroyCheck=false;
	private bool destroyed=false;
	public SmoothFollowHeli smoothFollowScript;
	public Elicottero2 heliMainScript;
	/// <summary>
	/// Runs once, and not after DestroyHeli; ends the game with reason 3 after 4 s.
	/// </summary>
	public IEnumerator LowBattery(){
		if(lowBattery == false && destroyCheck == false){
			lowBattery = true;
			yield return new WaitForSeconds(4);
			guiController.gameOverReason = 3;
			guiController.GameOver();
		}
	}
	
	
	
	/// <summary>
	/// The two flags make this and LowBattery exclusive: whichever starts first wins. Setting
	/// destroyed stops all forces in FixedUpdate; both rotor meshes are unparented and given
	/// colliders and rigidbodies so they fall free. Ends the game with reason 1 after 4 s.
	/// </summary>
	public IEnumerator DestroyHeli(){
		if(destroyCheck == false && lowBattery == false){
			destroyCheck=true;
			batteryEffector=0;
			smoothFollowScript.DestroyHeli();
			rigidbody.AddForce(0,-5,0);
			rigidbody.AddTorque(10,-5,5);
			audio.Stop();
			destroyed=true;
			mainRotorMesh.AddComponent(typeof(BoxCollider));
			mainRotorMesh.AddComponent(typeof(Rigidbody));
			mainRotorMesh.transform.parent=null;
			mainRotorMesh.rigidbody.AddForce(3,-5,1);
			secRotorMesh.AddComponent(typeof(BoxCollider));
			secRotorMesh.AddComponent(typeof(Rigidbody));
			secRotorMesh.transform.parent=null;
			secRotorMesh.rigidbody.AddForce(1,-3,3);
			

			yield return new WaitForSeconds(4);
			guiController.gameOverReason = 1;
			guiController.GameOver();
		}
	}
	
	public GameObject mainRotorMesh;
	public GameObject secRotorMesh;
	
	/// <summary>
	/// A low-power contact starts LandingCheck; landCheck from an earlier run triggers
	/// RegularLanding. Any contact with a LandingZone-tagged object triggers PadLanding whatever
	/// the power.
	/// </summary>
	public void OnCollisionStay(Collision other) {
		if(potenzaRotore < 0.35f){
			StartCoroutine(LandingCheck());
			if(landCheck > 0){
				RegularLanding();
			}
		}
		if(other.gameObject.CompareTag("LandingZone")){
			PadLanding();
		}
	}
	
	/// <summary>
	/// Freezes the camera body, charges 24 per second, lowers danni 0.3 per second, and starts the
	/// charging sound only if it is silent.
	/// </summary>
	public void PadLanding(){
		cameraMain.rigidbody.isKinematic = true;
		landed = true;
		batteryCharge=6;
		danniFix = 0.3f;
		if(chargingSound.audio.isPlaying==false){
			chargingSound.audio.Play();
		}
	}
	public void RegularLanding(){
		cameraMain.rigidbody.isKinematic = true;
		landed = true;
	}
	/// <summary>
	/// Runs on any collision exit, including leaving colliders unrelated to landing, and undoes
	/// every pad and landing setting.
	/// </summary>
	public void TakeOff(){
		cameraMain.rigidbody.isKinematic = false;
		landed = false;
		landCheck = 0;
		batteryCharge=0;
		danniFix = 0;
		if(chargingSound.audio.isPlaying==true){
			chargingSound.audio.Stop();
		}
	}
	public void OnCollisionExit(Collision other){
		TakeOff();
	}
	
	public void OnCollisionEnter(Collision other){
		// Impacts over 1 m/s add their speed to danni: 6 m/s adds 6. Destruction is checked only
		// here, not in LateUpdate.
		if(other.relativeVelocity.magnitude > 1){
			colpo.audio.volume = 1+other.relativeVelocity.magnitude/10;
			colpo.audio.Play();
			danni = danni + other.relativeVelocity.magnitude;
			//Destroy the heli if the damage exceeds maxLife
			if(danni > maxLife){
				StartCoroutine(DestroyHeli());
			}
		}
	}
	
	/// <summary>
	/// Set by SearchCheckpointsEasy; picks the branch in OnTriggerEnter.
	/// </summary>
	public bool shortTrack=false;
	public int checkpointCounter = 0;
	
	public int gameMode = 0;
	public GUIText timerDisplay;
	public GUIText finishTimeDisplay;
	public int timer =0;
	public float startTime = 0.0f;
	public float finishTime = 0.0f;
	//Checkpoints objects to be moved
	public GameObject checkpoint1;
	public GameObject checkpoint2;
	public GameObject checkpoint3;
	public GameObject checkpoint4;
	public GameObject checkpoint5;
	public GameObject checkpoint6;
	public GameObject checkpoint7;
	public GameObject checkpoint8;
	public GameObject checkpoint9;
	public GameObject checkpoint10;
	public GameObject checkpoint11;
	public GameObject checkpoint12;
	public GameObject checkpoint13;
	public GameObject checkPointSound;
	//Time from each chekpoint, if reached
	public int checkpointTime = 0;
	/// <summary>
	/// The currently enabled checkpoint; set by the Activate methods, and to checkpoint1 by the
	/// searches when gameMode is 1.
	/// </summary>
	public GameObject activeCheckpoint;
	//Arrow GUI gameobject
	public GameObject arrow;
	public GameObject timerGUI;
	public Transform raceEndGUI;
	public Transform victorySound;
	public GUITouchController2 touchScript;
	
	public SceneControllerHeli sceneController;
	public GUIController guiController;
	
	/// <summary>
	/// GameObject.Find only finds active objects, so each checkpoint must be found before it is
	/// disabled; a rerun would not find the disabled ones. A missing name makes
	/// SetActiveRecursively act on null.
	/// </summary>
	public IEnumerator SearchCheckpoints(){
		yield return new WaitForSeconds(0.1f);
		checkpoint1 = GameObject.Find("CheckPOint");
		checkpoint2 = GameObject.Find("CheckPOint2");
		checkpoint2.SetActiveRecursively(false);
		checkpoint3 = GameObject.Find("CheckPOint3");
		checkpoint3.SetActiveRecursively(false);
		checkpoint4 = GameObject.Find("CheckPOint4");
		checkpoint4.SetActiveRecursively(false);
		checkpoint5 = GameObject.Find("CheckPOint5");
		checkpoint5.SetActiveRecursively(false);
		checkpoint6 = GameObject.Find("CheckPOint6");
		checkpoint6.SetActiveRecursively(false);
		checkpoint7 = GameObject.Find("CheckPOint7");
		checkpoint7.SetActiveRecursively(false);
		checkpoint8 = GameObject.Find("CheckPOint8");
		checkpoint8.SetActiveRecursively(false);
		checkpoint9 = GameObject.Find("CheckPOint9");
		checkpoint9.SetActiveRecursively(false);
		checkpoint10 = GameObject.Find("CheckPOint10");
		checkpoint10.SetActiveRecursively(false);
		checkpoint11 = GameObject.Find("CheckPOint11");
		checkpoint11.SetActiveRecursively(false);
		checkpoint12 = GameObject.Find("CheckPOint12");
		checkpoint12.SetActiveRecursively(false);
		checkpoint13 = GameObject.Find("CheckPOint13");
		checkpoint13.SetActiveRecursively(false);
		if(gameMode == 1){
			activeCheckpoint = checkpoint1;
		}
	}
	
	/// <summary>
	/// Short-track version using six checkpoints.
	/// </summary>
	public IEnumerator SearchCheckpointsEasy(){
		yield return new WaitForSeconds(0.1f);
		shortTrack = true;
		checkpoint1 = GameObject.Find("CheckPOint");
		checkpoint2 = GameObject.Find("CheckPOint2");
		checkpoint2.SetActiveRecursively(false);
		checkpoint3 = GameObject.Find("CheckPOint3");
		checkpoint3.SetActiveRecursively(false);
		checkpoint4 = GameObject.Find("CheckPOint4");
		checkpoint4.SetActiveRecursively(false);
		checkpoint5 = GameObject.Find("CheckPOint5");
		checkpoint5.SetActiveRecursively(false);
		checkpoint6 = GameObject.Find("CheckPOint6");
		checkpoint6.SetActiveRecursively(false);
		if(gameMode == 1){
			activeCheckpoint = checkpoint1;
		}
	}
	
	/// <summary>
	/// Shows the timer GUI and records Time.time as the start.
	/// </summary>
	public void TimerStart(){
		timerGUI.active = true;
		timerScript.StartTimer();
		timer=1;
		startTime = Time.time;
	}
	/// <summary>
	/// A checkpoint counts only when checkpointCounter equals its index minus one, so out-of-order
	/// passes are ignored; since each if tests a different object, one trigger advances one step.
	/// Each pass sets countDownTimerStart to Time.time+checkpointTime+countDownTimer truncated to
	/// int: 12.7+5+30 gives 47.
	/// </summary>
	public void OnTriggerEnter (Collider other) {
		if(shortTrack==false){
			if(other.gameObject == checkpoint1 && checkpointCounter < 1){
				checkpointCounter+=1;
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				ActivateCheckPoint2();
			}
			if(other.gameObject == checkpoint2 && checkpointCounter == 1){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint3();
			}
			if(other.gameObject == checkpoint3 && checkpointCounter == 2){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint4();
			}
			if(other.gameObject == checkpoint4 && checkpointCounter == 3){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint5();
			}
			if(other.gameObject == checkpoint5 && checkpointCounter == 4){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint6();
			}
			if(other.gameObject == checkpoint6 && checkpointCounter == 5){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint7();
			}
			if(other.gameObject == checkpoint7 && checkpointCounter == 6){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint8();
			}
			if(other.gameObject == checkpoint8 && checkpointCounter == 7){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint9();
			}
			if(other.gameObject == checkpoint9 && checkpointCounter == 8){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint10();
			}
			if(other.gameObject == checkpoint10 && checkpointCounter == 9){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint11();
			}
			if(other.gameObject == checkpoint11 && checkpointCounter == 10){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint12();
			}
			if(other.gameObject == checkpoint12 && checkpointCounter == 11){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint13();
			}
			if(other.gameObject == checkpoint13 && checkpointCounter == 12){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				// The final checkpoint calls Victory and then hides itself; no further checkpoint
				// is activated.
				Victory();
				checkpoint13.SetActiveRecursively(false);
			}
		}
		if(shortTrack==true){
			if(other.gameObject == checkpoint1 && checkpointCounter < 1){
				checkpointCounter+=1;
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				ActivateCheckPoint2();
			}
			if(other.gameObject == checkpoint2 && checkpointCounter == 1){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint3();
			}
			if(other.gameObject == checkpoint3 && checkpointCounter == 2){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint4();
			}
			if(other.gameObject == checkpoint4 && checkpointCounter == 3){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint5();
			}
			if(other.gameObject == checkpoint5 && checkpointCounter == 4){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				ActivateCheckPoint6();
			}
			if(other.gameObject == checkpoint6 && checkpointCounter == 5){
				timerScript.countDownTimerStart=(int)(Time.time+checkpointTime+timerScript.countDownTimer);
				checkpointCounter+=1;
				Victory();
				checkpoint6.SetActiveRecursively(false);
			}
		}
	}
	/// <summary>
	/// Every Activate method plays the sound, disables the previous checkpoint, enables the next
	/// and records it; only this first one also shows the arrow.
	/// </summary>
	public void ActivateCheckPoint2(){
		checkPointSound.audio.Play();
		arrow.SetActiveRecursively(true);
		checkpoint1.SetActiveRecursively(false);
		checkpoint2.SetActiveRecursively(true);
		activeCheckpoint = checkpoint2;
	}
	public void ActivateCheckPoint3(){
		checkPointSound.audio.Play();
		checkpoint2.SetActiveRecursively(false);
		checkpoint3.SetActiveRecursively(true);
		activeCheckpoint = checkpoint3;
	}
	public void ActivateCheckPoint4(){
		checkPointSound.audio.Play();
		checkpoint3.SetActiveRecursively(false);
		checkpoint4.SetActiveRecursively(true);
		activeCheckpoint = checkpoint4;
	}
	public void ActivateCheckPoint5(){
		checkPointSound.audio.Play();
		checkpoint4.SetActiveRecursively(false);
		checkpoint5.SetActiveRecursively(true);
		activeCheckpoint = checkpoint5;
	}
	public void ActivateCheckPoint6(){
		checkPointSound.audio.Play();
		checkpoint5.SetActiveRecursively(false);
		checkpoint6.SetActiveRecursively(true);
		activeCheckpoint = checkpoint6;
	}
	public void ActivateCheckPoint7(){
		checkPointSound.audio.Play();
		checkpoint6.SetActiveRecursively(false);
		checkpoint7.SetActiveRecursively(true);
		activeCheckpoint = checkpoint7;
	}
	public void ActivateCheckPoint8(){
		checkPointSound.audio.Play();
		checkpoint7.SetActiveRecursively(false);
		checkpoint8.SetActiveRecursively(true);
		activeCheckpoint = checkpoint8;
	}
	public void ActivateCheckPoint9(){
		checkPointSound.audio.Play();
		checkpoint8.SetActiveRecursively(false);
		checkpoint9.SetActiveRecursively(true);
		activeCheckpoint = checkpoint9;
	}
	public void ActivateCheckPoint10(){
		checkPointSound.audio.Play();
		checkpoint9.SetActiveRecursively(false);
		checkpoint10.SetActiveRecursively(true);
		activeCheckpoint = checkpoint10;
	}
	public void ActivateCheckPoint11(){
		checkPointSound.audio.Play();
		checkpoint10.SetActiveRecursively(false);
		checkpoint11.SetActiveRecursively(true);
		activeCheckpoint = checkpoint11;
	}
	public void ActivateCheckPoint12(){
		checkPointSound.audio.Play();
		checkpoint11.SetActiveRecursively(false);
		checkpoint12.SetActiveRecursively(true);
		activeCheckpoint = checkpoint12;
	}
	public void ActivateCheckPoint13(){
		checkPointSound.audio.Play();
		checkpoint12.SetActiveRecursively(false);
		checkpoint13.SetActiveRecursively(true);
		activeCheckpoint = checkpoint13;
	}
	
	
	/// <summary>
	/// Plays the victory sound, stops rotor audio, notifies the scene and GUI controllers, stops
	/// the timer, hides the arrow and clears timer.
	/// </summary>
	public void Victory(){
		victorySound.audio.Play();
		audio.Stop();
		sceneController.TrackCompleted();
		timerScript.StopTimer();
		arrow.SetActiveRecursively(false);
		guiController.TrackCompleted();
		timer = 0;
	}
}
