/// <summary>
/// Tracks the help slide number, starting at 1, and shows its texture. Next increments it and swaps
/// the texture only when the new value is 1, 2 or 3, while ResetSlides returns it to 1.
/// </summary>
[System.Serializable]
public class HelpSlidesController
	: UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D slide1;
	public UnityEngine.Texture2D slide2;
	public UnityEngine.Texture2D slide3;
	public int slide;
	
	public HelpSlidesController()
	{
		slide = 1;
	}
	
	public void Update()
	{
	}
	
	public void Next()
	{
		slide = checked(slide + 1);
		if (slide == 1) {
			guiTexture.texture = slide1;
		}
		if (slide == 2) {
			guiTexture.texture = slide2;
		}
		if (slide == 3) {
			guiTexture.texture = slide3;
		}
	}
	
	public void ResetSlides()
	{
		slide = 1;
		guiTexture.texture = slide1;
	}
	
	public void Main()
	{
	}
}
