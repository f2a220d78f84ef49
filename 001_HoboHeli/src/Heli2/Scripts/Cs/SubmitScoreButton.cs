/*
 * On release, shows the pressed texture for 0.2 seconds and then loads scene 7. Whenever it is
 * enabled while the Reachability preference is 0, it deactivates its own object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SubmitScoreButton : MonoBehaviour
{
    public SceneControllerHeli sceneController;
    public SubmitLocalScore scoreScript;
    public TimerJava timer;
    public Texture2D regular;
    public Texture2D pressed;
    public bool check;
    public int actualTrack;
    public Transform clickSound;
    public int timeInt;
    
    public virtual void  Update()
    {
    }
    
    public virtual void  OnEnable()
    {
        if (PlayerPrefs.GetInt("Reachability") == 0)
        {
            gameObject.active = false;
        }
        
    }
    
    public virtual IEnumerator OnMouseUp()
    {
        if (check)
        {
            yield break;
        }
        
        clickSound.audio.Play();
        check = true;
        guiTexture.texture = pressed;
        // Time must run for the WaitForSeconds below to finish, and check blocks re-entry until
        // then.
        Time.timeScale = 1f;
        yield return new WaitForSeconds(0.2f);
        check = false;
        Application.LoadLevel(7);
    }
}
