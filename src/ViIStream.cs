/*
 * Init sets the readable window to length bytes starting at offset. Integers are read
 * little-endian through _ReadLE. A bool is one byte, and float and double reinterpret the bits of
 * an Int32 and an Int64. A string is an Int32 byte length followed by that many UTF-8 bytes.
 */
using System;
using System.Text;

/// <summary>
/// Binary input stream over a byte range; reads back exactly what ViOStream wrote. Every Read
/// returns false (and leaves the position unchanged) when too few bytes remain.
/// ViStringIStream overrides the reads to parse text tokens instead.
/// </summary>
public class ViIStream
{
	private byte[] _buffer = new byte[0];
	private int _pos;
	private int _end;

	public void Init(byte[] buffer, int offset, int length)
	{
		_buffer = buffer ?? new byte[0];
		_pos = offset;
		_end = offset + length;
	}

	/// <summary>Bytes (or, for a string stream, tokens) not read yet.</summary>
	public virtual int RemainLength { get { return _end - _pos; } }

	public bool ReadBytes(int count, out byte[] value)
	{
		value = null;
		// A negative count fails, as does a count larger than what remains.
		if (count < 0 || _end - _pos < count)
			return false;
		value = new byte[count];
		Array.Copy(_buffer, _pos, value, 0, count);
		_pos += count;
		return true;
	}

	public virtual bool Read(out bool value)
	{
		byte v;
		bool ok = Read(out v);
		// Any nonzero byte reads as true; on failure the value is false.
		value = v != 0;
		return ok;
	}
	public virtual bool Read(out byte value)
	{
		UInt64 v;
		bool ok = _ReadLE(1, out v);
		value = (byte)v;
		return ok;
	}
	public virtual bool Read(out sbyte value)
	{
		UInt64 v;
		bool ok = _ReadLE(1, out v);
		value = (sbyte)(byte)v;
		return ok;
	}
	public virtual bool Read(out Int16 value)
	{
		UInt64 v;
		bool ok = _ReadLE(2, out v);
		value = (Int16)(UInt16)v;
		return ok;
	}
	public virtual bool Read(out UInt16 value)
	{
		UInt64 v;
		bool ok = _ReadLE(2, out v);
		value = (UInt16)v;
		return ok;
	}
	public virtual bool Read(out Int32 value)
	{
		UInt64 v;
		bool ok = _ReadLE(4, out v);
		value = (Int32)(UInt32)v;
		return ok;
	}
	public virtual bool Read(out UInt32 value)
	{
		UInt64 v;
		bool ok = _ReadLE(4, out v);
		value = (UInt32)v;
		return ok;
	}
	public virtual bool Read(out Int64 value)
	{
		UInt64 v;
		bool ok = _ReadLE(8, out v);
		value = (Int64)v;
		return ok;
	}
	public virtual bool Read(out UInt64 value)
	{
		return _ReadLE(8, out value);
	}
	public virtual bool Read(out float value)
	{
		Int32 v;
		bool ok = Read(out v);
		// For example, the Int32 bits 0x3F800000 give 1.0f.
		value = BitConverter.ToSingle(BitConverter.GetBytes(v), 0);
		return ok;
	}
	public virtual bool Read(out double value)
	{
		Int64 v;
		bool ok = Read(out v);
		value = BitConverter.Int64BitsToDouble(v);
		return ok;
	}
	public virtual bool Read(out string value)
	{
		value = string.Empty;
		int start = _pos;
		Int32 len;
		if (!Read(out len))
			return false;
		byte[] bytes;
		if (!ReadBytes(len, out bytes))
		{
			// A missing body also rewinds past the length, so a failed string read consumes
			// nothing; the value is then empty.
			_pos = start;
			return false;
		}
		value = Encoding.UTF8.GetString(bytes);
		return true;
	}

	private bool _ReadLE(int size, out UInt64 value)
	{
		value = 0;
		// On failure the result is 0, which the typed Read methods pass on.
		if (_end - _pos < size)
			return false;
		// Bytes are read from last to first, each shifted into the low end: 0x34 0x12 with size 2
		// give 0x1234.
		for (int i = size - 1; i >= 0; --i)
			value = (value << 8) | _buffer[_pos + i];
		_pos += size;
		return true;
	}
}
