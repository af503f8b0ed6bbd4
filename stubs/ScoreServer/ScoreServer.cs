// Stand-in for the game's high-score server: AS.php keeps a score whose checksum matches, DS.php lists
// the kept scores, best first. It listens on 127.0.0.1 and takes plain requests as well as requests
// sent to it as an HTTP proxy (absolute URLs). Start: dotnet run --project stubs/ScoreServer -- PORT
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

public static class ScoreServer
{
	public static readonly List<(string name, int score)> scores = new List<(string name, int score)>();

	public static void Main(string[] args)
	{
		TcpListener listener = Start(int.Parse(args[0]));
		Console.WriteLine("score server on " + listener.LocalEndpoint);
		Thread.Sleep(Timeout.Infinite);
	}

	public static TcpListener Start(int port)
	{
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient client = await listener.AcceptTcpClientAsync();
				_ = Task.Run(() => Serve(client));
			}
		});
		return listener;
	}

	static void Serve(TcpClient client)
	{
		using (client)
		using (var stream = client.GetStream())
		{
			var reader = new StreamReader(stream);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine()))
			{
			}
			string target = request.Length > 1 ? request[1] : "/";
			var uri = new Uri(target.StartsWith("/") ? "http://localhost" + target : target);
			Console.WriteLine("request " + target);
			(int status, string body) = Answer(uri.AbsolutePath, uri.Query.TrimStart('?').Split('&', StringSplitOptions.RemoveEmptyEntries)
				.Select(p => p.Split('=', 2)).GroupBy(p => p[0]).ToDictionary(g => g.Key, g => WebUtility.UrlDecode(g.First().Length > 1 ? g.First()[1] : "")));
			Console.WriteLine("answer " + status + " " + body.Replace("\n", "\\n"));
			byte[] content = System.Text.Encoding.UTF8.GetBytes(body);
			var writer = new StreamWriter(stream);
			writer.Write("HTTP/1.1 " + status + " " + (status == 200 ? "OK" : status == 404 ? "Not Found" : "Forbidden") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n");
			writer.Flush();
			stream.Write(content);
		}
	}

	// The checksum is the one MainMenu.UploadScore builds: the sum of each character's code plus its index, times the score.
	static (int, string) Answer(string path, Dictionary<string, string> query)
	{
		if (path.EndsWith("/DS.php"))
			lock (scores)
				return (200, string.Join("\n", scores.OrderByDescending(s => s.score).Select((s, i) => (i + 1) + ". " + s.name + " " + s.score)));
		if (!path.EndsWith("/AS.php"))
			return (404, "no such page");
		string name = query.GetValueOrDefault("UserName", "");
		if (!int.TryParse(query.GetValueOrDefault("MyScore"), out int score))
			return (403, "no score");
		int checksum = 0;
		for (int i = 0; i < name.Length; i++)
			checksum += name[i] + i;
		if (query.GetValueOrDefault("MyScoreEncrypted") != (checksum * score).ToString())
			return (403, "checksum refused");
		lock (scores)
		{
			scores.Add((name, score));
			return (200, name + " " + score + " rank " + (scores.Count(s => s.score > score) + 1));
		}
	}
}
