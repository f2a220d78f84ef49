/*
 * On release, plays a click and shows the pressed texture for 0.2 seconds. It then shows the
 * loading object and loads the scene whose index matches the Scenario preference.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class RespawnButtonHeli : MonoBehaviour
{
    private bool check;
    public SceneControllerHeli sceneController;
    public Transform clickSound;
    public Texture2D regular;
    public Texture2D pressed;
    public GameObject loadingGui;
    
    public virtual void  Start()
    {
        check = true;
    }
    
    public virtual void  Update()
    {
    }
    
    public virtual IEnumerator OnMouseUp()
    {
        // check blocks repeated releases during the wait and is cleared again before the load
        // starts.
        if (!check)
        {
            yield break;
        }
        
        check = false;
        clickSound.audio.Play();
        // The time scale is reset before the wait because WaitForSeconds counts scaled time and
        // would never finish at a scale of zero.
        Time.timeScale = 1f;
        guiTexture.texture = pressed;
        yield return new WaitForSeconds(0.2f);
        guiTexture.texture = regular;
        check = true;
        loadingGui.active = true;
        // Scenario values 1 to 3 load the scene with the same index; any other value shows the
        // loading object but loads nothing.
        if (PlayerPrefs.GetInt("Scenario") == 1)
        {
            Application.LoadLevel(1);
        }
        else if (PlayerPrefs.GetInt("Scenario") == 2)
        {
            Application.LoadLevel(2);
        }
        else if (PlayerPrefs.GetInt("Scenario") == 3)
        {
            Application.LoadLevel(3);
        }
    }
    
    public virtual IEnumerator TimeCheck()
    {
        yield return new WaitForSeconds(0.3f);
        check = false;
    }
}
