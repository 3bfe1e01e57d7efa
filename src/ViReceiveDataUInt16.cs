/*
 * A null node converts to 0 rather than throwing; only the conversion to UInt16 is implicit.
 * ReadValue takes two little-endian bytes from ViIStream and returns false when fewer remain.
 * Casts below wrap outside a checked context.
 */
using System;

/// <summary>A received UInt16 value (see ViReceiveDataValueNode); it casts to every numeric type.</summary>
public class ViReceiveDataUInt16 : ViReceiveDataValueNode<UInt16>
{
	public static implicit operator UInt16(ViReceiveDataUInt16 node) { return node == null ? default(UInt16) : node.Value; }
	/// <summary>
	/// Narrowing keeps the low 8 bits: 200 gives -56 as sbyte and 200 as byte.
	/// </summary>
	public static explicit operator sbyte(ViReceiveDataUInt16 node) { return node == null ? (sbyte)0 : (sbyte)node.Value; }
	public static explicit operator byte(ViReceiveDataUInt16 node) { return node == null ? (byte)0 : (byte)node.Value; }
	/// <summary>
	/// Values above 32767 turn negative: 40000 gives -25536.
	/// </summary>
	public static explicit operator Int16(ViReceiveDataUInt16 node) { return node == null ? (Int16)0 : (Int16)node.Value; }
	/// <summary>
	/// Widening to Int32 and larger types is exact.
	/// </summary>
	public static explicit operator Int32(ViReceiveDataUInt16 node) { return node == null ? 0 : node.Value; }
	public static explicit operator UInt32(ViReceiveDataUInt16 node) { return node == null ? 0 : (UInt32)node.Value; }
	public static explicit operator Int64(ViReceiveDataUInt16 node) { return node == null ? 0 : node.Value; }
	public static explicit operator UInt64(ViReceiveDataUInt16 node) { return node == null ? 0 : (UInt64)node.Value; }
	public static explicit operator float(ViReceiveDataUInt16 node) { return node == null ? 0 : node.Value; }
	public static explicit operator double(ViReceiveDataUInt16 node) { return node == null ? 0 : node.Value; }

	protected override bool ReadValue(ViIStream IS, out UInt16 value)
	{
		return IS.Read(out value);
	}
}
