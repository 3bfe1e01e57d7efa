// Stand-in for the game's start-up and login servers: an HTTP server on this machine that answers the client's
// group (dyn-url), version, notice, resource list and server list requests with the files of its www folder,
// and the login server's POST api/dologin (form field "upa") and api/reg (form field "utww"), whose JSON
// carries username and pass. Accounts are kept in the run folder (server/accounts.txt: name, password, token
// a line); a guest login ("yk":"1") of an unknown name opens that account, and a register binding a guest ("guest":"1",
// its account in "device") gives the guest's account (its token, so its role) the new name and password. Answers
// {"status":1,"token":T} or {"status":0,"ErrorCode":N}: 1 no such account, 2 wrong password, 3 name taken (the client shows text
// 5600+N). Start also starts the game's TCP server stand-in (GameSession.cs) at the server list's port_cell.
// In a served file "{base}" becomes the address the request came to (http://host:port), so one answer
// names this same server for the next step.
// Usage: GameServer [URL]   listens at URL's host and port (default: the "group" address in
// <dataPath>/Resources/DynUrlConfig.txt), until stopped.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;

public static class GameServer
{
	static HttpListener s_listener;

	public static int Main(string[] args)
	{
		string url = args.Length > 0 ? args[0] : GroupAddress(FindDataPath());
		if (!Start(url)) return 1;
		Console.WriteLine("GameServer: listening at " + url);
		while (true)
		{
			GameSession.Pump();
			Thread.Sleep(5);
		}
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
		GameSession.Listen(CellPort());
		return true;
	}

	/// <summary>Stops both servers, so that another process can serve their addresses.</summary>
	public static void Stop()
	{
		if (s_listener == null) return;
		s_listener.Close();
		s_listener = null;
		GameSession.Close();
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
		if (name == "api/dologin" || name == "api/reg")
		{
			Write(ctx, LoginAnswer(name == "api/reg", ReadForm(ctx.Request)));
			return;
		}
		string file = name.Length == 0 || name.Contains("..") ? null : Path.Combine(AppContext.BaseDirectory, "www", name);
		if (file == null || !File.Exists(file))
		{
			ctx.Response.StatusCode = 404;
			return;
		}
		Write(ctx, File.ReadAllText(file, Encoding.UTF8).Replace("{base}", ctx.Request.Url.Scheme + "://" + ctx.Request.Url.Authority));
	}

	static void Write(HttpListenerContext ctx, string text)
	{
		byte[] body = Encoding.UTF8.GetBytes(text);
		ctx.Response.ContentLength64 = body.Length;
		ctx.Response.OutputStream.Write(body, 0, body.Length);
	}

	/// <summary>The game server's port: port_cell of the first row of www/serverlist.</summary>
	static int CellPort()
	{
		string list = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "www", "serverlist"));
		using (JsonDocument doc = JsonDocument.Parse(list))
			return doc.RootElement[0].GetProperty("port_cell").GetInt32();
	}

	/// <summary>The JSON of the form field (upa or utww) of a login server request.</summary>
	static JsonElement ReadForm(HttpListenerRequest request)
	{
		string body;
		using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
		foreach (string pair in body.Split('&'))
		{
			int eq = pair.IndexOf('=');
			if (eq > 0 && (pair.Substring(0, eq) == "upa" || pair.Substring(0, eq) == "utww"))
				return JsonDocument.Parse(Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '))).RootElement;
		}
		return JsonDocument.Parse("{}").RootElement;
	}

	/// <summary>Logs in (or registers) the username/pass of the request against the accounts in the run folder.</summary>
	static string LoginAnswer(bool register, JsonElement form)
	{
		string user = Field(form, "username"), pass = Field(form, "pass");
		lock (Accounts.Lock)
		{
			string[] account = Accounts.Find(user);
			if (register)
			{
				if (account != null) return "{\"status\":0,\"ErrorCode\":3}";
				string[] guest = Field(form, "guest") == "1" ? Accounts.Find(Field(form, "device")) : null;
				account = guest != null ? Accounts.Bind(guest, user, pass) : Accounts.Add(user, pass);
			}
			else if (account == null)
			{
				if (Field(form, "yk") != "1") return "{\"status\":0,\"ErrorCode\":1}";
				account = Accounts.Add(user, pass);
			}
			else if (account[1] != pass) return "{\"status\":0,\"ErrorCode\":2}";
			Console.WriteLine("GameServer: " + (register ? "registered " : "login ") + user);
			return "{\"status\":1,\"token\":\"" + account[2] + "\"}";
		}
	}

	static string Field(JsonElement form, string name)
	{
		JsonElement value;
		return form.ValueKind == JsonValueKind.Object && form.TryGetProperty(name, out value) ? value.ToString() : "";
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
