using UnityEngine;
using System.Collections;

/**
 * One row of a scoreboard (local or online)
 */
[System.Serializable]
public class Score
{
	public string name;
	public string score;
	public string posted;
	public string times;
}
