/*
 * Sends the player to the store scene, level 6, while any of the store manager's unlockables at
 * indices 1, 2 or 3 is still locked. When all three are unlocked it only logs a message. Both
 * check and the GUI controller's wait flag block overlapping clicks.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StoreButton : MonoBehaviour
{
	
	public Texture2D regular;
	
	public Texture2D pressed;
	
	public Transform clickSound;
	
	public int check   =  0;

    public MenuGUiController guiController;

    public bool wait;
	
	public TvScreenController tvScreen;
	
	public dlcmanager storeManager;
	
	public IEnumerator OnMouseUp()
    {
		
		if(check < 1 && !guiController.wait)
		{
			
			check = 1;
			
			clickSound.audio.Play();
			
			guiTexture.texture = pressed;
			
			yield return new WaitForSeconds(0.2f);
			
			guiTexture.texture = regular;
			
			yield return new WaitForSeconds(0.1f);
			
			// unlockables needs at least four entries; index 0 is never consulted.
			bool secondTrackUnlocked = storeManager.unlockables[1].unlocked;
			
			bool thirdTrackUnlocked = storeManager.unlockables[2].unlocked;
			
			bool fourthTrackUnlocked = storeManager.unlockables[3].unlocked;
			
			if(!secondTrackUnlocked || !thirdTrackUnlocked || !fourthTrackUnlocked)
				Application.LoadLevel(6);
			else
				Debug.Log("Just say no!");
			
			check   =  0;
		}
			
	}
}
