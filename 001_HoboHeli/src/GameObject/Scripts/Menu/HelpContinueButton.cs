/*
 * Steps through the help slides. Below slide 3 a click advances, and at slide 3 it closes help and
 * resets to slide 1. After 0.1 s the label is picked from the new slide number, so a click on
 * slide 2 turns the button into back-to-menu.
 */
using System.Collections;

[System.Serializable]
public class HelpContinueButton
	: UnityEngine.MonoBehaviour
{
	public HelpSlidesController slidesController;
	public bool check;
	public UnityEngine.Texture2D continueReg;
	public UnityEngine.Texture2D continuePress;
	public UnityEngine.Texture2D backToMenuReg;
	public UnityEngine.Texture2D backToMenuPress;
	public MenuGUiController guiController;
	
	public void Update()
	{
	}
	
	public IEnumerator OnMouseUp()
	{
		if (!check) {
			check = true;
			if (slidesController.slide < 3) {
				guiTexture.texture = continuePress;
				slidesController.Next();
			}
			else {
				guiTexture.texture = backToMenuPress;
				guiController.HelpOut();
				slidesController.ResetSlides();
			}
			yield return new UnityEngine.WaitForSeconds(0.1f);
			check = false;
			guiTexture.texture = slidesController.slide < 3 ? continueReg : backToMenuReg;
		}
	}
	
	public void Main()
	{
	}
}
