/// <summary>
/// Lets the player cycle the regular helicopter's skin by clicking its model. Start applies the
/// saved RegHeliColor, with 0 becoming 1, to the shared material and copies it into colorSelector.
/// Each Fire1 press whose ray hits heliCollider within 200 units calls SetRegHeliColor, which steps
/// through 1 to 5, wraps, and applies and saves the matching texture.
/// </summary>
[System.Serializable]
public class RegHeliColorSelector
	: UnityEngine.MonoBehaviour
{
	public UnityEngine.Material heliMat;
	public int colorSelector;
	public UnityEngine.Texture2D RegHeliColor1;
	public UnityEngine.Texture2D RegHeliColor2;
	public UnityEngine.Texture2D RegHeliColor3;
	public UnityEngine.Texture2D RegHeliColor4;
	public UnityEngine.Texture2D RegHeliColor5;
	public UnityEngine.Texture2D RegHeliColor6;
	public UnityEngine.Texture2D RegHeliColor7;
	public UnityEngine.Texture2D RegHeliColor8;
	public UnityEngine.Collider heliCollider;
	
	public RegHeliColorSelector()
	{
		colorSelector = 0;
	}
	
	public void Update()
	{
		// The ray comes from the mouse position and must hit this exact collider first, so any
		// other collider in front blocks the change.
		if (UnityEngine.Input.GetButtonDown("Fire1")) {
			UnityEngine.Ray ray;
			ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
			UnityEngine.RaycastHit raycastHit;
			raycastHit = default(UnityEngine.RaycastHit);
			if (UnityEngine.Physics.Raycast(ray, out raycastHit, 200) && raycastHit.collider == heliCollider) {
				SetRegHeliColor();
			}
		}
	}
	
	public void Start()
	{
		// A saved value outside 1 to 5 leaves the texture as it is but still becomes
		// colorSelector; for example, 7 steps to 8 on the next click and wraps to 1.
		if (UnityEngine.PlayerPrefs.GetInt("RegHeliColor") == 0) {
			UnityEngine.PlayerPrefs.SetInt("RegHeliColor", 1);
		}
		if (UnityEngine.PlayerPrefs.GetInt("RegHeliColor") == 1) {
			heliMat.mainTexture = RegHeliColor1;
		}
		if (UnityEngine.PlayerPrefs.GetInt("RegHeliColor") == 2) {
			heliMat.mainTexture = RegHeliColor2;
		}
		if (UnityEngine.PlayerPrefs.GetInt("RegHeliColor") == 3) {
			heliMat.mainTexture = RegHeliColor3;
		}
		if (UnityEngine.PlayerPrefs.GetInt("RegHeliColor") == 4) {
			heliMat.mainTexture = RegHeliColor4;
		}
		if (UnityEngine.PlayerPrefs.GetInt("RegHeliColor") == 5) {
			heliMat.mainTexture = RegHeliColor5;
		}
		colorSelector = UnityEngine.PlayerPrefs.GetInt("RegHeliColor");
	}
	
	public void SetRegHeliColor()
	{
		// For example, 5 + 1 = 6 exceeds 5, so it wraps to 1 and applies RegHeliColor1.
		colorSelector = checked(colorSelector + 1);
		if (colorSelector > 5) {
			colorSelector = 1;
		}
		if (colorSelector == 1) {
			heliMat.mainTexture = RegHeliColor1;
			UnityEngine.PlayerPrefs.SetInt("RegHeliColor", 1);
		}
		if (colorSelector == 2) {
			heliMat.mainTexture = RegHeliColor2;
			UnityEngine.PlayerPrefs.SetInt("RegHeliColor", 2);
		}
		if (colorSelector == 3) {
			heliMat.mainTexture = RegHeliColor3;
			UnityEngine.PlayerPrefs.SetInt("RegHeliColor", 3);
		}
		if (colorSelector == 4) {
			heliMat.mainTexture = RegHeliColor4;
			UnityEngine.PlayerPrefs.SetInt("RegHeliColor", 4);
		}
		if (colorSelector == 5) {
			heliMat.mainTexture = RegHeliColor5;
			UnityEngine.PlayerPrefs.SetInt("RegHeliColor", 5);
		}
	}
	
	public void Main()
	{
	}
}
