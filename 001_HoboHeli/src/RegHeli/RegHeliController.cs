/*
 * When the object starts, applies the regular helicopter skin saved under the RegHeliColor
 * preference. It picks one of eight textures and assigns it to the shared material.
 */
using System;
using UnityEngine;

[Serializable]
public class RegHeliController : MonoBehaviour
{
	public Material heliMat;
	public Texture2D RegHeliColor1;
	public Texture2D RegHeliColor2;
	public Texture2D RegHeliColor3;
	public Texture2D RegHeliColor4;
	public Texture2D RegHeliColor5;
	public Texture2D RegHeliColor6;
	public Texture2D RegHeliColor7;
	public Texture2D RegHeliColor8;

	public virtual void Start()
	{
		SetRegHeliColor();
	}

	public virtual void Update()
	{
	}

	public virtual void SetRegHeliColor()
	{
		// Values 1 to 8 map to RegHeliColor1 through RegHeliColor8. An unsaved key reads as 0, and
		// 0 or any out-of-range value matches no branch, so the existing texture stays.
		if (PlayerPrefs.GetInt("RegHeliColor") == 1)
		{
			heliMat.mainTexture = RegHeliColor1;
		}
		if (PlayerPrefs.GetInt("RegHeliColor") == 2)
		{
			heliMat.mainTexture = RegHeliColor2;
		}
		if (PlayerPrefs.GetInt("RegHeliColor") == 3)
		{
			heliMat.mainTexture = RegHeliColor3;
		}
		if (PlayerPrefs.GetInt("RegHeliColor") == 4)
		{
			heliMat.mainTexture = RegHeliColor4;
		}
		if (PlayerPrefs.GetInt("RegHeliColor") == 5)
		{
			heliMat.mainTexture = RegHeliColor5;
		}
		if (PlayerPrefs.GetInt("RegHeliColor") == 6)
		{
			heliMat.mainTexture = RegHeliColor6;
		}
		if (PlayerPrefs.GetInt("RegHeliColor") == 7)
		{
			heliMat.mainTexture = RegHeliColor7;
		}
		if (PlayerPrefs.GetInt("RegHeliColor") == 8)
		{
			heliMat.mainTexture = RegHeliColor8;
		}
	}

	public virtual void Main()
	{
	}
}
