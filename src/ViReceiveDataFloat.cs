/*
 * A null node converts to 0 rather than throwing, and only the conversion to float is implicit;
 * the others need a cast. ReadValue fills the value with ViIStream's float read, which takes four
 * little-endian bytes as float bits and returns false when fewer remain.
 */
using System;

/// <summary>A received float value (see ViReceiveDataValueNode); it casts to every numeric type.</summary>
public class ViReceiveDataFloat : ViReceiveDataValueNode<float>
{
	public static implicit operator float(ViReceiveDataFloat node) { return node == null ? default(float) : node.Value; }
	public static explicit operator sbyte(ViReceiveDataFloat node) { return node == null ? (sbyte)0 : (sbyte)node.Value; }
	public static explicit operator byte(ViReceiveDataFloat node) { return node == null ? (byte)0 : (byte)node.Value; }
	public static explicit operator Int16(ViReceiveDataFloat node) { return node == null ? (Int16)0 : (Int16)node.Value; }
	public static explicit operator UInt16(ViReceiveDataFloat node) { return node == null ? (UInt16)0 : (UInt16)node.Value; }
	/// <summary>
	/// Float-to-integer casts drop the fraction toward zero: 2.7f gives 2 and -2.7f gives -2.
	/// </summary>
	public static explicit operator Int32(ViReceiveDataFloat node) { return node == null ? 0 : (Int32)node.Value; }
	public static explicit operator UInt32(ViReceiveDataFloat node) { return node == null ? 0 : (UInt32)node.Value; }
	public static explicit operator Int64(ViReceiveDataFloat node) { return node == null ? 0 : (Int64)node.Value; }
	public static explicit operator UInt64(ViReceiveDataFloat node) { return node == null ? 0 : (UInt64)node.Value; }
	/// <summary>
	/// Widening to double is exact.
	/// </summary>
	public static explicit operator double(ViReceiveDataFloat node) { return node == null ? 0 : node.Value; }

	protected override bool ReadValue(ViIStream IS, out float value)
	{
		return IS.Read(out value);
	}
}
