/*
 * Lists up to ten positions (public MAX_COUNT) as FactionSpaceNode structs, each wrapping one
 * ViVector3Struct.
 */
using UnityEngine;

public class FactionSpacePosLayoutStruct : ViSealedData
{
	public static readonly uint MAX_COUNT = 10;

	public struct FactionSpaceNode
	{
		public ViVector3Struct m_pos;
	}

	public ViStaticArray<FactionSpaceNode> m_SpaceList = new ViStaticArray<FactionSpaceNode>(MAX_COUNT);
}
