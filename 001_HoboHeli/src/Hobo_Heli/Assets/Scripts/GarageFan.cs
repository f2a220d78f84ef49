/*
 * Spins the fan 480 degrees per second about local y and, for Player-tagged bodies inside its
 * trigger, applies distance-scaled force and torque.
 */
using System;
using UnityEngine;

[Serializable]
public class GarageFan : MonoBehaviour {
	public GarageFan() {
	}
	
	public void Update () {
		Vector3 _localEulerAngle = transform.localEulerAngles;
		_localEulerAngle.y = transform.localEulerAngles.y + 480 * Time.deltaTime;
		transform.localEulerAngles = _localEulerAngle;
	}
	
	public void OnTriggerStay (Collider other)  {
		if (other.gameObject.CompareTag("Player")) {
			float _distance = Vector3.Distance(other.transform.position, transform.position);
			print(_distance);
			// Force is -4*(8-d): at d=2 it pushes down by 24.
			other.rigidbody.AddForce(0, -4 * (8-_distance), 0);
			other.rigidbody.AddTorque(400 * (3-_distance), 250 * (3-_distance), 0);
		}
	}
}
