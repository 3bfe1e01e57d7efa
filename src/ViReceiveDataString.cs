using System;

/// <summary>A received string value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataString : ViReceiveDataValueNode<string>
{
	protected override bool ReadValue(ViIStream IS, out string value)
	{
		return IS.Read(out value);
	}
}
