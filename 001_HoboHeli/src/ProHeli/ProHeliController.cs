/*
 * When the object starts, applies the helicopter skin saved under the HeliColor preference. It
 * does this by assigning one of eight textures to the shared material.
 */
using System;
using UnityEngine;

[Serializable]
public class ProHeliController : MonoBehaviour
{
	public Material heliMat;
	public Texture2D heliColor1;
	public Texture2D heliColor2;
	public Texture2D heliColor3;
	public Texture2D heliColor4;
	public Texture2D heliColor5;
	public Texture2D heliColor6;
	public Texture2D heliColor7;
	public Texture2D heliColor8;

	public virtual void Start()
	{
		SetHeliColor();
	}

	public virtual void Update()
	{
	}

	public virtual void SetHeliColor()
	{
		// Each value from 1 to 8 picks the texture with the same number. Any other value leaves
		// the material's texture as it was, including 0, which GetInt returns when the key was
		// never saved.
		if (PlayerPrefs.GetInt("HeliColor") == 1)
		{
			heliMat.mainTexture = heliColor1;
		}
		if (PlayerPrefs.GetInt("HeliColor") == 2)
		{
			heliMat.mainTexture = heliColor2;
		}
		if (PlayerPrefs.GetInt("HeliColor") == 3)
		{
			heliMat.mainTexture = heliColor3;
		}
		if (PlayerPrefs.GetInt("HeliColor") == 4)
		{
			heliMat.mainTexture = heliColor4;
		}
		if (PlayerPrefs.GetInt("HeliColor") == 5)
		{
			heliMat.mainTexture = heliColor5;
		}
		if (PlayerPrefs.GetInt("HeliColor") == 6)
		{
			heliMat.mainTexture = heliColor6;
		}
		if (PlayerPrefs.GetInt("HeliColor") == 7)
		{
			heliMat.mainTexture = heliColor7;
		}
		if (PlayerPrefs.GetInt("HeliColor") == 8)
		{
			heliMat.mainTexture = heliColor8;
		}
	}

	public virtual void Main()
	{
	}
}
