/*
 * A null node converts to 0 rather than throwing; only the conversion to Int64 is implicit.
 * ReadValue takes eight little-endian bytes from ViIStream and returns false when fewer remain.
 * Casts below wrap outside a checked context.
 */
using System;

/// <summary>A received Int64 value (see ViReceiveDataValueNode); it casts to every numeric type.</summary>
public class ViReceiveDataInt64 : ViReceiveDataValueNode<Int64>
{
	public static implicit operator Int64(ViReceiveDataInt64 node) { return node == null ? default(Int64) : node.Value; }
	public static explicit operator sbyte(ViReceiveDataInt64 node) { return node == null ? (sbyte)0 : (sbyte)node.Value; }
	public static explicit operator byte(ViReceiveDataInt64 node) { return node == null ? (byte)0 : (byte)node.Value; }
	public static explicit operator Int16(ViReceiveDataInt64 node) { return node == null ? (Int16)0 : (Int16)node.Value; }
	public static explicit operator UInt16(ViReceiveDataInt64 node) { return node == null ? (UInt16)0 : (UInt16)node.Value; }
	/// <summary>
	/// Narrowing keeps the low 32 bits: 4294967297 gives 1.
	/// </summary>
	public static explicit operator Int32(ViReceiveDataInt64 node) { return node == null ? 0 : (Int32)node.Value; }
	public static explicit operator UInt32(ViReceiveDataInt64 node) { return node == null ? 0 : (UInt32)node.Value; }
	/// <summary>
	/// Negative values wrap: -1 gives 18446744073709551615.
	/// </summary>
	public static explicit operator UInt64(ViReceiveDataInt64 node) { return node == null ? 0 : (UInt64)node.Value; }
	/// <summary>
	/// Float and double round large values: as a double, 9007199254740993 becomes 9007199254740992.
	/// </summary>
	public static explicit operator float(ViReceiveDataInt64 node) { return node == null ? 0 : node.Value; }
	public static explicit operator double(ViReceiveDataInt64 node) { return node == null ? 0 : node.Value; }

	protected override bool ReadValue(ViIStream IS, out Int64 value)
	{
		return IS.Read(out value);
	}
}
