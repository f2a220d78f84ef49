/*
 * Race clock. StartTimer turns countDownTimer's seconds into an absolute deadline. Update shows
 * the elapsed time until that deadline passes, then ends the game with reason 2. StopTimer keeps
 * the result.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TimerJava : MonoBehaviour
{
	public GUIController guiController;
	public float countDownTimer;
	public int countDownTimerStart;
	public float finishTime;
	public int intTime;
	private float startTime;
	private bool running = false;

	public void Update()
	{
		if (!running) return;
		countDownTimer = countDownTimerStart - Time.time;
		if (countDownTimer <= 0)
		{
			running = false;
			guiController.gameOverReason = 2;
			guiController.GameOver();
			return;
		}
		float raceTime = Time.time - startTime;
		int minutes = (int)(raceTime / 60);
		int seconds = (int)(raceTime % 60);
		// This is tenths of a second, so 75.34 s shows as "01 : 15 : 03".
		int fraction = (int)(raceTime * 10 % 10);
		guiText.text = string.Format("{0:00} : {1:00} : {2:00}", minutes, seconds, fraction);
	}

	public void StartTimer()
	{
		startTime = Time.time;
		countDownTimerStart = (int)(Time.time + countDownTimer);
		running = true;
	}

	public void StopTimer()
	{
		running = false;
		finishTime = Time.time - startTime;
		// For example, 12.5 s gives 1250.
		intTime = (int)(finishTime * 100);
	}
}
