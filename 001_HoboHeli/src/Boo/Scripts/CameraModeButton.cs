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
		followScript = (SmoothFollowHeli) mainCamera.GetComponent(typeof(SmoothFollowHeli));
		fixedScript = (FixedCameraLookAt) mainCamera.GetComponent(typeof(FixedCameraLookAt));
		povScript = (PointOfViewMove) mainCamera.GetComponent(typeof(PointOfViewMove));
	}
	public void Update() {
	}
	public void OnMouseUp() {
		if ((clickCheck < 1)) {
			clickCheck = 1;
			clickSound.audio.Play();
			StartCoroutine(ClickReset());
			UnityEngine.Camera.main.SendMessage("fadeOut");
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
				mainCamera.camera.fieldOfView = (float)50;
				float z;
				UnityEngine.Vector3 position;
				UnityEngine.Vector3 newPosition;
				z = (float) 0.153;
				position = controlSticks.localPosition;
				position.z = (float) z;
				newPosition = (UnityEngine.Vector3) position;
				controlSticks.localPosition = (UnityEngine.Vector3) newPosition;
			}
			if ((modeCheck == 1)) {
				followScript.enabled = false;
				fixedScript.enabled = true;
				povScript.enabled = true;
				mainCamera.camera.fieldOfView = (float)20;
				float z1;
				UnityEngine.Vector3 position1;
				UnityEngine.Vector3 newPosition1;
				z1 = (float) 0.27;
				position1 = controlSticks.localPosition;
				position1.z = (float) z1;
				newPosition1 = (UnityEngine.Vector3) position1;
				controlSticks.localPosition = (UnityEngine.Vector3) newPosition1;
			}
			if ((modeCheck == 2)) {
				fixedScript.enabled = false;
				povScript.enabled = false;
				mainCamera.camera.fieldOfView = (float)60;
				float z2;
				UnityEngine.Vector3 position2;
				UnityEngine.Vector3 newPosition2;
				z2 = (float) 0.125;
				position2 = controlSticks.localPosition;
				position2.z = (float) z2;
				newPosition2 = (UnityEngine.Vector3) position2;
				controlSticks.localPosition = (UnityEngine.Vector3) newPosition2;
				followScript.enabled = true;
				followScript.Inside();
			}
		}
	}
	public System.Collections.IEnumerator ClickReset() {
		yield return new UnityEngine.WaitForSeconds(0.2f);
		UnityEngine.Camera.main.SendMessage("fadeIn");
		clickCheck = 0;
	}
	public void Main() {
	}
}
