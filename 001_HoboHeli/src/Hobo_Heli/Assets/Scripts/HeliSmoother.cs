/*
 * Makes this transform trail the object named ElicotterinoRealSize: each LateUpdate eases position
 * toward it by damping and each Euler angle by rotationDamping, yaw at twice that rate. Shake
 * raises both rates and ShakeOff restores the values saved in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class HeliSmoother : MonoBehaviour {
	public Transform realThing;
	public float rollRot1;
	public float rollRot2;
	public float pitchRot1;
	public float pitchRot2;
	public float rotationDamping = 10.0f;
	private Vector3 wantedPosition;
	private Quaternion wantedRotation;
	public float damping = 0;
	public float wantedRotZ = 0;
	public float vel =0;
	public float smooth = 0;
	private float zAngle; //smoothed Z
	private float xAngle;
	private float yAngle;
	public float originalDamping;
	public float originalRotDamp;
	public float originalSmooth;
	
	
	public void Start () {
		originalDamping = damping;
		originalSmooth = smooth;
		originalRotDamp = rotationDamping;
		realThing = GameObject.Find("ElicotterinoRealSize").transform;
		transform.position = realThing.position;
	}
	
	public void LateUpdate () {
		wantedPosition = realThing.TransformPoint(0,0,0);
		// The factor is a share of the remaining gap per frame: damping 5 at 0.02 s moves 10%;
		// damping 0 leaves the position where Start put it.
		transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);
		
		zAngle = Mathf.LerpAngle(transform.eulerAngles.z, realThing.eulerAngles.z, Time.deltaTime * rotationDamping);
		xAngle= Mathf.LerpAngle(transform.eulerAngles.x, realThing.eulerAngles.x, Time.deltaTime * rotationDamping);
		yAngle= Mathf.LerpAngle(transform.eulerAngles.y, realThing.eulerAngles.y, Time.deltaTime * rotationDamping*2);
		
		transform.eulerAngles = new Vector3(xAngle, yAngle, zAngle);
		

	}
	

	public void Pos1 () {
		
		// Stores the quaternion's x and z components, not angles.
		pitchRot1 = realThing.rotation.x;
		rollRot1 = realThing.rotation.z;
		
	}
	
	public void Pos2 () {
		
		pitchRot2 = realThing.rotation.x;
		rollRot2 = realThing.rotation.z;
		
	}
	
	public void Shake () {
		// Faster following for the shake effect.
		rotationDamping = originalRotDamp * 10;
		damping = originalDamping * 3;
		smooth = 0;
	}
	
 	public void ShakeOff () {
 		rotationDamping = originalRotDamp;
		damping = originalDamping;
		smooth = originalSmooth;
 	}
 	
}
