/*
 * A null node converts to 0 rather than throwing; only the conversion to sbyte is implicit.
 * ReadValue takes one byte from ViIStream and returns false when none remains. Casts to unsigned
 * types wrap outside a checked context.
 */
using System;

/// <summary>A received sbyte value (see ViReceiveDataValueNode); it casts to every numeric type.</summary>
public class ViReceiveDataInt8 : ViReceiveDataValueNode<sbyte>
{
	public static implicit operator sbyte(ViReceiveDataInt8 node) { return node == null ? default(sbyte) : node.Value; }
	/// <summary>
	/// Negative values wrap: -1 gives 255 as byte and 65535 as UInt16.
	/// </summary>
	public static explicit operator byte(ViReceiveDataInt8 node) { return node == null ? (byte)0 : (byte)node.Value; }
	public static explicit operator Int16(ViReceiveDataInt8 node) { return node == null ? (Int16)0 : node.Value; }
	public static explicit operator UInt16(ViReceiveDataInt8 node) { return node == null ? (UInt16)0 : (UInt16)node.Value; }
	/// <summary>
	/// Signed widenings keep the sign, so -5 stays -5.
	/// </summary>
	public static explicit operator Int32(ViReceiveDataInt8 node) { return node == null ? 0 : node.Value; }
	public static explicit operator UInt32(ViReceiveDataInt8 node) { return node == null ? 0 : (UInt32)node.Value; }
	public static explicit operator Int64(ViReceiveDataInt8 node) { return node == null ? 0 : node.Value; }
	public static explicit operator UInt64(ViReceiveDataInt8 node) { return node == null ? 0 : (UInt64)node.Value; }
	/// <summary>
	/// Every sbyte fits exactly in float and double.
	/// </summary>
	public static explicit operator float(ViReceiveDataInt8 node) { return node == null ? 0 : node.Value; }
	public static explicit operator double(ViReceiveDataInt8 node) { return node == null ? 0 : node.Value; }

	protected override bool ReadValue(ViIStream IS, out sbyte value)
	{
		return IS.Read(out value);
	}
}
