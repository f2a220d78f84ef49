/// <summary>
/// Spins the flag about its local up axis at 25 degrees per second, independent of frame rate.
/// </summary>
[System.Serializable]
public class CheckPointScript : UnityEngine.MonoBehaviour {
	public UnityEngine.Transform flag;
	public CheckPointScript() {
	}
	public void Update() {
		flag.transform.Rotate((UnityEngine.Vector3.up * 25 * UnityEngine.Time.deltaTime));
	}
	public void Main() {
	}
}
