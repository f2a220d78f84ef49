/*
 * At scene start, this looks up five door objects by name and waits briefly. It then reads the
 * saved progress value and the scene controller's mode, and turns a subset of the doors to fixed Y
 * angles. The set of opened doors grows with the progress value. The two modes map progress to
 * doors differently, with mode 1 one step behind mode 2. All of this happens once, in the Start
 * coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DoorsController : MonoBehaviour
{
	//游戏状态******************************************************
	public Transform door5;//楼上卧室，卧室2的门
	public Transform door3;//楼上卧室，卧室1的门
	public Transform door4;//楼上卧室，楼上书房的门
	public Transform door6;//楼上卧室，楼上浴室的门
	public Transform door12;//一楼大地毯房，车库的门
	
	/// <summary>
	/// Read from the PlayerPrefs key "GameStatus" in Start. A missing key yields 0, which matches
	/// no branch, so every door keeps its scene rotation.
	/// </summary>
	public int gameStatus=0;//0没有开启
	/// <summary>
	/// Copied from sceneController in Start. Only values 1 and 2 cause any door to move.
	/// </summary>
	public int gameMode=0;//0没有模式；1隔着门夹人；2门缝下室内带人	
	/// <summary>
	/// Must be assigned in the Inspector, because Start dereferences it after the wait without a
	/// null check.
	/// </summary>
	public SceneControllerHeli sceneController;

	public void Update ()
	{
		
	}

	/// <summary>
	/// Runs as a coroutine because it returns IEnumerator, so Unity resumes it after the yield
	/// below.
	/// </summary>
	public IEnumerator Start ()
	{
		// GameObject.Find returns null when no active object has this name. Reading transform then
		// throws, and the rest of Start never runs.
		door5 = GameObject.Find ("upstair_doors03_mesh_Bedroom2_5").transform;
		door3 = GameObject.Find ("upstair_doors01_mesh_Bedroom1_3").transform;
		door4 = GameObject.Find ("upstair_doors02_mesh_Study_4").transform;
		door6 = GameObject.Find ("upstair_doors04_mesh_Bathroom_6").transform;
		door12 = GameObject.Find ("mainfloor_doors02_mesh_Garage_12").transform;
		// Progress and mode are read only after this 0.2 s pause, so they reflect whatever state
		// exists once it ends.
		yield return new WaitForSeconds (0.2f);

		//获取游戏状态
		gameStatus = PlayerPrefs.GetInt ("GameStatus");
		gameMode=sceneController.gameMode;


		//2017.6.14得到场景状态作为参考**********************************************	
		if (sceneController.gameMode==2)
		{
			// In mode 2 each status opens a cumulative set: 1 opens door5, 2–3 also open door3,
			// 4–5 add door6, 6–7 add door4, and 8–10 add door12. Only Y is replaced; X and Z are
			// copied from the current rotation. Because gameStatus holds one value, at most one
			// block runs.
			if (gameStatus == 1) {//卧室2为开门状态
				door5.eulerAngles =new Vector3(door5.eulerAngles.x,300.2f,door5.eulerAngles.z);
			}
			if (gameStatus == 2) {//卧室2，卧室1开门状态
				door5.eulerAngles =new Vector3(door5.eulerAngles.x,300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
			}
	
			if (gameStatus == 5) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);			
			}
			if (gameStatus == 7) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);
				door4.eulerAngles = new Vector3 (door4.eulerAngles.x, 289,door4.eulerAngles.z);
			}
			// Status 9 opens all five doors, the same result as statuses 8 and 10.
			if (gameStatus == 9) {//卧室2，卧室1，阅览室，浴室，车库开门状态
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);
				door4.eulerAngles = new Vector3 (door4.eulerAngles.x, 289,door4.eulerAngles.z);
				door12.eulerAngles = new Vector3 (door12.eulerAngles.x, 48.2f,door12.eulerAngles.z);	
			}
			if (gameStatus == 3) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);				
			}
			if (gameStatus == 4) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);		
			}
			if (gameStatus == 6) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);
				door4.eulerAngles = new Vector3 (door4.eulerAngles.x, 289,door4.eulerAngles.z);
			}
			if (gameStatus == 8) {//卧室2，卧室1，阅览室，浴室，车库开门状态
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);
				door4.eulerAngles = new Vector3 (door4.eulerAngles.x, 289,door4.eulerAngles.z);
				door12.eulerAngles = new Vector3 (door12.eulerAngles.x, 48.2f,door12.eulerAngles.z);						
			}
			if (gameStatus == 10) {//卧室2，卧室1，阅览室，浴室，车库开门状态
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);
				door4.eulerAngles = new Vector3 (door4.eulerAngles.x, 289,door4.eulerAngles.z);
				door12.eulerAngles = new Vector3 (door12.eulerAngles.x, 48.2f,door12.eulerAngles.z);		
			}
		}




		// Mode 1 maps progress one step later: 2–3 open door5, 4–5 add door3, 6–7 add door6, 8–9
		// add door4, and only 10 adds door12. For example, status 7 opens four doors in mode 2 but
		// three here.
		if (sceneController.gameMode == 1) {//夹人模式，门是开的
			if (gameStatus == 2) {//卧室2为开门状态
				door5.eulerAngles =new Vector3(door5.eulerAngles.x,300.2f,door5.eulerAngles.z);
			}
			// Status 1 leaves every door at its scene rotation in this mode.
			if (gameStatus == 1) {
			}
	
			if (gameStatus == 4) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
			
			}
			if (gameStatus == 3) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
							
			}
			if (gameStatus == 6) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);	

			}
			if (gameStatus == 5) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
			}
			if (gameStatus == 8) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);
				door4.eulerAngles = new Vector3 (door4.eulerAngles.x, 289,door4.eulerAngles.z);
			}
			if (gameStatus == 7) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);
			}
			if (gameStatus == 10) {//卧室2，卧室1，阅览室，浴室，车库开门状态
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);
				door4.eulerAngles = new Vector3 (door4.eulerAngles.x, 289,door4.eulerAngles.z);
				door12.eulerAngles = new Vector3 (door12.eulerAngles.x, 48.2f,door12.eulerAngles.z);		
			}
			// Status 9 stops at four doors here, so door12 stays as placed.
			if (gameStatus == 9) {
				door5.eulerAngles = new Vector3 (door5.eulerAngles.x, 300.2f,door5.eulerAngles.z);
				door3.eulerAngles = new Vector3 (door3.eulerAngles.x, 295,door3.eulerAngles.z);
				door6.eulerAngles = new Vector3 (door6.eulerAngles.x, 51.5f,door6.eulerAngles.z);
				door4.eulerAngles = new Vector3 (door4.eulerAngles.x, 289,door4.eulerAngles.z);
				
			}
		}

	}

	public void Main ()
	{
		
	}
}
