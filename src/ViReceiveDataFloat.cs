using System;

/// <summary>A received float value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataFloat : ViReceiveDataValueNode<float>
{
	protected override bool ReadValue(ViIStream IS, out float value)
	{
		return IS.Read(out value);
	}
}
