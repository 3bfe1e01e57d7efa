// Stand-in for the login server's account store and the game server's role store, kept in the run folder
// (Application.persistentDataPath, i.e. GAME_RUN or ./run) under server/:
//   server/accounts.txt       one account a line: name TAB password TAB token (the token is "T" + its line number)
//   server/role-TOKEN.txt     the account's role: rows of the player file's format (see www/player.txt), read
//                             after www/player.txt; the role creation writes RoleName and AccountName, and
//                             GameSession.Record.Set appends the rows it changes.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Accounts
{
	public static readonly object Lock = new object();

	public static string Folder
	{
		get
		{
			string folder = Path.Combine(Application.persistentDataPath, "server");
			Directory.CreateDirectory(folder);
			return folder;
		}
	}

	static List<string[]> All()
	{
		List<string[]> all = new List<string[]>();
		string file = Path.Combine(Folder, "accounts.txt");
		if (File.Exists(file))
			foreach (string line in File.ReadAllLines(file))
				if (line.Length > 0) all.Add(line.Split('\t'));
		return all;
	}

	/// <summary>The account { name, password, token } of this name, or null.</summary>
	public static string[] Find(string name)
	{
		return All().Find(a => a[0] == name);
	}

	/// <summary>The account { name, password, token } of this token, or null.</summary>
	public static string[] FindByToken(string token)
	{
		return All().Find(a => a[2] == token);
	}

	public static string[] Add(string name, string password)
	{
		string[] account = { name, password, "T" + (All().Count + 1) };
		File.AppendAllText(Path.Combine(Folder, "accounts.txt"), string.Join("\t", account) + "\n");
		return account;
	}

	/// <summary>Gives the account (its token, so its role) a new name and password; returns it.</summary>
	public static string[] Bind(string[] account, string name, string password)
	{
		List<string> lines = new List<string>();
		foreach (string[] a in All()) lines.Add(string.Join("\t", a[2] == account[2] ? new[] { name, password, a[2] } : a));
		File.WriteAllLines(Path.Combine(Folder, "accounts.txt"), lines);
		return new[] { name, password, account[2] };
	}

	/// <summary>The file of the account's role (it exists once the role is created).</summary>
	public static string RoleFile(string token)
	{
		return Path.Combine(Folder, "role-" + token + ".txt");
	}
}
