using System;

/// <summary>A received UInt32 value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataUInt32 : ViReceiveDataValueNode<UInt32>
{
	public static explicit operator Int32(ViReceiveDataUInt32 node) { return node == null ? 0 : (Int32)node.Value; }

	protected override bool ReadValue(ViIStream IS, out UInt32 value)
	{
		return IS.Read(out value);
	}
}
