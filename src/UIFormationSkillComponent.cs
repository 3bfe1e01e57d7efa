/*
 * Shows the friendship skill tied to one servant template. init caches the child widgets. SetData
 * then searches the local player's friendship entries for one whose hero pair includes that
 * servant. On a match it looks up the skill for the entry's talent level and rebuilds the icon,
 * name, level text and tip handler; otherwise the whole object is hidden. init must run before
 * SetData, because showSkill writes to the cached labels and container.
 */
using UnityEngine;

public class UIFormationSkillComponent : MonoBehaviour
{
    private int servantTemplateId;
    private UILabel NameLabel;
    private UILabel LevelLabel;
    private GameObject HeadContainer;

    public void init()
    {
        // Children are found by fixed names, so renaming one in the prefab breaks these lookups.
        NameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
        LevelLabel = transform.Find("LevelLabel").GetComponent<UILabel>();
        HeadContainer = transform.Find("HeadContainer").gameObject;
    }

    public void SetData(int servantTemplateId)
    {
        this.servantTemplateId = servantTemplateId;
        // Zero or negative ids hide the widget without any database lookup.
        if (this.servantTemplateId > 0)
        {
            initView();
        }
        else
        {
            this.gameObject.transform.gameObject.SetActive(false);
        }
    }

    private void initView()
    {
    	FriendshipProperty friendshipProperty = new FriendshipProperty();

    	// friendshipProperty is only overwritten on a match; with no match the fresh instance is
    	// dropped and the widget hides.
    	if (SkillIsActive(servantTemplateId, ref friendshipProperty)){
	    	FriendshipStruct friendshipStruct = ViSealedDB<FriendshipStruct>.Data(friendshipProperty.IntimateID);

			// TalentLevel indexes the talent node list directly, so it must lie within that list's
			// range for the matched friendship.
			int skillId = friendshipStruct.FriendTalentSkillNodeList[friendshipProperty.TalentLevel].FriendSkill.Value;
	        // The level shown is IntimateLevel, not the TalentLevel used to pick the skill.
	        showSkill(skillId, (int)friendshipProperty.IntimateLevel, true);
	        transform.gameObject.SetActive(true);
    	}
    	else{
    		transform.gameObject.SetActive(false);
    	}
    }

    /// <summary>
    /// Scans the local player's friendship entries in order and stops at the first one whose first
    /// or second hero node has this template id. That entry goes into the ref argument and the
    /// method returns true. Only those two hero nodes are compared, and ids of 0 or less return
    /// false without scanning.
    /// </summary>
    public bool SkillIsActive(int nTampleId, ref FriendshipProperty friendshipProperty)
    {
        bool isSuccess = false;
        if (nTampleId > 0)
        {
			foreach (var item in Player.LocalPlayer.Property.FriendshipPropertyList.Array)
			{
				FriendshipProperty p_friendshipProperty = (FriendshipProperty)item.Value.Property;
				FriendshipStruct ship = ViSealedDB<FriendshipStruct>.Data(p_friendshipProperty.IntimateID);

                if (nTampleId == ship.FriendHeroNodeList[0].FriendHero.Data.ID
                    || nTampleId == ship.FriendHeroNodeList[1].FriendHero.Data.ID
                )
                {
					friendshipProperty = p_friendshipProperty;
                    isSuccess = true;
                    break;
                }
			}
        }

        return isSuccess;
    }


    private void showSkill(int skillId, int skillLevel, bool isOpen = true)
    {
        SpellStruct3 skillStruct = ViSealedDB<SpellStruct3>.Data(skillId);

        // Removes earlier heads so repeated SetData calls leave a single icon in the container.
        while (HeadContainer.transform.childCount > 0)
        {
            NGUITools.Destroy(HeadContainer.transform.GetChild(0));
        }

        GameObject gameObject = UISkillHeadComponent.createHead(0, skillStruct.IconName, 0, isOpen);
        gameObject.transform.parent = HeadContainer.transform;
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.localPosition = Vector3.zero;

        NameLabel.text = ViSealedDB<UITextStruct>.GetData(102390).Name;
        // A level of 0 or less hides the level label rather than showing "Lv.0".
        if (skillLevel > 0)
        {
            LevelLabel.gameObject.SetActive(true);
            LevelLabel.text = string.Format("Lv.{0}", skillLevel);
        }
        else
        {
            LevelLabel.gameObject.SetActive(false);
        }

        // The tip component is added and initialised once on the container, then reused with the
        // new skill id and level on every later call.
        UISkillTipPanelComponent uISkillTipPanelComponent = HeadContainer.transform.GetComponent<UISkillTipPanelComponent>();
        if (uISkillTipPanelComponent == null)
        {
            uISkillTipPanelComponent = HeadContainer.AddComponent<UISkillTipPanelComponent>();
            uISkillTipPanelComponent.init();
        }
        uISkillTipPanelComponent.SetData(skillStruct.ID, skillLevel);
    }
}
