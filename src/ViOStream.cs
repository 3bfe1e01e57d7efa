using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Binary output stream. Every value is written little-endian; a string is an Int32 byte count
/// followed by its UTF-8 bytes; a bool is one byte (0 or 1). ViIStream reads the same layout back.
/// </summary>
public class ViOStream
{
	private List<byte> _buffer = new List<byte>(256);

	public int Length { get { return _buffer.Count; } }

	public void Reset() { _buffer.Clear(); }

	public byte[] ToArray() { return _buffer.ToArray(); }

	public void Append(bool value) { _buffer.Add(value ? (byte)1 : (byte)0); }
	public void Append(byte value) { _buffer.Add(value); }
	public void Append(sbyte value) { _buffer.Add((byte)value); }
	public void Append(Int16 value) { _AppendLE((UInt16)value, 2); }
	public void Append(UInt16 value) { _AppendLE(value, 2); }
	public void Append(Int32 value) { _AppendLE((UInt32)value, 4); }
	public void Append(UInt32 value) { _AppendLE(value, 4); }
	public void Append(Int64 value) { _AppendLE((UInt64)value, 8); }
	public void Append(UInt64 value) { _AppendLE(value, 8); }
	public void Append(float value) { Append(BitConverter.ToInt32(BitConverter.GetBytes(value), 0)); }
	public void Append(double value) { Append(BitConverter.DoubleToInt64Bits(value)); }

	public void Append(string value)
	{
		byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
		Append(bytes.Length);
		_buffer.AddRange(bytes);
	}

	private void _AppendLE(UInt64 value, int size)
	{
		for (int i = 0; i < size; ++i)
		{
			_buffer.Add((byte)(value & 0xFF));
			value >>= 8;
		}
	}
}
