/*
 * Loads the skill resource dependency config prefab once, keeps it as an inactive child of the
 * config root, and publishes its ResDependDesc array to SkillResDependDesc.
 */
using UnityEngine;


//----------------------------------------------------------------------------
public class SkillResDependDescSerialization : ConfigDataInterface
{
	public static readonly string ConfigDataPrefab = "SkillResDependDescData";

	[HideInInspector]
	static SkillResDependDescSerialization mDataObject = null;

	[SerializeField]
	public string Note = string.Empty;

	[SerializeField]
	public int EntityCount;
	[SerializeField]
	public SkillResDepDesc[] ResDependDesc;

//-----------------------------
	public SkillResDependDescSerialization()
	{
	}

	//from ConfigDataInterface
	public static void BindData()
	{
		// Only a successful bind sets mDataObject, so after a failed load or a missing component a
		// later call tries again.
		if (mDataObject != null) 
		{
			return;
		}

		GameObject skillConfig = ResourceModule.LoadGameObject(ConfigDataPrefab, ResType.T_ConfigData);
		if (skillConfig == null) 
		{
			return;
		}

		mDataObject = skillConfig.GetComponent<SkillResDependDescSerialization>();
		if (mDataObject == null) 
		{
			Object.DestroyImmediate(skillConfig);
			return;
		}
		
		UnityLayerAndTags.ProcessLogicGameObjectSetting(skillConfig, "SkillResDependDescSerialization");

		skillConfig.transform.parent = ConfigDataModuleManager.Root.transform;
		// The instance is kept rather than destroyed, so the component holding ResDependDesc stays
		// alive but inactive.
		skillConfig.SetActive(false);

		// set skillresdependdescserialization
		SkillResDependDesc.ResDependDesc = mDataObject.ResDependDesc;
	}
}
