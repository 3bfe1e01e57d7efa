// Stand-in for NGUI's NGUIText: colour parsing for the text markup.
using UnityEngine;

public static class NGUIText
{
	/// Reads an RRGGBB or RRGGBBAA hex colour starting at the offset; white where the text is no colour.
	public static Color ParseColor(string text, int offset = 0)
	{
		if (text == null) return Color.white;
		if (text.StartsWith("#")) ++offset;
		int len = text.Length - offset >= 8 && IsHex(text, offset, 8) ? 8 : 6;
		if (text.Length - offset < 6 || !IsHex(text, offset, len)) return Color.white;
		float r = Hex(text, offset) / 255f, g = Hex(text, offset + 2) / 255f, b = Hex(text, offset + 4) / 255f;
		float a = len == 8 ? Hex(text, offset + 6) / 255f : 1f;
		return new Color(r, g, b, a);
	}

	static bool IsHex(string s, int offset, int len)
	{
		for (int i = offset; i < offset + len; ++i)
			if (!System.Uri.IsHexDigit(s[i])) return false;
		return true;
	}

	static int Hex(string s, int i) { return System.Convert.ToInt32(s.Substring(i, 2), 16); }
}
