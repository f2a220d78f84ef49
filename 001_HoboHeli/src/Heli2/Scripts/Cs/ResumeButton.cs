/*
 * On release, shows the pressed texture and waits 0.3 seconds. It then closes the pause menu
 * through GUIController, disables the touch script, restarts the helicopter audio and clears the
 * sticks' pause flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ResumeButton : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject heliObj;
    public GameObject mainCamera;
    public GUITouchController2 touchScript;
    public AnalogSticks sticks;
    public Transform clickSound;
    public Texture2D pressed;
    public Texture2D regular;
    public int check;
    public GUIController guiController;
    
    public ResumeButton()
    {
        check = 0;
    }
    
    public virtual void  Update()
    {
    }
    
    public virtual IEnumerator OnMouseUp()
    {
        // A nonzero check means a resume is already in progress, so the release is ignored.
        if (check != 0)
        {
            yield break;
        }
        
        check = 1;
        guiTexture.texture = pressed;
        clickSound.audio.Play();
        // Time must run again before the wait, because WaitForSeconds counts scaled time.
        Time.timeScale = 1f;
        yield return new WaitForSeconds(0.3f);
        guiTexture.texture = regular;
        guiController.PauseFunctionOut();
        touchScript.enabled = false;
        heliObj.audio.Play();
        sticks.pauseActive = 0;
        check = 0;
    }
}
