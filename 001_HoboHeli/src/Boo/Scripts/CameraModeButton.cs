/// <summary>
/// Cycles the camera through three views on each click: follow, fixed with point of view, and
/// inside. Each view sets which camera scripts are enabled, the field of view and the depth of the
/// control sticks. A click fades the main camera out, and a 0.2-second coroutine fades it back in
/// and re-arms the button.
/// </summary>
[System.Serializable]
public class CameraModeButton : UnityEngine.MonoBehaviour {
	public UnityEngine.Transform mainCamera;
	public SmoothFollowHeli followScript;
	public FixedCameraLookAt fixedScript;
	public PointOfViewMove povScript;
	public UnityEngine.Transform controlSticks;
	public int modeCheck;
	public int clickCheck;
	public UnityEngine.Transform clickSound;
	public UnityEngine.Transform arrowHolder;
	public UnityEngine.Transform arrow;
	public UnityEngine.Transform copkitCameraHolder;
	public CameraModeButton() {
		modeCheck = 0;
		clickCheck = 0;
	}
	public void Start() {
		useGUILayout = false;
		// Replaces any references set in the Inspector with the components found on mainCamera, so
		// all three must be attached there.
		followScript = mainCamera.GetComponent<SmoothFollowHeli>();
		fixedScript = mainCamera.GetComponent<FixedCameraLookAt>();
		povScript = mainCamera.GetComponent<PointOfViewMove>();
	}
	public void Update() {
	}
	public void OnMouseUp() {
		// clickCheck blocks further clicks until ClickReset clears it.
		if ((clickCheck < 1)) {
			clickCheck = 1;
			clickSound.audio.Play();
			StartCoroutine(ClickReset());
			UnityEngine.Camera.main.SendMessage("fadeOut");
			// modeCheck starts at 0, so the first click gives mode 1, then 2, then wraps back to
			// 0.
			modeCheck = (modeCheck + 1);
			if ((modeCheck > 2)) {
				modeCheck = 0;
			}
			if ((modeCheck == 0)) {
				mainCamera.parent = null;
				followScript.enabled = true;
				fixedScript.enabled = false;
				followScript.RegularFollow();
				povScript.enabled = false;
				arrow.position = arrowHolder.position;
				mainCamera.camera.fieldOfView = 50;
				UnityEngine.Vector3 position = controlSticks.localPosition;
				// localPosition returns a Vector3 copy, so z is edited on the copy and then
				// assigned back.
				position.z = 0.153f;
				controlSticks.localPosition = position;
			}
			if ((modeCheck == 1)) {
				followScript.enabled = false;
				fixedScript.enabled = true;
				povScript.enabled = true;
				mainCamera.camera.fieldOfView = 20;
				UnityEngine.Vector3 position = controlSticks.localPosition;
				position.z = 0.27f;
				controlSticks.localPosition = position;
			}
			if ((modeCheck == 2)) {
				fixedScript.enabled = false;
				povScript.enabled = false;
				mainCamera.camera.fieldOfView = 60;
				UnityEngine.Vector3 position = controlSticks.localPosition;
				position.z = 0.125f;
				controlSticks.localPosition = position;
				followScript.enabled = true;
				followScript.Inside();
			}
		}
	}
	public System.Collections.IEnumerator ClickReset() {
		// The fade back in and the re-arming both wait the same 0.2 seconds.
		yield return new UnityEngine.WaitForSeconds(0.2f);
		UnityEngine.Camera.main.SendMessage("fadeIn");
		clickCheck = 0;
	}
	public void Main() {
	}
}
