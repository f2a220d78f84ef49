/*
 * Animates a scrolling grain overlay: Update scrolls the texture diagonally and changes its alpha
 * by alpha per second, TimeCheck or TimeCheck2 keeps that rate pulsing, and LateUpdate clamps
 * alpha to 0.05..0.15, or only from below when heavyGrain is set.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class GrainEffect : MonoBehaviour {

public float scrollSpeed = 0.5f;
public float check = 0;
public int timeCheck = 0;
public float alpha =  0;
public float offset =  0;
public bool heavyGrain;


 
public void Awake () {
	Color _color = renderer.material.color;
	_color.a= 0;
	renderer.material.color = _color;
}


//limitare i risultati supremi e minimi
public void LateUpdate () {
	if (renderer.material.color.a > 0.15f && !heavyGrain) {
		Color _color = renderer.material.color;
		_color.a= 0.15f;
		renderer.material.color = _color;
	}
	
	if (renderer.material.color.a < 0.05f) {
		Color _color = renderer.material.color;
		_color.a= 0.05f;
		renderer.material.color = _color;
	}
	
}

public void Update () {

	offset = Time.time * scrollSpeed;
	
	if (heavyGrain == false) {
		renderer.material.mainTextureOffset = new Vector2(offset, offset/2);
		// The coroutine sets check to 1 before its first yield, so only one pulse runs at a time.
		if (check < 1)StartCoroutine(TimeCheck());
		
		Color _color = renderer.material.color;
		_color.a= renderer.material.color.a + alpha*Time.deltaTime;
		renderer.material.color = _color;
	}
	
	
	if (heavyGrain == true) {
		renderer.material.mainTextureOffset = new Vector2(offset, offset/2);
		if (check < 1)StartCoroutine(TimeCheck2());
		
		Color _color = renderer.material.color;
		_color.a= renderer.material.color.a + alpha*Time.deltaTime;
		renderer.material.color = _color;
	}

}

public void ActivateHeavyGrain () {
	heavyGrain = true;
}

public void DeactivateHeavyGrain () {
	heavyGrain = false;
}


public IEnumerator TimeCheck () {
// Random.Range on ints excludes 10, giving 1..9; with 4, alpha rises 0.1 per second for 0.4 s,
// then falls for 0.5 s.
timeCheck = 1*UnityEngine.Random.Range(1, 10);
check = 1;
 alpha = 0.1f;
yield return new WaitForSeconds (timeCheck/10f);
 alpha = 0.1f *-1;
yield return new WaitForSeconds (timeCheck/8f);
check = 0;
 alpha = 0.05f;
 }
 
 
 public IEnumerator TimeCheck2 () {
timeCheck = 1*UnityEngine.Random.Range(1, 10);
check = 1;
 // Heavy pulses climb at 0.7 per second and rest at 0.3.
 alpha = 0.7f;
yield return new WaitForSeconds (timeCheck/10f);
 alpha = 0.05f *-1;
yield return new WaitForSeconds (timeCheck/8f);
check = 0;
 alpha = 0.3f;
 }
 
}
