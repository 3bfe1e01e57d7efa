using System;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Input stream over text parameters (a typed command line): each Read takes the next token and
/// parses it as the asked type (invariant culture). A token that does not parse is not consumed
/// and the Read returns false. RemainLength is the number of tokens left.
/// </summary>
public class ViStringIStream : ViIStream
{
	private List<string> _tokens = new List<string>();
	private int _index;

	public void Init(List<string> tokens)
	{
		_tokens = tokens ?? new List<string>();
		_index = 0;
	}

	public override int RemainLength { get { return _tokens.Count - _index; } }

	public bool GetToken(out string token)
	{
		token = null;
		if (_index >= _tokens.Count)
			return false;
		token = _tokens[_index];
		return true;
	}

	private bool _Take<T>(out T value, Func<string, T> parse)
	{
		value = default(T);
		string token;
		if (!GetToken(out token))
			return false;
		try
		{
			value = parse(token.Trim());
		}
		catch (FormatException) { return false; }
		catch (OverflowException) { return false; }
		++_index;
		return true;
	}

	private static readonly CultureInfo C = CultureInfo.InvariantCulture;

	public override bool Read(out bool value)
	{
		return _Take(out value, s => s == "1" || (s != "0" && bool.Parse(s)));
	}
	public override bool Read(out byte value) { return _Take(out value, s => byte.Parse(s, C)); }
	public override bool Read(out sbyte value) { return _Take(out value, s => sbyte.Parse(s, C)); }
	public override bool Read(out Int16 value) { return _Take(out value, s => Int16.Parse(s, C)); }
	public override bool Read(out UInt16 value) { return _Take(out value, s => UInt16.Parse(s, C)); }
	public override bool Read(out Int32 value) { return _Take(out value, s => Int32.Parse(s, C)); }
	public override bool Read(out UInt32 value) { return _Take(out value, s => UInt32.Parse(s, C)); }
	public override bool Read(out Int64 value) { return _Take(out value, s => Int64.Parse(s, C)); }
	public override bool Read(out UInt64 value) { return _Take(out value, s => UInt64.Parse(s, C)); }
	public override bool Read(out float value) { return _Take(out value, s => float.Parse(s, C)); }
	public override bool Read(out double value) { return _Take(out value, s => double.Parse(s, C)); }
	public override bool Read(out string value)
	{
		bool ok = _Take(out value, s => s);
		if (!ok) value = string.Empty;
		return ok;
	}
}
