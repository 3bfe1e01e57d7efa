/*
 * A null node converts to 0 rather than throwing; only the conversion to UInt64 is implicit.
 * ReadValue takes eight little-endian bytes from ViIStream and returns false when fewer remain.
 * Casts below wrap outside a checked context.
 */
using System;

/// <summary>A received UInt64 value (see ViReceiveDataValueNode); it casts to every numeric type.</summary>
public class ViReceiveDataUInt64 : ViReceiveDataValueNode<UInt64>
{
	public static implicit operator UInt64(ViReceiveDataUInt64 node) { return node == null ? default(UInt64) : node.Value; }
	public static explicit operator sbyte(ViReceiveDataUInt64 node) { return node == null ? (sbyte)0 : (sbyte)node.Value; }
	public static explicit operator byte(ViReceiveDataUInt64 node) { return node == null ? (byte)0 : (byte)node.Value; }
	public static explicit operator Int16(ViReceiveDataUInt64 node) { return node == null ? (Int16)0 : (Int16)node.Value; }
	public static explicit operator UInt16(ViReceiveDataUInt64 node) { return node == null ? (UInt16)0 : (UInt16)node.Value; }
	/// <summary>
	/// Narrowing keeps the low 32 bits: 4294967297 gives 1.
	/// </summary>
	public static explicit operator Int32(ViReceiveDataUInt64 node) { return node == null ? 0 : (Int32)node.Value; }
	public static explicit operator UInt32(ViReceiveDataUInt64 node) { return node == null ? 0 : (UInt32)node.Value; }
	/// <summary>
	/// Values above Int64.MaxValue turn negative: 18446744073709551615 gives -1.
	/// </summary>
	public static explicit operator Int64(ViReceiveDataUInt64 node) { return node == null ? 0 : (Int64)node.Value; }
	public static explicit operator float(ViReceiveDataUInt64 node) { return node == null ? 0 : node.Value; }
	/// <summary>
	/// Double rounds beyond 2^53, so 9007199254740993 becomes 9007199254740992; float rounds
	/// sooner, beyond 2^24.
	/// </summary>
	public static explicit operator double(ViReceiveDataUInt64 node) { return node == null ? 0 : node.Value; }

	protected override bool ReadValue(ViIStream IS, out UInt64 value)
	{
		return IS.Read(out value);
	}
}
