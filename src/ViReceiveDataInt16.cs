using System;

/// <summary>A received Int16 value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataInt16 : ViReceiveDataValueNode<Int16>
{
	protected override bool ReadValue(ViIStream IS, out Int16 value)
	{
		return IS.Read(out value);
	}
}
