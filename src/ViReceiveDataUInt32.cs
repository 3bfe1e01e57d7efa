using System;

/// <summary>A received UInt32 value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataUInt32 : ViReceiveDataValueNode<UInt32>
{
	protected override bool ReadValue(ViIStream IS, out UInt32 value)
	{
		return IS.Read(out value);
	}
}
