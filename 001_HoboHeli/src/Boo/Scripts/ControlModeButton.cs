/// <summary>
/// Switches the helicopter control scheme on each click by setting control2 on controls and calling
/// ControlsCheck. Clicks are ignored for 0.3 seconds after each one.
/// </summary>
[System.Serializable]
public class ControlModeButton : UnityEngine.MonoBehaviour {
	public Elicottero2 controls;
	public int clickCheck;
	public int modeCheck;
	public UnityEngine.Transform clickSound;
	public ControlModeButton() {
		clickCheck = 0;
		modeCheck = 0;
	}
	public void Start() {
		useGUILayout = false;
	}
	public void Update() {
	}
	public void OnMouseUp() {
		if ((clickCheck < 1)) {
			clickSound.audio.Play();
			clickCheck = 1;
			StartCoroutine(TimeCheck());
			modeCheck = (modeCheck + 1);
			if ((modeCheck > 1)) {
				modeCheck = 0;
			}
			// modeCheck alternates 1, 0, 1, and so on, so the first click sets control2 to 0 and
			// the second sets it back to 1.
			if ((modeCheck < 1)) {
				controls.control2 = 1;
				controls.ControlsCheck();
				return;
			} else {
				controls.control2 = 0;
				controls.ControlsCheck();
				return;
			}
		}
	}
	public System.Collections.IEnumerator TimeCheck() {
		// Re-arms the button after 0.3 seconds.
		yield return new UnityEngine.WaitForSeconds(0.3f);
		clickCheck = 0;
	}
	public void Main() {
	}
}
