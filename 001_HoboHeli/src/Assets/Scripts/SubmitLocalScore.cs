using UnityEngine;
using System.Collections;

/**
 * A scoreboard boards class
 * 
 * This allows the creation of multiple boards by populating a list of boards
 * this lets you track when a board is a timed entry (lowest number = first place)
 * the boards name and the boards PlayerPrefs keyname prefix (to distrinquish multiple boards
 */
[System.Serializable]
public class scoreBoard
{
	public string name;
	/// <summary>
	/// Prefixes this board's PlayerPrefs keys: boardId + "Name", "Score" or "Posted", followed by
	/// the rank from 1 to maxScores.
	/// </summary>
	public int boardId;
	
	/// <summary>
	/// When set, the lowest score ranks first, and a stored 0 counts as an empty place.
	/// </summary>
	public bool times;
	
}


/**
 * This class manages the local scoreboards (which store highscores on the device)
 */
[System.Serializable]
public class SubmitLocalScore : MonoBehaviour
{
	/**
	 * the number of boards (and the next set of variables) are defined by this array
	 */
	public scoreBoard[] boards;
	
	/**
	 * This can be changed to show more/less top scores bu the other scripts
	 * cannot be changed without a games update
	 */
	public int maxScores = 10;
	public Score[] localScore;
	
	/*Track whether the script has started*/
	private bool virgin = true;
	
	private string tempName;
	private string tempName2;
	
	private string tempScore;
	private string tempScore2;
	
	private string tempPosted;
	private string tempPosted2;
	
	public GameObject highScoreGUI;
	
	/*Initialize*/
	public void Awake()
	{
		virgin = true; //Bad Practice
		
		// Index i holds rank i+1. GetLocalScores fills exactly maxScores entries.
		localScore = new Score[maxScores];
		
		
		for(int i = 0; i<maxScores;i++)
		{
			localScore[i] = new Score();
		}
	
	}
	
	
	/**
	 * Convert scores to minutes:seconds:hundredths format
	 * this saves a lot of space in storage
	 */
	public string ConvertTime(string score)
	{
		// Scores are whole hundredths of a second. For example, 12345 gives 45 hundredths and 123
		// s, which shows as "02 : 03 : 45".
		if(score.Length > 9)
			return "-----";
			
		int timeInInt = int.Parse(score);
		
		// A 0 is what an empty place reads as (the default "0"), so it shows as dashes.
		if(timeInInt == 0)
		{
			return "-----";
		}
		
		int hundredths = timeInInt%100;
		timeInInt = (timeInInt-hundredths)/100;
		
		int seconds = timeInInt%60;
		timeInInt = (timeInInt-seconds)/60;
		
		
		
		return string.Format("{0:00} : {1:00} : {2:00}", timeInInt, seconds, hundredths);
	}
	
	/**
	 * Determine whether a score is a high score by comparing against the lowest player pref
	 */
	public bool IsHighScore(int board, int score)
	{
		// A negative board counts from the end, so -1 is the last board.
		if(board < 0) board += boards.Length;
		
		int boardId = boards[board].boardId;
		
		if(boards[board].times)
		{
			// Compared only with the last rank. On a timed board, a missing last place (default
			// 999999999) or a stored 0 lets the score in.
			if(score<int.Parse(PlayerPrefs.GetString(boardId + "Score" + maxScores, "999999999")) || int.Parse(PlayerPrefs.GetString(boardId + "Score" + maxScores)) == 0)
			{
				return true;
			}
		} else 
		{
			// The score must beat the last rank strictly, so a tie does not enter.
			if(score > int.Parse(PlayerPrefs.GetString(boardId + "Score" + maxScores, "0")))
			{
				return true;
			}
		}
		
		return false;
	}
	
