/*
 * Per-template settings for a dropped item: its prefab, its pickup radius and its touch-effect
 * settings.
 */
using UnityEngine;

public class DropItemConfig
{
	public static readonly float mDefaultDropItemRadius = 0.5f;

	public int	mDropItemTemplateID;
	public string mDropItemPrefabName;
	/// <summary>
	/// Holds the shared 0.5 default until it is changed after construction.
	/// </summary>
	public float mDropItemRadius = mDefaultDropItemRadius;
	public string mTouchedEffectName = string.Empty;
	public float mTouchedEffectLenght = 1.0f;

	public DropItemConfig( int dropItemTemplateID, string dropItemPrefabName)
	{
		mDropItemTemplateID = dropItemTemplateID;
		mDropItemPrefabName = dropItemPrefabName;
	}
}
