/*
 * A null node converts to 0 rather than throwing; only the conversion to Int16 is implicit.
 * ReadValue takes two little-endian bytes from ViIStream and returns false when fewer remain.
 * Casts below wrap outside a checked context.
 */
using System;

/// <summary>A received Int16 value (see ViReceiveDataValueNode); it casts to every numeric type.</summary>
public class ViReceiveDataInt16 : ViReceiveDataValueNode<Int16>
{
	public static implicit operator Int16(ViReceiveDataInt16 node) { return node == null ? default(Int16) : node.Value; }
	/// <summary>
	/// Narrowing keeps the low 8 bits: 300 gives 44 as sbyte.
	/// </summary>
	public static explicit operator sbyte(ViReceiveDataInt16 node) { return node == null ? (sbyte)0 : (sbyte)node.Value; }
	public static explicit operator byte(ViReceiveDataInt16 node) { return node == null ? (byte)0 : (byte)node.Value; }
	public static explicit operator UInt16(ViReceiveDataInt16 node) { return node == null ? (UInt16)0 : (UInt16)node.Value; }
	public static explicit operator Int32(ViReceiveDataInt16 node) { return node == null ? 0 : node.Value; }
	/// <summary>
	/// Negative values wrap to unsigned: -1 gives 4294967295.
	/// </summary>
	public static explicit operator UInt32(ViReceiveDataInt16 node) { return node == null ? 0 : (UInt32)node.Value; }
	public static explicit operator Int64(ViReceiveDataInt16 node) { return node == null ? 0 : node.Value; }
	public static explicit operator UInt64(ViReceiveDataInt16 node) { return node == null ? 0 : (UInt64)node.Value; }
	/// <summary>
	/// Every Int16 fits exactly in float and double.
	/// </summary>
	public static explicit operator float(ViReceiveDataInt16 node) { return node == null ? 0 : node.Value; }
	public static explicit operator double(ViReceiveDataInt16 node) { return node == null ? 0 : node.Value; }

	protected override bool ReadValue(ViIStream IS, out Int16 value)
	{
		return IS.Read(out value);
	}
}
