/*
 * Sends the locally saved scores that are not yet posted to a score server, and downloads a top
 * list into the static onlineScore array that other scripts read. Both methods are coroutines.
 * GetOnlineScores waits while uploadingScores is set, so a download started alongside an upload
 * gets the new scores. Clearing connecting from outside cancels the download: it ends that wait,
 * and it makes a finished download be dropped.
 */
using UnityEngine;
using System.Collections;

/**
 * Talks to the score server: uploads the local scores not yet posted and downloads the top list.
 * POST {serverUrl}/submit  fields board, name, score
 * GET  {serverUrl}/top?board=B&count=N&times=1  answers one "name<TAB>score" line per row
 */
[System.Serializable]
public class ScoreBoardController : MonoBehaviour
{
	public string serverUrl;
	public SubmitLocalScore submitLocal;
	public int maxScores = 10;
	public int maxOnlineScores;
	public bool connecting;
	public bool connected;
	public bool uploadingScores;
	public static Score[] onlineScore = new Score[0];

	public bool CheckOnlineStatus()
	{
		return appstore.check_wifi() == 0;
	}

	public IEnumerator UploadLocalScores(int boardId)
	{
		uploadingScores = true;
		for(int i = 1; i <= maxScores; i++)
		{
			// A slot with no Posted key counts as posted, so only slots saved as "false" are sent.
			if(PlayerPrefs.GetString(boardId + "Posted" + i, "true") != "false")
				continue;
			WWWForm form = new WWWForm();
			form.AddField("board", boardId);
			form.AddField("name", PlayerPrefs.GetString(boardId + "Name" + i, "---"));
			form.AddField("score", PlayerPrefs.GetString(boardId + "Score" + i, "0"));
			WWW www = new WWW(serverUrl + "/submit", form);
			yield return www;
			// The first failed request stops the loop, so this slot and all later ones stay
			// "false" for the next call to retry.
			if(www.error != null)
				break;
			PlayerPrefs.SetString(boardId + "Posted" + i, "true");
		}
		uploadingScores = false;
	}

	public IEnumerator GetOnlineScores(int boardId, int count, bool times)
	{
		connecting = true;
		while(uploadingScores && connecting)
			yield return null;
		WWW www = new WWW(serverUrl + "/top?board=" + boardId + "&count=" + count + "&times=" + (times ? 1 : 0));
		yield return www;
		if(!connecting)
			yield break;
		if(www.error != null)
		{
			connected = false;
			connecting = false;
			yield break;
		}
		// A line "Pilot\t42\r" gives name "Pilot" and score "42". A line without a tab gets score
		// "0".
		string[] lines = www.text.Split(new char[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		onlineScore = new Score[lines.Length];
		for(int i = 0; i < lines.Length; i++)
		{
			string[] parts = lines[i].TrimEnd('\r').Split('\t');
			onlineScore[i] = new Score();
			onlineScore[i].name = parts[0];
			onlineScore[i].score = parts.Length > 1 ? parts[1] : "0";
			if(times)
				onlineScore[i].score = submitLocal.ConvertTime(onlineScore[i].score);
		}
		maxOnlineScores = lines.Length;
		connected = true;
		connecting = false;
	}
}
