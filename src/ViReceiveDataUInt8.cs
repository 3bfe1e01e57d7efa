using System;

/// <summary>A received byte value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataUInt8 : ViReceiveDataValueNode<byte>
{
	protected override bool ReadValue(ViIStream IS, out byte value)
	{
		return IS.Read(out value);
	}
}
