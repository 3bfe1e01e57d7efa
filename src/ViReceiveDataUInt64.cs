using System;

/// <summary>A received UInt64 value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataUInt64 : ViReceiveDataValueNode<UInt64>
{
	protected override bool ReadValue(ViIStream IS, out UInt64 value)
	{
		return IS.Read(out value);
	}
}
