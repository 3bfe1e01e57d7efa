// Stand-in for the game's start-up servers: an HTTP server on this machine that answers the client's group
// (dyn-url), version, notice, resource list and server list requests with the files of its www folder.
// In a served file "{base}" becomes the address the request came to (http://host:port), so one answer
// names this same server for the next step.
// Usage: GameServer [URL]   listens at URL's host and port (default: the "group" address in
// <dataPath>/Resources/DynUrlConfig.txt), until stopped.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public static class GameServer
{
	static HttpListener s_listener;

	public static int Main(string[] args)
	{
		string url = args.Length > 0 ? args[0] : GroupAddress(FindDataPath());
		if (!Start(url)) return 1;
		Console.WriteLine("GameServer: listening at " + url);
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	/// <summary>The "group" address of the client's DynUrlConfig under dataPath, or null.</summary>
	public static string GroupAddress(string dataPath)
	{
		string file = Path.Combine(dataPath, "Resources", "DynUrlConfig.txt");
		if (!File.Exists(file)) return null;
		foreach (string line in File.ReadAllLines(file))
		{
			int eq = line.IndexOf('=');
			if (eq > 0 && line.Substring(0, eq).Trim() == "group") return line.Substring(eq + 1).Trim();
		}
		return null;
	}

	/// <summary>Starts listening at the host and port of url when it is this machine; false when it cannot.</summary>
	public static bool Start(string url)
	{
		Uri uri;
		if (s_listener != null || url == null || !Uri.TryCreate(url, UriKind.Absolute, out uri) || !uri.IsLoopback) return false;
		var listener = new HttpListener();
		listener.Prefixes.Add(uri.Scheme + "://" + uri.Host + ":" + uri.Port + "/");
		try { listener.Start(); }
		catch (Exception e)
		{
			// Most often another instance already serves this address: the client then talks to that one.
			Console.Error.WriteLine("GameServer: cannot listen at " + url + ": " + e.Message);
			return false;
		}
		s_listener = listener;
		new Thread(Serve) { IsBackground = true, Name = "GameServer" }.Start();
		return true;
	}

	static void Serve()
	{
		while (s_listener.IsListening)
		{
			HttpListenerContext ctx;
			try { ctx = s_listener.GetContext(); }
			catch (Exception) { return; }
			try { Answer(ctx); }
			catch (Exception e) { Console.Error.WriteLine("GameServer: " + e.Message); }
			finally { ctx.Response.Close(); }
		}
	}

	static void Answer(HttpListenerContext ctx)
	{
		string name = ctx.Request.Url.AbsolutePath.Trim('/');
		string file = name.Length == 0 || name.Contains("..") ? null : Path.Combine(AppContext.BaseDirectory, "www", name);
		if (file == null || !File.Exists(file))
		{
			ctx.Response.StatusCode = 404;
			return;
		}
		string text = File.ReadAllText(file, Encoding.UTF8).Replace("{base}", ctx.Request.Url.Scheme + "://" + ctx.Request.Url.Authority);
		byte[] body = Encoding.UTF8.GetBytes(text);
		ctx.Response.ContentLength64 = body.Length;
		ctx.Response.OutputStream.Write(body, 0, body.Length);
	}

	static string FindDataPath()
	{
		string env = Environment.GetEnvironmentVariable("GAME_DATA");
		if (!string.IsNullOrEmpty(env)) return env;
		for (var d = new DirectoryInfo(Directory.GetCurrentDirectory()); d != null; d = d.Parent)
			if (Directory.Exists(Path.Combine(d.FullName, "res"))) return Path.Combine(d.FullName, "res");
		return "res";
	}
}
