using System;

/// <summary>A received UInt16 value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataUInt16 : ViReceiveDataValueNode<UInt16>
{
	protected override bool ReadValue(ViIStream IS, out UInt16 value)
	{
		return IS.Read(out value);
	}
}
