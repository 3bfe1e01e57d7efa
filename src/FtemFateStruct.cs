/*
 * Lists up to three PropertyIndex-value pairs in OnFtemPropertyNodeList, with no other fields.
 */
using UnityEngine;

public class FtemFateStruct : ViSealedData
{
	public class OnFtemPropertyNode
	{
		public ViEnum32<PropertyIndex> PropertyID;
		public int PropertyValue;
	}
	
	private static readonly uint PROPERTY_MAX = 3;

	public ViStaticArray<OnFtemPropertyNode> OnFtemPropertyNodeList = new ViStaticArray<OnFtemPropertyNode>(PROPERTY_MAX);
}
