/*
 * On click it flashes the pressed texture for 0.2 s, tells the TV screen to show loading, waits
 * 0.5 s, activates the loading GUI and loads scene index 4.
 */
using System.Collections;

[System.Serializable]
public class HighScoresButton
	: UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D regular;
	public UnityEngine.Texture2D pressed;
	public UnityEngine.Transform clickSound;
	public int check;
	public UnityEngine.GameObject loadingGui;
	public TvScreenController tvScreen;
	
	public HighScoresButton()
	{
		check = 0;
	}
	
	public void Start()
	{
	}
	
	public void Update()
	{
	}
	
	public IEnumerator OnMouseUp()
	{
		// check is never reset here, so only the first click runs this.
		if (check < 1) {
			check = 1;
			clickSound.audio.Play();
			guiTexture.texture = pressed;
			yield return new UnityEngine.WaitForSeconds(0.2f);
			guiTexture.texture = regular;
			tvScreen.Loading();
			yield return new UnityEngine.WaitForSeconds(0.5f);
			loadingGui.active = true;
			UnityEngine.Application.LoadLevel(4);
		}
	}
	
	public void Main()
	{
	}
}
