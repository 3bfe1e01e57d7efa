using System;

/// <summary>A received Int32 value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataInt32 : ViReceiveDataValueNode<Int32>
{
	protected override bool ReadValue(ViIStream IS, out Int32 value)
	{
		return IS.Read(out value);
	}
}
