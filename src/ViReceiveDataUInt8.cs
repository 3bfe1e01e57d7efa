/*
 * Wraps a byte read from a ViIStream so callers can use it as any numeric type: ReadValue fills it
 * through the stream's byte overload of Read, and every conversion turns a null node into zero
 * instead of throwing.
 */
using System;

/// <summary>A received byte value (see ViReceiveDataValueNode); it casts to every numeric type.</summary>
public class ViReceiveDataUInt8 : ViReceiveDataValueNode<byte>
{
	public static implicit operator byte(ViReceiveDataUInt8 node) { return node == null ? default(byte) : node.Value; }
	/// <summary>
	/// The cast to sbyte wraps values above 127 in the default unchecked context, so 200 becomes
	/// -56; every other target type holds 0 to 255 exactly.
	/// </summary>
	public static explicit operator sbyte(ViReceiveDataUInt8 node) { return node == null ? (sbyte)0 : (sbyte)node.Value; }
	public static explicit operator Int16(ViReceiveDataUInt8 node) { return node == null ? (Int16)0 : node.Value; }
	public static explicit operator UInt16(ViReceiveDataUInt8 node) { return node == null ? (UInt16)0 : node.Value; }
	public static explicit operator Int32(ViReceiveDataUInt8 node) { return node == null ? 0 : node.Value; }
	public static explicit operator UInt32(ViReceiveDataUInt8 node) { return node == null ? 0 : (UInt32)node.Value; }
	public static explicit operator Int64(ViReceiveDataUInt8 node) { return node == null ? 0 : node.Value; }
	public static explicit operator UInt64(ViReceiveDataUInt8 node) { return node == null ? 0 : (UInt64)node.Value; }
	public static explicit operator float(ViReceiveDataUInt8 node) { return node == null ? 0 : node.Value; }
	public static explicit operator double(ViReceiveDataUInt8 node) { return node == null ? 0 : node.Value; }

	protected override bool ReadValue(ViIStream IS, out byte value)
	{
		return IS.Read(out value);
	}
}
