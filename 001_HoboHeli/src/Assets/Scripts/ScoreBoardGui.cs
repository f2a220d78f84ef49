/*
 * Draws a scoreboard pop-up with Unity's immediate-mode GUI, first as a list of boards to pick
 * from and then as a local or global score table for the chosen board. Local rows come from
 * SubmitLocalScore, which reads them from PlayerPrefs. Global rows come from ScoreBoardController,
 * which first uploads the local scores and, five seconds later, downloads the online table. The
 * gotLocalScores and gotGlobalScores flags make each load run once per viewing, and the Back
 * button clears them. Button visibility is driven by broadcasting numeric codes to this object and
 * its children.
 */
using UnityEngine;
using System.Collections;

/**
 * User Interface for scoreboards
 * defines a pop-up panel for displaying scores
 */
[System.Serializable]
public class ScoreBoardGui : MonoBehaviour
{
	public SubmitLocalScore submitLocal;
	public ScoreBoardController score;
	
/***************************************************************/	
	
/**
 * Display options
 */
	private int toolbarInt = 0;
	private string[] toolbarTitles = new string[2] { "Local", "Global" };

	public GUIStyle windowStyle;

	/**
	* this is the way we scroll the scoreboard when there are too many scores
	*/
	public GUIStyle textStyle;
	public GUISkin scrollViewStyle;
	private Vector2 scrollViewVector = Vector2.zero;
	private int length = 1;

/***************************************************************/
	
/**
 * initial btnStates
 */
	private bool changedBoards;
	
	public float lastCheck;
	
	public bool connected;
	public float timeSinceUpload;
	
	public bool online;
	
	
	
	public bool boardSelect;
	
	private bool gotLocalScores;
	private bool gotGlobalScores;
	/// <summary>
	/// -1 picks the last board through ActiveBoard. With only one board the selection screen is
	/// skipped, so this default selects that board.
	/// </summary>
	public int currentBoard = -1;
	public int lastBoard = -1;
	
	public bool online_NOW;
	
	public bool virgin = true;
	
/***************************************************************/	
	
 /**
  * determines whether to force download the global scores
  */
 	public static bool firstGlobalView = true;
 	
 	public void Awake()
	{
		// This field is static, so it keeps its value across scene loads; resetting it here
		// restores the first-view state each time the scoreboard loads.
		firstGlobalView = true;

		if(submitLocal.boards.Length > 1)
		{
			boardSelect = true;
		}
	}
	
	public void Update()
	{
		// Runs on the first frame only, setting the starting button states from the online check
		// and from whether a board must be chosen first.
		if(virgin)
		{
			online_NOW = score.CheckOnlineStatus();
		
			if(online_NOW == false || boardSelect== true)
			{
				BroadcastMessage("toggleButtons", 20);
				BroadcastMessage("toggleButtons", 30);
			} else
			{
				BroadcastMessage("toggleButtons", 21);
				BroadcastMessage("toggleButtons", 31);
			}
			BroadcastMessage("toggleButtons", 10);
			virgin = false;
		}
	}
	
/***************************************************************/	
	
    public void OnGUI()
    {
   		if(boardSelect == true)
   		{
   			SelectBoard();
   		} else
   		{
   			NormalBoard();
   		}
    }

    public void SelectBoard()
	{
	
		GUI.skin = scrollViewStyle;
		// Content height is one 40-pixel row per board plus the heading row. For example, 3 boards
		// give 160 pixels, covering buttons at y = 40, 80 and 120.
		scrollViewVector = GUI.BeginScrollView(new Rect(40, 60, 440, 240), scrollViewVector, new Rect(0,0,380, 40 * (submitLocal.boards.Length+1)));
		
		GUI.color = Color.black;
		GUI.Label(new Rect(40,0,300,40),"Select Scoreboard",textStyle);
		GUI.color = Color.white;
		
		for( int i = 0; i < submitLocal.boards.Length; i++ )
		{
			/*Toolbar*/
			if(GUI.Button(new Rect(40,40*(i+1), 300, 30 ), submitLocal.boards[i].name, windowStyle))
			{
				currentBoard = i;
				BroadcastMessage("toggleButtons", 11);
				
				if(online_NOW == true)
				{
					BroadcastMessage("toggleButtons", 21);
					BroadcastMessage("toggleButtons", 31);
				}
				// With this cleared, the next OnGUI pass draws NormalBoard for the chosen index.
				boardSelect = false;
			}
		}
		GUI.EndScrollView ();
		GUI.skin = null;
	}

    public void LocalButton_Pressed()
    {
	    toolbarInt = 0;	
		BroadcastMessage("toggleButtons", 32);
    }

    public void GlobalButton_Pressed(float value)
    {
    	toolbarInt = 1;
    	BroadcastMessage("toggleButtons", 22);
    }
    
