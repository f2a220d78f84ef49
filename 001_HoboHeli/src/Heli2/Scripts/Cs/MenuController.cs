/*
 * Resets the time scale to normal speed when the menu starts.
 */
using UnityEngine;

[System.Serializable]
public class MenuController : MonoBehaviour
{
    public virtual void  Start()
    {
        Time.timeScale = 1f;
    }
    
    public virtual void  Update()
    {
    }
}
