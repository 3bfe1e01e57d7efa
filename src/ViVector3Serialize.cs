using System.Collections.Generic;

/// <summary>Older name of ViVector3Serializer's reads, kept for the callers that use it.</summary>
public static class ViVector3Serialize
{
	public static bool Read(ViIStream IS, ref ViVector3 value)
	{
		return ViVector3Serializer.Read(IS, ref value);
	}

	public static bool Read(ViIStream IS, out List<ViVector3> list)
	{
		return ViVector3Serializer.Read(IS, out list);
	}
}