	/**
	 * This function adds the current game score in to the high score table
	 * This function could use some condensing
	 * 
	 * Given a boardname and score to add
	 */
	public IEnumerator AddLocalScore(int board, int score) {
	
	if(board < 0) board += boards.Length;
	
	string myName=null;
	int boardId = boards[board].boardId;
	bool addPlayer = false;
		if(boards[board].times)
		{
			if(score<int.Parse(PlayerPrefs.GetString(boardId + "Score" + maxScores, "999999999")) || int.Parse(PlayerPrefs.GetString(boardId + "Score" + maxScores)) == 0)
			{
				addPlayer = true;
			}
		} else if(score > int.Parse(PlayerPrefs.GetString(boardId + "Score" + maxScores, "0")))
		{
			addPlayer = true;
		}
	
	
	/*Nope, wasn't good enough. Forget about it.*/
	
	if(!addPlayer)
	{
		yield break;
	}
	
	
	/*Since you surpassed the 10th place ranks, we'll
	add you the the 10th place.  This will make it easier
	to push the new score up the lader.*/
		
		if(PlayerPrefs.HasKey("LastName")){
			myName = PlayerPrefs.GetString("LastName");
		}
		
		//enter "Name" in OpenForm
		iPhoneKeyboard enterName = iPhoneKeyboard.Open(myName, iPhoneKeyboardType.ASCIICapable);
		
		iPhoneKeyboard.autorotateToLandscapeLeft = true;	
		
		// Runs as a coroutine and waits one frame at a time until the keyboard is closed.
		while (!enterName.done) {
			yield return null;
		}

		myName = enterName.text;
		
		if(myName == string.Empty) {
			myName = "Anonymous";
		}
		
		// Kept so the keyboard opens with this name next time.
		PlayerPrefs.SetString("LastName", myName);
		
		/*Since you're on the high score list, its time to bump your score up the ladder. */
		tempName=myName;
		tempScore=score.ToString();
		// A new entry is marked as not posted. Empty places read as "true".
		tempPosted="false";
		
		/*Update score by cycling through highscore list top to bottom*/
		for (int i=1; i<=maxScores; i++)
			{		
				//attempting to find the point where our current running score is better than that number.
				
				
				if(boards[board].times)
				{
			
					// Ranks the carried entry does not beat are skipped. On a timed board an equal
					// time stays behind; otherwise an equal score does.
					if(int.Parse(tempScore) >= int.Parse(PlayerPrefs.GetString(boardId + "Score" + i, "999999999")) && int.Parse(PlayerPrefs.GetString(boardId + "Score" + i)) != 0)
					{
						continue;
					}
				} else if(int.Parse(tempScore) <= int.Parse(PlayerPrefs.GetString(boardId + "Score" + i, "0")))
				{
					continue;
				}
			
					//As we pass each entry, bump the old one down instead with the new one on top
					tempName2=PlayerPrefs.GetString(boardId + "Name" + i, "---");
					tempScore2=PlayerPrefs.GetString(boardId + "Score" + i, "0");
					tempPosted2=PlayerPrefs.GetString(boardId + "Posted" + i, "true");
					
					
					PlayerPrefs.SetString(boardId + "Name" + i, tempName);
					PlayerPrefs.SetString(boardId + "Score" + i, tempScore);
					PlayerPrefs.SetString(boardId + "Posted" + i, tempPosted);
					
					tempName = tempName2;
					tempScore = tempScore2;
					tempPosted = tempPosted2;
			}
	
	}
	
	public void GetLocalScores(int board)

	{
		if(board < 0) board += boards.Length;
		
		int boardId = boards[board].boardId;
		
		for(int i = 0; i < maxScores; i++)
		{
			// Empty ranks read as "---", "0" and "true".
			localScore[i].name = PlayerPrefs.GetString(boardId + "Name" + (i+1), "---");
			localScore[i].score = PlayerPrefs.GetString(boardId + "Score" + (i+1), "0");
			localScore[i].posted = PlayerPrefs.GetString(boardId + "Posted" + (i+1), "true");
	
			if(boards[board].times)
			{
				localScore[i].times = ConvertTime(localScore[i].score);
			}
		}
	}
}
