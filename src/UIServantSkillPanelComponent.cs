/*
 * Shows a servant's skills as a grid of item components and lets the player spend ZhenQi to raise
 * several skills with one request. SetData only stores the servant property and template ID.
 * SetShow(true) runs init once and then initView, which rebuilds the grid, so SetData has to come
 * first. The planner behind the auto level-up button reads the slot, level and open flag of the
 * item components collected in SkillItemComponents. The update callbacks forward each change to
 * every item in that list. RemoveEventListener empties the list and detaches the asset widgets
 * this panel added itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIServantSkillPanelComponent : MonoBehaviour {

    ServantInPlayerProperty servantInPlayerProperty;
    int TemplateID;
    UIGrid Grid;
    GameObject ItemPrefab;

    GameObject ZhenQiWidget;
    GameObject AutoLevelUpBtn;

    /// <summary>
    /// Holds only the AssetComponents this panel added itself, so RemoveEventListener detaches
    /// those and leaves a component that was already on the widget alone.
    /// </summary>
    List<AssetComponent> assetComps = new List<AssetComponent>();

    bool isInit = false;
    /// <summary>
    /// Filled by initView in grid order, active skills first and then passive ones. The planner and
    /// all callbacks work from this list, so it stays empty until the panel has been shown.
    /// </summary>
    List<UIServantSkillItemComponent> SkillItemComponents = new List<UIServantSkillItemComponent>();

    public void init()
    {
        isInit = true;
        ItemPrefab = transform.Find("Panel/ItemPrefab").gameObject;
        Grid = transform.Find("Panel/Grid").GetComponent<UIGrid>();

        ZhenQiWidget = transform.Find("ZhenQiWidget").gameObject;
        AssetComponent a_comp = ZhenQiWidget.GetComponent<AssetComponent>();
        // A component that is already on the widget is reused but not tracked in assetComps; in
        // both cases SetData is called on it below.
        if (a_comp == null)
        {
            a_comp = ZhenQiWidget.AddComponent<AssetComponent>();
            a_comp.init(null);
            assetComps.Add(a_comp);
        }
        a_comp.SetData(9, AllWndInstance.Instance.UIServantWndInstance);

        AutoLevelUpBtn = transform.Find("AutoLevelUpBtn").gameObject;

        AddEventListener();
    }

    public void AddEventListener()
    {
        UIEventListener.Get(AutoLevelUpBtn).onClick = _AutoLevelUpBtnOnClick;
    }

    public void RemoveEventListener()
    {
        // Once the list is empty, later callbacks no longer reach the item components; the grid
        // children stay until initView destroys them.
        SkillItemComponents.Clear();

        foreach (AssetComponent a_comp in assetComps)
        {
            a_comp.RemoveEventListener();
        }
        assetComps.Clear();
    }

    /// <summary>
    /// Only stores the values; nothing is redrawn until SetShow(true) calls initView.
    /// </summary>
    public void SetData(ServantInPlayerProperty property, int TemplateID)
    {
        this.TemplateID = TemplateID;
        servantInPlayerProperty = property;
    }

    public void OnZhenQiUpdateCallBack()
    {
        for (int i = 0; i < SkillItemComponents.Count; i++)
        {
            SkillItemComponents[i].UpdateCoinLabel();
        }
    }

    void _AutoLevelUpBtnOnClick(GameObject go)
    {
        // 升级门槛
        SortedList<int, SkillLevelUpProperty> up_list = new SortedList<int, SkillLevelUpProperty>();
        // Keys are level × 100 plus a collision offset, so the SortedList orders open skills by
        // target level, lowest first, and keeps equal levels apart: two skills at level 3 and one
        // at level 5 get keys 300, 301 and 500.
        foreach (UIServantSkillItemComponent c in SkillItemComponents)
        {
            // Skills that are not open are left out, so they are never planned or sent.
            if (c.isOpen)
            {
                int key = c.skillLevel * 100;
                while(up_list.ContainsKey(key))
                {
                    key++;
                }
                // DestLevel starts at the skill's current level and the planner below raises it in
                // place; these same objects end up in the send list.
                SkillLevelUpProperty levelData = new SkillLevelUpProperty();
                levelData.SlotID = (byte)(c.slot);
                levelData.DestLevel = (uint)c.skillLevel;
                up_list.Add(key, levelData);
            }
        }

        // 升级目标算法尽量保持均衡
        int consume = 0;
        // Each pass walks the list from the lowest target level, raises by one level the first
        // skill that is below its cap and still affordable, and then starts again. This spreads
        // ZhenQi across skills: with levels 3 and 5 and enough ZhenQi for two steps, the level-3
        // skill goes to 4 and then to 5. A pass that reaches the last entry without raising
        // anything sets finish to false and ends the loop.
        while (true)
        {
            bool finish = true;
            for (int i = 0; i < up_list.Values.Count; i++)
            {
                SkillLevelUpProperty levelData = up_list.Values[i];
                int need = 0;
                // need is the amount stored for the skill's current target level in this slot's
                // column; it is added to consume only when the step is taken.
                need = ViSealedDB<LevelStruct>.Data(levelData.DestLevel).SkillCostNodeList[levelData.SlotID].NeedZhenqi;
                // A skill may not pass the hero level minus its slot offset; a skill at that cap
                // is skipped, and the loop ends only when the last skill can rise no further.
                if (servantInPlayerProperty.HeroLevel <= (int)(levelData.DestLevel + ConstValue.SpellLevelLimitList.Value[levelData.SlotID]))
                {
                    if (i == up_list.Values.Count - 1)
                        finish = false;
                    continue;
                }
                // consume is the total of every step planned so far, so it is checked against all
                // of the player's ZhenQi. A skill that cannot be afforded is passed over, and a
                // cheaper skill further along may still be raised in the same pass.
                if (consume + need > Player.LocalPlayer.Property.ZhenQi.Value)
                {
                    if (i == up_list.Values.Count - 1)
                        finish = false;
                }
                else
                {
                    if (!finish)
                    {
                        break;
                    }
                    // 当前最高的满足若干等级升级,所有等级都不满足升级，自动结束
                    consume += need;
                    // Raising the target changes the sort key, so the entry is removed and added
                    // again under the new level's key; the break then restarts the pass from the
                    // lowest entry.
                    levelData.DestLevel++;
                    int key = (int)(levelData.DestLevel) * 100;
                    up_list.RemoveAt(i);
                    while (up_list.ContainsKey(key))
                    {
                        key++;
                    }
                    up_list.Add(key, levelData);
                    break;
                }
            }
            if (!finish)
                break;
        }

        // 遍历找到当前没有满足的升级发包
        List<SkillLevelUpProperty> send_list = new List<SkillLevelUpProperty>();
        // Only entries whose target ended above the matching item's current level are sent, so
        // skills the planner could not raise are dropped.
        foreach (KeyValuePair<int, SkillLevelUpProperty> pair in up_list)
        {
            foreach (UIServantSkillItemComponent c in SkillItemComponents)
            {
                if (c.slot == pair.Value.SlotID)
                {
                    if (c.skillLevel < pair.Value.DestLevel)
                    {
                        send_list.Add(pair.Value);
                        break;
                    }
                }
            }
        }

        // If nothing could be raised, the player gets a notice instead of a request.
        if (send_list.Count > 0)
        {
            // The request names the servant by the template ID on the property and carries one
            // entry per skill, giving its slot and final level.
            PlayerCellInvoker.LevelUpServantSpellOneKey(Player.LocalPlayer, servantInPlayerProperty.TemplateID, send_list);
        }
        else
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(105640).Name);
        }
    }

    void initView()
    {
        // A template ID of 0 on the property is filled in from the stored TemplateID and the auto
        // level-up button is hidden; any other ID shows the button.
        if (servantInPlayerProperty.TemplateID == 0)
        {
            servantInPlayerProperty.TemplateID = (uint)TemplateID;
            AutoLevelUpBtn.SetActive(false);
        }
        else
        {
            AutoLevelUpBtn.SetActive(true);
        }

        SkillItemComponents.Clear();
        int childcount = Grid.transform.childCount;
        // Walking from the last child down keeps the remaining indices valid even if a destroyed
        // child leaves its parent at once.
        for (int i = childcount - 1; i > -1; i--)
        {
            GameObject obj = Grid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(obj);
        }

        HeroStruct m_kHeroData = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);

        // Active skills start at index 1, so entry 0 is never shown, and each item's slot is its
        // list index. Passive skills below get slots offset by 4, so passive entry 0 becomes slot
        // 4.
        for (int i = 1; i < m_kHeroData.ActiveSkillNodeList.Length; i++)
        {
            SpellStruct3 SkillData = (SpellStruct3)m_kHeroData.ActiveSkillNodeList[i].SpellNode;
            if (SkillData != null)
            {
                GameObject obj = NGUITools.AddChild(Grid.gameObject, ItemPrefab);
                obj.SetActive(true);
                UIServantSkillItemComponent comp = obj.GetComponent<UIServantSkillItemComponent>();
                // The prefab copy may already carry the item component; init runs only when the
                // component has to be added.
                if (comp == null)
                {
                    comp = obj.AddComponent<UIServantSkillItemComponent>();
                    comp.init();
                }
                comp.SetData(servantInPlayerProperty, SkillData, i);
                SkillItemComponents.Add(comp);
            }
            
        }
        for (int i = 0; i < m_kHeroData.PassiveSkillNodeList.Length; i++)
        {
            SpellStruct3 SkillData = (SpellStruct3)m_kHeroData.PassiveSkillNodeList[i].SpellNode;
            if (SkillData != null)
            {
                GameObject obj = NGUITools.AddChild(Grid.gameObject, ItemPrefab);
                obj.SetActive(true);
                UIServantSkillItemComponent comp = obj.GetComponent<UIServantSkillItemComponent>();
                if (comp == null)
                {
                    comp = obj.AddComponent<UIServantSkillItemComponent>();
                    comp.init();
                }
                comp.SetData(servantInPlayerProperty, SkillData,(i + 4));
                SkillItemComponents.Add(comp);
            }
        }
        // Lays out the newly added children in the grid right away.
        Grid.repositionNow = true;
        Grid.Reposition();
    }
    public void SetShow(bool bShow)
    {
        gameObject.SetActive(bShow);
        if(bShow)
        {
            if (!isInit)
            {
                init();
            }
            initView();
        }
    }


    public void OnStarUpdateCallBack(ReceiveDataServantInPlayerProperty value)
    {
        for (int i = 0; i < SkillItemComponents.Count; i++)
        {
            SkillItemComponents[i].OnStarUpdateCallBack(value);
        }
    }

    public void OnSkillLevelUpdateCallBack(ServantInPlayerProperty property)
    {
        for (int i = 0; i < SkillItemComponents.Count; i++)
        {
            SkillItemComponents[i].OnSkillLevelUpdateCallBack(property);
        }
    }
}
