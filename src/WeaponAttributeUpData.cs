/*
 * Attribute-increase data carrying a second added amount.
 */
using UnityEngine;


// 武器属性提升数据

public class WeaponAttributeUpData : AttributeUpData
{
	public int AttributePlusValue2;
}
