using System;

/// <summary>A received sbyte value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataInt8 : ViReceiveDataValueNode<sbyte>
{
	protected override bool ReadValue(ViIStream IS, out sbyte value)
	{
		return IS.Read(out value);
	}
}