    public void BackButton_Pressed()
    {
    	BroadcastMessage("toggleButtons", 10);
    	BroadcastMessage("toggleButtons", 20);
    	BroadcastMessage("toggleButtons", 30);
    	boardSelect = true;
    	
    	// Cleared so the next board chosen reloads its local scores and repeats the global upload
    	// and download.
    	gotLocalScores = false;
    	gotGlobalScores = false;
    
    	toolbarInt = 0;
    }
    
    public void MenuButton_Pressed()
    {
		Application.LoadLevel("MainMenu");
    }

	/**
	 * A negative board index counts back from the end of the list
	 */
	private scoreBoard ActiveBoard()
	{
		// For example, with 3 boards -1 maps to 2, the last board; indices of 0 and up pass
		// through unchanged.
		int index = currentBoard < 0 ? currentBoard + submitLocal.boards.Length : currentBoard;
		return submitLocal.boards[index];
	}

	public void NormalBoard()
	{
		GUI.color = Color.black;
		
		GUI.skin = scrollViewStyle;
		
		// OnGUI can run several times per frame, so local scores are copied once per viewing, not
		// on every pass.
		if(toolbarInt == 0 && !gotLocalScores)
		{
			submitLocal.GetLocalScores(currentBoard);
			gotLocalScores = true;
		}
		
		if(toolbarInt == 0)
		{
			scrollViewVector = GUI.BeginScrollView(new Rect(0, 60, 470, 240), scrollViewVector, new Rect(0,0,380, 40 * (score.maxScores+1)));
			
			/*Headings*/
			GUI.Label(new Rect(90,0,300,240),ActiveBoard().name + " - " + toolbarTitles[toolbarInt],textStyle);
			
			for( int scrollT = 0; scrollT < score.maxScores; scrollT++ )
			{
					/*Scores*/
					GUI.Label(new Rect (45,40*(scrollT+1),150,30),((scrollT+1) + ". "));
					
					GUI.Label (new Rect(90,40*(scrollT+1),150,35),submitLocal.localScore[scrollT].name);
					// Timed boards show the minutes:seconds:hundredths text built by ConvertTime;
					// other boards show the raw score string.
					if(ActiveBoard().times == true)
					{
						GUI.Label (new Rect(290,40*(scrollT+1),150,30),submitLocal.localScore[scrollT].times);
					} else
					{
						GUI.Label (new Rect(290,40*(scrollT+1),150,30),submitLocal.localScore[scrollT].score);
					}
			}
			
			GUI.EndScrollView ();
		}
	

	//////Global

	/**
	 * Download the online scores only when viewing the scoreboard for the first time
	 */
	if(toolbarInt >0 && !gotGlobalScores)
	{
		// Set before the coroutines start so later OnGUI passes don't start the upload again.
		// Clearing firstGlobalView lets the wait panel below appear.
		gotGlobalScores = true;
		score.StartCoroutine(score.UploadLocalScores(ActiveBoard().boardId));
		firstGlobalView = false;
		StartCoroutine(DelayDownload());
	}
	
	if(toolbarInt>0 && score.connecting && !firstGlobalView)
	{
		length = 5;
		GUI.color = Color.white;
		// Cancel clears connecting, which DelayDownload checks after its wait, so the download is
		// skipped.
		if(GUI.Button (new Rect(Screen.width/2-65,160,120,120), "Cancel"))
		{
			score.connecting = false;
			score.connected = false;
		}
			
		GUI.color = Color.black;
		GUI.Label (new Rect(Screen.width/2 -140,120,350,40), "Please Wait, Downloading Scores");
	}
	
	// The table is drawn only when the controller reports connected, not uploading and not
	// connecting.
	if(toolbarInt > 0 && score.connected && !firstGlobalView && !score.uploadingScores && gotGlobalScores && !score.connecting)
	{
			scrollViewVector = GUI.BeginScrollView(new Rect(0, 60, 470, 240), scrollViewVector, new Rect(0,0,380, 40 * (score.maxOnlineScores+1)));

			/*Headings*/
			GUI.Label(new Rect(90,0,300,240), ActiveBoard().name + " - " + toolbarTitles[toolbarInt],textStyle);
		
			for( int i = 0; i < score.maxOnlineScores; i++ )
			{
				
				/*Scores*/
				GUI.Label(new Rect (45,40*(i+1),150,30),((i+1) + ". "));
				
				GUI.Label (new Rect(90,40*(i+1),150,30),ScoreBoardController.onlineScore[i].name);
				GUI.Label (new Rect(290,40*(i+1),150,30),ScoreBoardController.onlineScore[i].score);
				length = i;
			}
			GUI.EndScrollView ();
	}
	
//end GUI			
		GUI.skin = null;
	}
	
	public IEnumerator DelayDownload()
	{
	// Setting connecting at once keeps the wait panel up during the five-second delay before the
	// download.
	score.connecting = true;
	
		yield return new WaitForSeconds(5.0f);
		if(!score.connecting)
			yield break;
		
		// Requests 10 online scores for the active board and passes whether that board is timed.
		score.StartCoroutine(score.GetOnlineScores(ActiveBoard().boardId, 10, ActiveBoard().times));
		
		gotGlobalScores = true;

	}
	
}
