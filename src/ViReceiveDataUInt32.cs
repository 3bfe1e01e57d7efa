/*
 * A null node converts to 0 rather than throwing; only the conversion to UInt32 is implicit.
 * ReadValue takes four little-endian bytes from ViIStream and returns false when fewer remain.
 * Casts below wrap outside a checked context.
 */
using System;

/// <summary>A received UInt32 value (see ViReceiveDataValueNode); it casts to every numeric type.</summary>
public class ViReceiveDataUInt32 : ViReceiveDataValueNode<UInt32>
{
	public static implicit operator UInt32(ViReceiveDataUInt32 node) { return node == null ? default(UInt32) : node.Value; }
	/// <summary>
	/// Narrowing keeps only the low bits: 300 gives 44 as byte.
	/// </summary>
	public static explicit operator sbyte(ViReceiveDataUInt32 node) { return node == null ? (sbyte)0 : (sbyte)node.Value; }
	public static explicit operator byte(ViReceiveDataUInt32 node) { return node == null ? (byte)0 : (byte)node.Value; }
	public static explicit operator Int16(ViReceiveDataUInt32 node) { return node == null ? (Int16)0 : (Int16)node.Value; }
	public static explicit operator UInt16(ViReceiveDataUInt32 node) { return node == null ? (UInt16)0 : (UInt16)node.Value; }
	/// <summary>
	/// Values above Int32.MaxValue turn negative: 3000000000 gives -1294967296.
	/// </summary>
	public static explicit operator Int32(ViReceiveDataUInt32 node) { return node == null ? 0 : (Int32)node.Value; }
	public static explicit operator Int64(ViReceiveDataUInt32 node) { return node == null ? 0 : node.Value; }
	public static explicit operator UInt64(ViReceiveDataUInt32 node) { return node == null ? 0 : node.Value; }
	/// <summary>
	/// Float rounds beyond 2^24, so 16777217 becomes 16777216; double and the 64-bit types hold
	/// every value exactly.
	/// </summary>
	public static explicit operator float(ViReceiveDataUInt32 node) { return node == null ? 0 : node.Value; }
	public static explicit operator double(ViReceiveDataUInt32 node) { return node == null ? 0 : node.Value; }

	protected override bool ReadValue(ViIStream IS, out UInt32 value)
	{
		return IS.Read(out value);
	}
}
