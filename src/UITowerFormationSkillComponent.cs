/*
 * Lists the friendship skills a formation brings, up to three icons. init caches the grid, the
 * item prefab and the tip label, and must run before UpdateDataView. UpdateDataView clears the
 * grid and walks slots 0 to 5. For each servant it finds a FriendshipStruct naming it and an
 * active friendship on the player, then adds that talent level's skill icon unless the same skill
 * is already shown. The tip label appears when no icon was added.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UITowerFormationSkillComponent : MonoBehaviour {
    UILabel TipLabel;
    UIGrid Grid;
    GameObject SkillItemPrefab;
    /// <summary>
    /// Used as a set of skill IDs already shown, so each skill appears once.
    /// </summary>
    public Dictionary<int, int> skills = new Dictionary<int, int>();

    public void init() {
        Grid = transform.Find("Grid").GetComponent<UIGrid>();
        SkillItemPrefab = transform.Find("SkillItemPrefab").gameObject;
        TipLabel = transform.Find("TipLabel").GetComponent<UILabel>();
    }

    public void UpdateDataView(Dictionary<int, int> formationDic) {
        // Old icons and the shown-skill set are cleared before rebuilding.
        while(Grid.transform.childCount > 0) {
            NGUITools.Destroy(Grid.transform.GetChild(0));
        }
        skills.Clear();

        for(int i = 0; i < 6; i++) {
            int servantTemplateId = 0;
            if(formationDic.ContainsKey(i)) {
                servantTemplateId = formationDic[i];
            }
            if(servantTemplateId > 0) {
                addSkillItem(servantTemplateId);
            }
            // The scan stops once three distinct skills are shown; empty slots and servants
            // without an active friendship add nothing.
            if(skills.Count >= 3) {
                break;
            }
        }

        // Setting repositionNow and calling Reposition lays the new icons out in this same call.
        Grid.repositionNow = true;
        Grid.Reposition();

        // The tip is visible only when no icons were added.
        TipLabel.gameObject.SetActive(Grid.transform.childCount == 0);
    }

    /// <summary>
    /// A skill is added only when a FriendshipStruct names the servant and the player holds a
    /// matching friendship. The skill ID comes from the talent node at TalentLevel and is shown
    /// with IntimateLevel as its level.
    /// </summary>
    void addSkillItem(int servantTemplateId) {
        FriendshipStruct friendshipStruct = FriendshipStructByServantTemplate(servantTemplateId);

        if(friendshipStruct != null) {
            FriendshipProperty friendshipProperty;
            friendshipProperty = new FriendshipProperty();
            if(SkillIsActive(servantTemplateId, ref friendshipProperty)) {
                int skillId = friendshipStruct.FriendTalentSkillNodeList[friendshipProperty.TalentLevel].FriendSkill.Value;
                if(!skills.ContainsKey(skillId)) {
                    showSkill(skillId, (int)friendshipProperty.IntimateLevel, true);
                    skills[skillId] = skillId;
                }
            }
        }
    }

    /// <summary>
    /// Linear scan that returns the first row whose first or second hero matches the template, or
    /// null when none does.
    /// </summary>
    FriendshipStruct FriendshipStructByServantTemplate(int template) {
        for(int i = 0; i < ViSealedDB<FriendshipStruct>.Datas.Count; i++) {
            FriendshipStruct friendshipStruct = ViSealedDB<FriendshipStruct>.Datas[i];
            if(template == friendshipStruct.FriendHeroNodeList[0].FriendHero.Data.ID ||
                template == friendshipStruct.FriendHeroNodeList[1].FriendHero.Data.ID) {
                return friendshipStruct;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据npc信息，判断该npc是否有缘分并被激活
    /// </summary>
    /// <param name="nTampleId">npc的ID</param>
    /// <param name="friendshipProperty">返回的缘分信息</param>
    bool SkillIsActive(int nTampleId, ref FriendshipProperty friendshipProperty) {
        // Walks the player's friendship list and takes the first entry whose struct names the
        // servant in either hero node. friendshipProperty is overwritten only on a match, and IDs
        // of 0 or below return false.
        bool bActive = false;
        if(nTampleId > 0) {
            foreach(KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataFriendshipProperty>> pair in Player.LocalPlayer.Property.FriendshipPropertyList.Array) {
                FriendshipProperty friendshipPropertyData = (FriendshipProperty)pair.Value.Property;
                FriendshipStruct data = ViSealedDB<FriendshipStruct>.Data(friendshipPropertyData.IntimateID);
                if(nTampleId == data.FriendHeroNodeList[0].FriendHero.Data.ID || nTampleId == data.FriendHeroNodeList[1].FriendHero.Data.ID) {
                    friendshipProperty = friendshipPropertyData;
                    bActive = true;
                    break;
                }
            }
        }
        return bActive;
    }

    /// <summary>
    /// Clones the prefab under the grid, builds a skill head from the spell's icon inside its
    /// HeadContainer, and resets its transform. The tip component is added and initialised only
    /// once before SetData fills it.
    /// </summary>
    void showSkill(int skillId, int skillLevel, bool isOpen = true) {
        GameObject itemGameObject = NGUITools.AddChild(Grid.gameObject, SkillItemPrefab);

        itemGameObject.SetActive(true);

        SpellStruct3 ss = ViSealedDB<SpellStruct3>.Data(skillId);
        GameObject head = UISkillHeadComponent.createHead(0, ss.IconName, 0, isOpen, false);
        head.transform.parent = itemGameObject.transform.Find("HeadContainer");
        head.transform.localScale = Vector3.one;
        head.transform.localPosition = Vector3.zero;
        UISkillTipPanelComponent headComponent = itemGameObject.transform.GetComponent<UISkillTipPanelComponent>();
        if(headComponent == null) {
            headComponent = itemGameObject.AddComponent<UISkillTipPanelComponent>();
            headComponent.init();
        }
        headComponent.SetData(ss.ID, skillLevel, true, default(ServantInPlayerProperty));
    }
}
