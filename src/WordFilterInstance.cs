using System.Collections.Generic;

/// <summary>
/// Checks names and chat text against the forbidden words (the names of the ForbidedStringStruct
/// table). Filter puts a '*' for each letter of a forbidden word.
/// </summary>
public class WordFilterInstance
{
	static WordFilterInstance _instance;
	List<string> _words = new List<string>();

	public static WordFilterInstance Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new WordFilterInstance();
				_instance._Load();
			}
			return _instance;
		}
	}

	void _Load()
	{
		List<ForbidedStringStruct> rows = ViSealedDB<ForbidedStringStruct>.Datas;
		for (int i = 0; i < rows.Count; i++)
		{
			string word = rows[i].Name == null ? string.Empty : rows[i].Name.Trim();
			if (word.Length > 0)
			{
				_words.Add(word);
			}
		}
	}

	public bool IsFiltered(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return false;
		}
		for (int i = 0; i < _words.Count; i++)
		{
			if (text.Contains(_words[i]))
			{
				return true;
			}
		}
		return false;
	}

	public string Filter(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		for (int i = 0; i < _words.Count; i++)
		{
			if (text.Contains(_words[i]))
			{
				text = text.Replace(_words[i], new string('*', _words[i].Length));
			}
		}
		return text;
	}
}
