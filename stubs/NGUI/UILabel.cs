// Stand-in for NGUI's UILabel: a widget that holds text and its look, and sizes itself to the text by a simple measure.
using System.Text;
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] Effect mEffectStyle = Effect.None;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] Vector2 mEffectDistance = Vector2.one;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] bool mApplyGradient;
	[SerializeField] Color mGradientTop = Color.white;
	[SerializeField] Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);
	[SerializeField] int mSpacingX;
	[SerializeField] int mSpacingY;
	[SerializeField] bool mEncoding = true;

	public string text
	{
		get { return mText; }
		set
		{
			if (value == null) value = "";
			if (mText == value) return;
			mText = value;
			MarkAsChanged();
			ProcessText();
		}
	}

	public int fontSize { get { return mFontSize; } set { value = Mathf.Clamp(value, 0, 256); if (mFontSize != value) { mFontSize = value; MarkAsChanged(); ProcessText(); } } }
	public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; MarkAsChanged(); } }
	public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; MarkAsChanged(); } }
	public Vector2 effectDistance { get { return mEffectDistance; } set { mEffectDistance = value; MarkAsChanged(); } }
	public Overflow overflowMethod { get { return mOverflow; } set { if (mOverflow != value) { mOverflow = value; MarkAsChanged(); ProcessText(); } } }
	public bool applyGradient { get { return mApplyGradient; } set { mApplyGradient = value; MarkAsChanged(); } }
	public Color gradientTop { get { return mGradientTop; } set { mGradientTop = value; MarkAsChanged(); } }
	public Color gradientBottom { get { return mGradientBottom; } set { mGradientBottom = value; MarkAsChanged(); } }
	public int spacingX { get { return mSpacingX; } set { mSpacingX = value; MarkAsChanged(); ProcessText(); } }
	public int spacingY { get { return mSpacingY; } set { mSpacingY = value; MarkAsChanged(); ProcessText(); } }

	/// Lays the text out with a plain measure (half the font size a glyph, CJK glyphs full), growing the label as its overflow allows.
	public void ProcessText()
	{
		string plain = mEncoding ? StripSymbols(mText) : mText;
		float lineHeight = mFontSize + mSpacingY;
		bool wrap = mOverflow != Overflow.ResizeFreely;
		int maxW = wrap ? mWidth : int.MaxValue;
		float lineW = 0f, widest = 0f;
		int lines = 1;
		foreach (char ch in plain)
		{
			if (ch == '\n')
			{
				widest = Mathf.Max(widest, lineW);
				lineW = 0f; ++lines;
				continue;
			}
			float cw = (ch > 0x2e80 ? mFontSize : mFontSize * 0.5f) + mSpacingX;
			if (wrap && lineW > 0f && lineW + cw > maxW)
			{
				widest = Mathf.Max(widest, lineW);
				lineW = 0f; ++lines;
			}
			lineW += cw;
		}
		widest = Mathf.Max(widest, lineW);
		int w = Mathf.Max(2, Mathf.CeilToInt(widest)), h = Mathf.Max(2, Mathf.CeilToInt(lines * lineHeight - mSpacingY));
		// Only the two resize modes act here: ShrinkContent never lowers the drawn size and
		// ClampContent never cuts the text, whereas NGUI's label shrinks or trims the text to fit
		// its size.
		if (mOverflow == Overflow.ResizeFreely)
			SetDimensions(w, h);
		else if (mOverflow == Overflow.ResizeHeight)
			SetDimensions(mWidth, h);
	}

	/// The text without NGUI's markup ([rrggbb], [-], [b], [i], [u], [s], [sub], [sup], [url=..], [/..]).
	static string StripSymbols(string text)
	{
		if (string.IsNullOrEmpty(text) || text.IndexOf('[') < 0) return text ?? "";
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; ++i)
		{
			if (text[i] == '[')
			{
				int end = text.IndexOf(']', i);
				if (end > i && IsSymbol(text.Substring(i + 1, end - i - 1))) { i = end; continue; }
			}
			sb.Append(text[i]);
		}
		return sb.ToString();
	}

	static bool IsSymbol(string s)
	{
		if (s == "-" || s == "b" || s == "i" || s == "u" || s == "s" || s == "c" || s == "sub" || s == "sup") return true;
		if (s.StartsWith("/") || s.StartsWith("url=")) return true;
		if (s.Length != 6 && s.Length != 8 && s.Length != 2) return false;
		foreach (char c in s) if (!System.Uri.IsHexDigit(c)) return false;
		return true;
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight) ProcessText();
	}
}
