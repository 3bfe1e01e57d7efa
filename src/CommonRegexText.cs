/*
 * Tests single characters and whole strings against regular expressions, measures text width by
 * counting matching characters as two and the rest as one, and collects or rewrites regex matches.
 * Every test goes through IsMathch. The find helpers append into a list the caller owns and then
 * sort it. TryReplaceRegexsWithoutDoulicate uses the deduplicating finder to turn each distinct
 * wrapped token into a numbered placeholder.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
public class CommonRegexText
{
	/// <summary>
	/// Compiles the pattern anew on every call, so GetStringLength builds one Regex per character;
	/// an invalid pattern throws ArgumentException here.
	/// </summary>
	private static bool IsMathch(string text,string pattern)
	{
		Regex reg =  new Regex(pattern);
		return reg.IsMatch(text);
	}
	public static bool IsSingleChineseCharacter(string text)
	{
		string pattern = @"^[\u4300-\u9fa5]$";
		return  IsMathch(text,pattern);
	}
	private static bool _IsEnglishOrNum(string text)
	{
		string pattern = "^[a-zA-Z0-9]{1}$";
		return  IsMathch(text,pattern);
	}
	public static bool IsSingleChineseCharacter(string text,string patten)
	{
		string pattern = patten;
		return  IsMathch(text,pattern);
	}
	private static bool _IsEnglishOrNum(string text,string patten)
	{
		string pattern = patten;
		return  IsMathch(text,pattern);
	}
	public static int GetStringLength(string text,string pattern)
	{
		int length = 0;
		// Each character is tested alone: a match adds 2 and anything else adds 1, so three
		// characters with one match measure 4, and empty text gives 0.
		for(int i = 0 ; i < text.Length;i++)
		{
			
			if(!IsSingleChineseCharacter(text.Substring(i,1),pattern))
			{
				length+=1;
			}
			else
			{
				length +=2;
			}
		}
		return length;
	}
	public static int GetStringLength(string text)
	{
		string pattern = "^[a-zA-Z0-9]{1}$";
		int length = 0;
		for(int i = 0 ; i < text.Length;i++)
		{
			
			if(!IsSingleChineseCharacter(text.Substring(i,1)))
			{
				length+=1;
			}
			else
			{
				length +=2;
			}
		}
		return length;
	}
	/// <summary>
	/// 替换匹配后经过排序的字符串‘
	/// </summary>
	/// <param name="text"></param>
	/// <param name="pattern"></param>
	/// <param name="repaceStr"></param>
	/// <param name="result"></param>
	public static void Replace(string text,string pattern,string repaceStr,ref string result)
	{
		pattern = pattern.Replace("\\","\\");
		Regex reg = new Regex(pattern);
		List<string> list  = new List<string>();
		MatchCollection m1 = Regex.Matches(text,pattern,RegexOptions.Multiline);
		foreach (Match mh in m1)
		{
			list.Add(mh.Value);
		}
		list.Sort();
		result = reg.Replace(text,repaceStr);
	}
	public static bool TryFindRegex(string text,string pattern,ref List<string> list)
	{
		Regex reg = new Regex(pattern);
		MatchCollection m1 = Regex.Matches(text,pattern,RegexOptions.Multiline);
		foreach (Match mh in m1)
		{
			// Matches are appended to whatever the list already holds, the sort covers old and new
			// entries alike, and true is returned even when nothing matches.
			list.Add(mh.Value);
		}
		list.Sort();
		return true;

	}
	public static bool TryFindRegexsWithoutDoulicate(string text,string pattern,ref List<string> list)
	{
		Regex reg = new Regex(pattern);
		MatchCollection m1 = Regex.Matches(text,pattern,RegexOptions.Multiline);
		foreach (Match mh in m1)
		{
			if(!list.Contains(mh.Value.Trim()))
			{
				list.Add(mh.Value.Trim());
			}
		}
		list.Sort();
		return true;
		
	}
	public static string TryReplaceRegexsWithoutDoulicate(string text,string pattern, ref List<string> oriList)
	{
		string result = text;
		List<string> m_list = new List<string>();
		TryFindRegexsWithoutDoulicate(text,pattern,ref m_list);
		for(int i = 0;i < m_list.Count;i ++)
		{
			// Each match is taken as wrapped by one character at each end and its inner text is
			// put back between literal braces, so "{name} and {age}" with matches sorted as {age},
			// {name} becomes "{1} and {0}".
			Regex reg =  new Regex(@"\{"+_RemoveHeadAndTail(m_list[i])+@"\}");
			result = reg.Replace(result,"{"+i.ToString()+"}");
		}
		for(int i = 0;i < m_list.Count;i ++)
		oriList.Add(_RemoveHeadAndTail(m_list[i]).Trim());
		return result;
	}
	private static string _RemoveHead(string text)
	{
		return text.Substring(1,text.Length-1);
	}
	private static string _RemoveTail(string text)
	{
		return text.Substring(0,text.Length-1);
	}
	private static string _RemoveHeadAndTail(string text)
	{
		// Needs at least two characters; shorter input makes Substring throw
		// ArgumentOutOfRangeException.
		return _RemoveTail(_RemoveHead(text));
	}
}
