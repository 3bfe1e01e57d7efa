/*
 * Describes one box: line and column, up to MAX_BOXES_COUNT (8) slot integers, a rotation count
 * and a position.
 */
using UnityEngine;
public class Boxes : ViSealedData
{
	public static readonly uint MAX_BOXES_COUNT = 8;
	
	public int boxes_line;
	
	public int boxes_column;

	public ViStaticArray<int> kBoxeSlot = new ViStaticArray<int>(MAX_BOXES_COUNT);

	public int rotation_num;
	
	public ViVector3Struct BoxPostion;
}
