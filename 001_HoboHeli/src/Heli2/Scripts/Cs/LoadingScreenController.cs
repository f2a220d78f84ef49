/*
 * Picks which three textures make up the loading-screen rotation from stored preferences, then
 * shows one of them on this object's GUITexture and saves the next index. Start runs the setup
 * methods in a fixed order, so a later match overwrites the screen1 to screen3 choices made by an
 * earlier one. The index then cycles 1, 2, 3 across successive loads.
 */
using UnityEngine;

[System.Serializable]
public class LoadingScreenController : MonoBehaviour
{
    public Texture2D screen1;
    public Texture2D screen2;
    public Texture2D screen3;
    public Texture2D liteScreen;
    public Texture2D liteScreen2;
    public Texture2D storeScreen1;
    public Texture2D storeScreen2;
    public Texture2D regularScreen;
    public Texture2D adScreen1;
    public Texture2D adScreen2;
    public Texture2D adScreen3;
    public int actualScreen;
    
    public virtual void  Start()
    {
        // This is checked first, so any Lite, Gold or Regular 1 setup below replaces it; Regular 1
        // is checked last and wins over all the others.
        if (PlayerPrefs.GetInt("Regular") == 2)
        {
            SetupRegular2();
        }
        
        if (PlayerPrefs.GetInt("LiteActive") > 0)
        {
            // A UserOs value below 3 takes the SetupLite2 set instead of SetupLite.
            if (PlayerPrefs.GetFloat("UserOs") < 3)
            {
                SetupLite2();
            }
            else
            {
                SetupLite();
            }
            
        }
        
        if (PlayerPrefs.GetInt("isGold") > 0)
        {
            SetupGold();
        }
        
        if (PlayerPrefs.GetInt("Regular") == 1)
        {
            SetupRegular();
        }
        
        // A missing key reads as 0 and is raised to 1, so the first load shows screen1.
        actualScreen = PlayerPrefs.GetInt("loadScreen");
        if (actualScreen < 1)
        {
            actualScreen = 1;
        }
        
        ScreenDisplay();
        // Stores the following index for the next load: showing 3 stores 1, and showing 1 stores
        // 2.
        actualScreen = actualScreen + 1;
        if (actualScreen > 3)
        {
            actualScreen = 1;
        }
        
        PlayerPrefs.SetInt("loadScreen", actualScreen);
    }
    
    public virtual void  ScreenDisplay()
    {
        // A stored index above 3 matches no branch, so the texture stays unchanged, and Start then
        // stores 1.
        if (actualScreen == 1)
        {
            gameObject.guiTexture.texture = screen1;
        }
        
        if (actualScreen == 2)
        {
            gameObject.guiTexture.texture = screen2;
        }
        
        if (actualScreen == 3)
        {
            gameObject.guiTexture.texture = screen3;
        }
        
    }
    
    public virtual void  SetupLite()
    {
        screen1 = liteScreen;
        screen2 = storeScreen1;
        screen3 = adScreen3;
    }
    
    public virtual void  SetupLite2()
    {
        screen1 = liteScreen2;
        screen2 = adScreen2;
        screen3 = adScreen3;
    }
    
    public virtual void  SetupRegular()
    {
        screen1 = regularScreen;
        screen2 = storeScreen1;
        screen3 = storeScreen2;
    }
    
    public virtual void  SetupRegular2()
    {
        screen1 = regularScreen;
        screen2 = adScreen2;
        screen3 = adScreen3;
    }
    
    public virtual void  SetupGold()
    {
        screen1 = regularScreen;
        screen2 = regularScreen;
        screen3 = adScreen3;
    }
}
