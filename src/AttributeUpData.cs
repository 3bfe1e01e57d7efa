/*
 * Attribute record extended with the amount the attribute rises by.
 */
using UnityEngine;



// 属性提升数据

public class AttributeUpData : AttrbuiteData
{
	public int AttributePlusValue;
}
