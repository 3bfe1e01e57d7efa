/*
 * Defines an equipment master tier: a master type, a needed value and up to four attribute-value
 * entries keyed by AttributeNameStruct.
 */
using UnityEngine;

public class EquipMasterStruct : ViSealedData
{
	public class MaterPropertyNode
	{
		public ViForeignKey32<AttributeNameStruct> PropertyID;
		public int PropertyValue;
	}
	
	private static readonly uint PROPERTY_MAX = 4;
	
	public ViEnum32<EquipMasterType> MasterType;
	public int NeedValule;
	public ViStaticArray<MaterPropertyNode> MaterPropertyNodeList = new ViStaticArray<MaterPropertyNode>(PROPERTY_MAX);
}
