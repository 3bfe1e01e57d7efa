using System;

/// <summary>A received Int64 value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataInt64 : ViReceiveDataValueNode<Int64>
{
	protected override bool ReadValue(ViIStream IS, out Int64 value)
	{
		return IS.Read(out value);
	}
}
