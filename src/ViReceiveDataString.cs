/*
 * Holds a string read as an Int32 length followed by UTF-8 bytes; a null node converts to null.
 */
using System;

/// <summary>A received string value (see ViReceiveDataValueNode).</summary>
public class ViReceiveDataString : ViReceiveDataValueNode<string>
{
	public static implicit operator string(ViReceiveDataString node) { return node == null ? default(string) : node.Value; }
	protected override bool ReadValue(ViIStream IS, out string value)
	{
		return IS.Read(out value);
	}
}
