/*
 * Drives one equipment slot cell for a servant: init caches its child widgets and click handler,
 * SetData binds the cell to the servant's equipment list entry for its 1-based equipSlot, and
 * initView draws it through the equip main window. While bound, a callback on the slot's EquipID
 * fires on every equip, swap or removal. It plays a sound, refreshes the open equip main window,
 * then queues delayed tips for property changes, fate links and suit bonuses. Clicking routes to
 * the equip main window for an occupied slot, or to the recommend window for an empty one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIServantEquipItemComponent : MonoBehaviour
{
    /// <summary>
    /// 1-based slot index; SetData reads HeroEquipList[equipSlot - 1], so 0 would index out of
    /// range.
    /// </summary>
    public int equipSlot;
    private ReceiveDataServantInPlayerProperty servantInPlayerProperty;
    public ReceiveDataServantEquip receiveDataServantEquip;
    public ReceiveDataEquipProperty receiveDataEquipProperty;
    /// <summary>
    /// Single callback object shared by attach and detach; the EquipID node's callback list holds
    /// it while the cell is bound.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _EquipIDUpdateCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    UISprite UpIcon;
    GameObject HeadContainer;
    UICommonItemHeadComponent headComponent;
    UILabel TipLabel;
    GameObject Effect_zhuangbeiqianghua;
    UITexture BgItemIcon;
    GameObject RankBg;
    public void init()
    {
        UpIcon = transform.Find("UpIcon").GetComponent<UISprite>();
        BgItemIcon = transform.Find("BgItemIcon").GetComponent<UITexture>();
        RankBg = transform.Find("RankBg").gameObject;
        Effect_zhuangbeiqianghua = transform.Find("Effect_zhuangbeiqianghua").gameObject;
        Effect_zhuangbeiqianghua.SetActive(false);
        TipLabel = transform.Find("TipLabel").GetComponent<UILabel>();
        HeadContainer = transform.Find("HeadContainer").gameObject;
        AddEventListener();
    }
    /// <summary>
    /// With isUpdate true only the cached data and the view are refreshed and the EquipID listener
    /// is left as it is; with false the listener is re-attached to the new slot entry.
    /// </summary>
    public void SetData(ReceiveDataServantInPlayerProperty property, bool isUpdate)
    {
        servantInPlayerProperty = property;
        receiveDataServantEquip = servantInPlayerProperty.HeroEquipList[equipSlot - 1];
        // An EquipID of 0 marks an empty slot, so the property is cleared; StrengthLevel and
        // initView rely on this null.
        if (receiveDataServantEquip.EquipID.Value > 0)
        {
            receiveDataEquipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)receiveDataServantEquip.EquipID.Value);
        }
        else
        {
            receiveDataEquipProperty = null;
        }
        if (!isUpdate)
        {
            addPropertyListener();
        }
        initView();
    }
    public void AddEventListener()
    {
        UIEventListener.Get(gameObject).onClick = _OnItemClick;
    }
    public void RemoveEventListener()
    {
        removePropertyListener();
    }
    /// <summary>
    /// End is called on the shared callback first, so calling this again does not attach it a
    /// second time.
    /// </summary>
    void addPropertyListener()
    {
        removePropertyListener();
        receiveDataServantEquip.EquipID.CallbackList.Attach(_EquipIDUpdateCallback, _OnEquipIDUpdateCallback);
    }
    void removePropertyListener()
    {
        _EquipIDUpdateCallback.End();
    }
    /// <summary>
    /// oldValue arrives boxed and is converted to int, while the new value is read from the UInt64
    /// node and cast to uint. The three branches tell apart a swap (both non-zero), a fresh equip
    /// (0 to non-zero) and a removal (non-zero to 0). In the fresh-equip branch the sound plays
    /// even when the equip main window is closed.
    /// </summary>
    public void _OnEquipIDUpdateCallback(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        int oldUint32 = Convert.ToInt32(oldValue);
        uint newUint32 = (uint)(node as ViReceiveDataUInt64).Value;
        if (oldUint32 > 0 && newUint32 > 0)
        {
            if (AllWndInstance.Instance.UIServantEquipMainInstance.IsOpen())
            {
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[17], 150, 1f);
                AllWndInstance.Instance.UIServantEquipMainInstance.Comp.UpdateEquip();
            }
        }
        else if(oldUint32 == 0 && newUint32 > 0)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[17], 150, 1f);
            if (AllWndInstance.Instance.UIServantEquipMainInstance.IsOpen())
            {
                AllWndInstance.Instance.UIServantEquipMainInstance.Comp.UpdateSuitEquip(AllWndInstance.Instance.UIServantWndInstance.EquipSlot);
            }
        }
        else if (oldUint32 > 0 && newUint32 == 0)
        {
            if (AllWndInstance.Instance.UIServantEquipMainInstance.IsOpen())
            {
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[12], 150, 1f);
                AllWndInstance.Instance.UIServantEquipMainInstance.Comp.SwitchToNextEquipSlot();
            }
        }

        // The old list comes from the snapshot kept by the servant window, so each slot's EquipID
        // can be compared against its value before this update.
        ServantEquipList oldEquiplist = AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty.HeroEquipList;
        ServantEquipList newEquiplist = (ServantEquipList)servantInPlayerProperty.HeroEquipList;
        string fateDesc = string.Empty;
        // Only the first slot whose non-zero EquipID differs from the snapshot is examined,
        // because of the break after it. Its equipment template is matched against the servant's
        // fate nodes, and the first matching node's text is used.
        for (int slot = 0; slot < ReceiveDataServantEquipList.Count; slot++)
        {
            if (newEquiplist[slot].EquipID > 0 && newEquiplist[slot].EquipID != oldEquiplist[slot].EquipID)
            {
                ReceiveDataEquipProperty equipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)newEquiplist[slot].EquipID);
                HeroStruct servantStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID.Value);
                int FateID = servantStruct.FateID.Value;
                FateStruct fateStruct = ViSealedDB<FateStruct>.Data(FateID);
                for (int j = 0; j < fateStruct.EquipFateNodeList.Length; j++)
                {
                    FateStruct.EquipFateNode eFateNode = fateStruct.EquipFateNodeList[j];
                    int equipID = eFateNode.uiEquipID;
                    if (equipID > 0 && equipID == equipProperty.TemplateID.Value)
                    {
                        if (fateDesc != string.Empty)
                        {
                            fateDesc += "\n";
                        }
                        fateDesc += string.Format(ViSealedDB<UITextStruct>.Data(1550).Name, servantStruct.Name, eFateNode.FateName);
                        break;
                    }
                }
                break;
            }
        }
        // Actions run in list order: the property-change notice is inserted at the front with the
        // shorter delay, then come the fate and suit tips, and the fight-power check is added
        // last.
        List<DelayedAction> delayedActionList = new List<DelayedAction>();
        
        
        // Fate and suit tips apply only when something was equipped; a removal can still produce
        // the property-change notice below.
        if (newUint32 > 0)
        {
            ReceiveDataEquipProperty receiveDataEquipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById(newUint32);
            int newEquipTemplateID = (int)receiveDataEquipProperty.TemplateID.Value;
            EquipStruct eStruct = ViSealedDB<EquipStruct>.Data(newEquipTemplateID);
            if (fateDesc.Length > 0)
            {
                delayedActionList.Add(new DelayedAction(2f, ()=>{
                    AllWndInstance.Instance.FateTipWnd.ShowEquip(fateDesc, newEquipTemplateID);}));
            }
            EquipSuitStruct eSuitStruct = ViSealedDB<EquipSuitStruct>.Data(eStruct.EquipSuitID);
            // Equipment without a suit yields a null lookup, so no suit tip is queued.
            if (eSuitStruct != null)
            {
                string suiteDesc = GetEquipSuiteDesc(eSuitStruct);
                if (suiteDesc.Length > 0)
                {
                    delayedActionList.Add(new DelayedAction(2f, ()=>{
                        AllWndInstance.Instance.FateTipWnd.ShowSuite(suiteDesc, (int)receiveDataEquipProperty.TemplateID);}));
                }
            }
        }
        // Compares the snapshot with the live servant property; an empty string means no visible
        // stat changed and neither the notice nor the fight-power check is queued.
        string desc = AllWndInstance.Instance.UIServantWndInstance.ServantPropertyChangeDesc(AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty, servantInPlayerProperty);
        if (desc.Length > 0)
        {
            delayedActionList.Insert(0, new DelayedAction(1f, ()=>{
                AllWndInstance.Instance.TipNoticeWndWndInstance.ShowMessage(desc, 26, 0, 0, UITipNoticeWnd.TipMsgTypeEnum.MSG_NONE);}));
            delayedActionList.Add(new DelayedAction(2f, ()=>{
                AllWndInstance.Instance.FightPowerUpWnd.CheckShowing();}));
        }
        if (delayedActionList.Count > 0)
        {
            AllWndInstance.Instance.UIServantWndInstance.ResetDisplayAction(delayedActionList);
        }
    }
    /// <summary>
    /// Builds one line per suit bonus tier that is active. Only equipped pieces of this suit count,
    /// at most one per position type. equipList[k] counts pieces whose rank is at least k + 2.
    /// Example: suit pieces of rank 3 and rank 4 give [2,2,1,0,0]. Tier 0 is active because 2 &gt;
    /// 0, and its rank is the highest index whose count exceeds 0, which is 3. Tier 1 gives rank 2.
    /// Tier 2 is skipped because 2 is not greater than 2.
    /// </summary>
    private string GetEquipSuiteDesc(EquipSuitStruct equipSuitStruct)
    {
        string desc = string.Empty;
        List<int> equipList = new List<int> { 0, 0, 0, 0, 0 };
        Dictionary<int, EquipStruct> eStructSlotMap = new Dictionary<int, EquipStruct>();
        for (int slot = 0; slot < ReceiveDataServantEquipList.Count; slot++)
        {
            ReceiveDataServantEquip rServantEquip = servantInPlayerProperty.HeroEquipList[slot];
            if (rServantEquip.EquipID.Value > 0)
            {
                ReceiveDataEquipProperty rEquipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)rServantEquip.EquipID.Value);
                EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(rEquipProperty.TemplateID.Value);
                if (equipStruct.EquipSuitID == equipSuitStruct.EquipSuitID && !eStructSlotMap.ContainsKey(equipStruct.EquipPositionType.Value))
                {
                    eStructSlotMap[equipStruct.EquipPositionType.Value] = equipStruct;
                    // Counting starts at rank 1 but runs only while rank is below EquipRankValue,
                    // so a rank-1 piece adds nothing and can never enable a tier.
                    for (int rank = 1; rank < equipStruct.EquipRankValue; rank++)
                    {
                        equipList[rank - 1]++;
                    }
                }
            }
        }
        for (int suitIndex = 0; suitIndex < equipSuitStruct.EquipSuitList.Length; suitIndex++)
        {
            int equipPropertyId = (int)equipSuitStruct.EquipSuitList[suitIndex].PropertyID;
            // Tiers with PropertyID 0 carry no bonus and are skipped without ending the loop.
            if (equipPropertyId > 0)
            {
                bool enoughEquip = equipList[0] > suitIndex;
                if (enoughEquip)
                {
                    int enableRank = 0;
                    for (int idx = 0; idx < equipList.Count; idx++)
                    {
                        if (equipList[idx] > suitIndex)
                        {
                            enableRank = idx + 1;
                        }
                    }
                    // The formatted rank text is picked by offsetting a UI text ID with
                    // enableRank, and the bonus value comes from EquipRankList[enableRank - 1].
                    // Each line ends with a marker string that is turned into newlines below.
                    desc += string.Format(ViSealedDB<UITextStruct>.Data(1200).Name, suitIndex + 1, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(equipSuitStruct.EquipSuitList[suitIndex].PropertyID.Value), AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(equipSuitStruct.EquipSuitList[suitIndex].PropertyID.Value, equipSuitStruct.EquipSuitList[suitIndex].EquipRankList[enableRank - 1]), ViSealedDB<UITextStruct>.Data(594 + enableRank).Name) + "∑⁄«¯";
                }
            }
        }
        if (desc.Length > 3)
        {
            desc = desc.Substring(0, desc.Length - 3);
        }
        desc = desc.Replace("∑⁄«¯", "\n");
        return desc;
    }
    /// <summary>
    /// isUpdate is passed through to InitEquipView; PlayAutoStrengeEquipEffect calls this with
    /// true.
    /// </summary>
    public void initView(bool isUpdate = false)
    {
        AllWndInstance.Instance.UIServantEquipMainInstance.InitEquipView(servantInPlayerProperty, equipSlot, receiveDataServantEquip, receiveDataEquipProperty, HeadContainer.transform, out headComponent, UpIcon, TipLabel, isUpdate);
        // An empty slot shows a background icon taken from the servant's default equipment for
        // this slot, plus the rank background; an occupied slot hides both.
        if (receiveDataServantEquip.EquipID.Value == 0)
        {
            RankBg.SetActive(true);
            BgItemIcon.gameObject.SetActive(true);
            EquipStruct equipStruct = AllWndInstance.Instance.UIServantEquipMainInstance.DefaultEquipStruct(servantInPlayerProperty, equipSlot, 2);
            string iconName = SysInfosVars.GetPNGFileName(equipStruct.Icon);
            BgItemIcon.textureName = iconName;
        }
        else
        {
            BgItemIcon.gameObject.SetActive(false);
            RankBg.SetActive(false);
        }
    }
    /// <summary>
    /// Clicks are ignored until the equipment feature passes the level check, which is also given
    /// true as its second argument.
    /// </summary>
    void _OnItemClick(GameObject go)
    {
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP, true))
        {
            return;
        }
        if (receiveDataServantEquip.EquipID.Value > 0)
        {
            // The arrow sprite currently shown on UpIcon decides which tab the equip main window
            // opens on; any other sprite leaves defaultShowState unchanged.
            if (UpIcon.gameObject.activeInHierarchy)
            {
                if (UpIcon.spriteName == "HuangSeJianTou")
                {
                    AllWndInstance.Instance.UIServantEquipMainInstance.defaultShowState = UIServantEquipMainWndComponent.EQUIP_SHOW_STATE.EQUIP_STRENG;
                }
                else if (UpIcon.spriteName == "ZiSeJianTou")
                {
                    AllWndInstance.Instance.UIServantEquipMainInstance.defaultShowState = UIServantEquipMainWndComponent.EQUIP_SHOW_STATE.EQUIP_RANKUP;
                }
                else if (UpIcon.spriteName == "HongSeJianTou")
                {
                    AllWndInstance.Instance.UIServantEquipMainInstance.defaultShowState = UIServantEquipMainWndComponent.EQUIP_SHOW_STATE.EQUIP_STARUP;
                }
            }

            // When the tip label shows that exact UI text, the main window is flagged to pop its
            // exchange window on its own.
            if (TipLabel.gameObject.activeInHierarchy && TipLabel.text == ViSealedDB<UITextStruct>.Data(1436).Name)
            {
                AllWndInstance.Instance.UIServantEquipMainInstance.needAutoPopExChangeWnd = true;
            }
            AllWndInstance.Instance.UIServantEquipMainInstance.SetData(servantInPlayerProperty, equipSlot);
			AllWndInstance.Instance.UIServantWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_MAIN);
        }
        else
        {
            AllWndInstance.Instance.UIServantWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_RECOMMEND);
            AllWndInstance.Instance.UIServantEquipRecommendInstance.SetData(servantInPlayerProperty, equipSlot);
        }
    }
    
    /// <summary>
    /// Returns 0 for an empty slot; the panel sums this over all cells to detect when a
    /// strengthen-all request has landed.
    /// </summary>
    public int StrengthLevel()
    {
        if (receiveDataEquipProperty != null)
        {
            return receiveDataEquipProperty.StrengthLevel.Value;
        }
        return 0;
    }
    public void PlayAutoStrengeEquipEffect()
    {
        // Deactivating first makes the effect object go through activation again even when it is
        // already active, so the effect restarts.
        Effect_zhuangbeiqianghua.SetActive(false);
        Effect_zhuangbeiqianghua.SetActive(true);
        initView(true);
    }
    /// <summary>
    /// The null check covers a disable that happens before init has cached the effect object.
    /// </summary>
    private void OnDisable()
    {
        if (Effect_zhuangbeiqianghua != null)
        {
            Effect_zhuangbeiqianghua.SetActive(false);
        }
    }
}
