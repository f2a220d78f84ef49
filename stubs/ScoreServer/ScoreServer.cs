// A plain stand-in for the game's score server, not the real one.
// POST /submit (form fields board, name, score) -> "ok"; GET /top?board=B&count=N&times=1 -> "name<TAB>score" lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

public static class ScoreServer
{
	static readonly Dictionary<string, List<KeyValuePair<string, long>>> boards = new Dictionary<string, List<KeyValuePair<string, long>>>();

	public static HttpListener Start(int port)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(() => { while (listener.IsListening) { try { Serve(listener.GetContext()); } catch (Exception) { } } }) { IsBackground = true }.Start();
		return listener;
	}

	static void Serve(HttpListenerContext context)
	{
		string answer = "", path = context.Request.Url.AbsolutePath;
		int status = 200;
		if (path == "/submit" && context.Request.HttpMethod == "POST")
		{
			var form = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
			long score;
			if (form["board"] == null || !long.TryParse(form["score"], out score)) status = 400;
			else
			{
				string name = (form["name"] ?? "Anonymous").Replace('\t', ' ').Replace('\n', ' ').Replace('\r', ' ');
				lock (boards)
				{
					if (!boards.ContainsKey(form["board"])) boards[form["board"]] = new List<KeyValuePair<string, long>>();
					boards[form["board"]].Add(new KeyValuePair<string, long>(name, score));
				}
				answer = "ok\n";
			}
		}
		else if (path == "/top")
		{
			var query = context.Request.QueryString;
			int count;
			if (!int.TryParse(query["count"], out count)) count = 10;
			List<KeyValuePair<string, long>> rows;
			lock (boards) rows = boards.ContainsKey(query["board"] ?? "") ? boards[query["board"]].ToList() : new List<KeyValuePair<string, long>>();
			var sorted = query["times"] == "1" ? rows.OrderBy(r => r.Value) : rows.OrderByDescending(r => r.Value);
			answer = string.Concat(sorted.Take(count).Select(r => r.Key + "\t" + r.Value + "\n"));
		}
		else status = 404;
		byte[] bytes = Encoding.UTF8.GetBytes(answer);
		context.Response.StatusCode = status;
		context.Response.ContentType = "text/plain; charset=utf-8";
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	public static void Main(string[] args)
	{
		int port = int.Parse(args[0]);
		Start(port);
		Console.WriteLine("ScoreServer listening on http://127.0.0.1:" + port + "/");
		Thread.Sleep(Timeout.Infinite);
	}
}
