/*
 * Pairs an activity type and sub-type with a prefab name.
 */
using UnityEngine;

public class DBActivityModuleItem
{
	public uint mType;
	public uint mSubType;
    public string mPrefabName = string.Empty;
}
