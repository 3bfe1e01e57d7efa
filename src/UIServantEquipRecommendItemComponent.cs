/*
 * Displays one row of the equip recommendation list, which is either an owned piece of equipment
 * or a stack of compose material, and turns its button into the matching request. SetData keeps
 * the node as equipment data when it is a ReceiveDataEquipProperty and as item data otherwise,
 * then builds the view for that kind. The button handler branches on the same fields. For
 * equipment it puts the piece on, exchanges it into the stored slot, or opens a comparison window;
 * for an item it asks to compose the equipment that the item builds. init must run first, because
 * it finds the child widgets and hooks the clicks.
 */
using System.Collections.Generic;
using UnityEngine;


public class UIServantEquipRecommendItemComponent : MonoBehaviour
{
    /// <summary>
    /// 获得数据
    /// </summary>
    private ReceiveDataServantInPlayerProperty servantInPlayerProperty;
    /// <summary>
    /// After SetData, at most one of these two fields is set, and that field decides both the view
    /// and the click action.
    /// </summary>
    private ReceiveDataEquipProperty receiveDataEquipProperty;
    private ReceiveDataItemProperty receiveDataItemProperty;
    private ItemStruct itemStruct;
    /// <summary>
    /// Slot number counted from 1, since the click handler reads HeroEquipList[solt - 1].
    /// </summary>
    private int solt;


    //
    // 成员变量
    //
    //Button
    private GameObject OpBtn;

    //ItemName 
    private UILabel NameLabel;
    private UILabel DescLabel;

    //Item
    private GameObject ItemHeadContainer;
    private UICommonItemHeadComponent headComponent;

    private GameObject ServantContainer;
    private UILabel ServantNameLabel;

    private UILabel OpBtnLable;
    private GameObject RecommendTagContainer;
    /// <summary>
    /// Shows the recommend tag on equipment rows only when the piece is worn by no servant; item
    /// rows show it whenever this is true.
    /// </summary>
    private bool isRecommond;

    //
    // 方法
    //
    public void init()
    {
        OpBtn = transform.Find("OpBtn").gameObject;
        OpBtnLable = OpBtn.transform.Find("Label").GetComponent<UILabel>();

        this.NameLabel = this.transform.Find("NameLabel").GetComponent<UILabel>();
        this.DescLabel = this.transform.Find("DescLabel").GetComponent<UILabel>();

        this.ItemHeadContainer = this.transform.Find("ItemHeadContainer").gameObject;

        ServantContainer = this.transform.Find("ServantContainer").gameObject;
        ServantNameLabel = this.ServantContainer.transform.Find("ServantNameLabel").GetComponent<UILabel>();

        this.RecommendTagContainer = this.transform.Find("RecommendTagContainer").gameObject;

        this.AddEventListener();
    }

    public void AddEventListener()
    {
        // Assigning onClick replaces any earlier handler, so calling this again does not stack
        // click callbacks.
        UIEventListener.Get(OpBtn).onClick = _OpBtnOnClick;
        UIEventListener.Get(gameObject).onClick = _ItemOnClick;
    }

    public void RemoveEventListener()
    {
        removePropertyListener();
    }

    private void addPropertyListener()
    {
        removePropertyListener();
    }

    private void removePropertyListener()
    {

    }

    public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty, ViReceiveDataNode value, int solt, bool isRecommond)
    {
        this.isRecommond = isRecommond;
        // Both fields are cleared first so that a reused row keeps nothing from its previous data.
        this.receiveDataEquipProperty = null;
        this.receiveDataItemProperty = null;

        removePropertyListener();
        this.servantInPlayerProperty = servantInPlayerProperty;
        if (value is ReceiveDataEquipProperty)
        {
            this.receiveDataEquipProperty = value as ReceiveDataEquipProperty;
        }
        else
        {
            this.receiveDataItemProperty = value as ReceiveDataItemProperty;
        }
        this.solt = solt;

        this.addPropertyListener();

        if (this.receiveDataEquipProperty != null)
        {
            this.initEquipView();
        }
        else
        {
            this.initItemView();
        }
    }

    private void clearView()
    {
    }

    private void initEquipView()
    {
        // The template row supplies the name, rank and upgrade attribute, while the levels below
        // come from this owned instance.
        EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
        this.NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(equipStruct.EquipRankValue)).ColorFormatStr, equipStruct.Name);
        // Star, strength and upgrade levels are passed to the head so that it shows this
        // instance's enhancement.
        int equipStarLevel = receiveDataEquipProperty.StarLevel.Value;
        int equipStrengthLevel = receiveDataEquipProperty.StrengthLevel.Value;
        int equipUpgradeLevel = receiveDataEquipProperty.UpgradeLevel.Value;

        if (this.headComponent != null)
        {
            NGUITools.Destroy(this.headComponent.gameObject);
            this.headComponent = null;
        }

        GameObject goItemHead = UICommonItemHeadComponent.CreateItemGameObject(this.ItemHeadContainer.transform);
        goItemHead.SetActive(true);
        goItemHead.transform.localScale = Vector3.one;
        goItemHead.transform.localPosition = Vector3.zero;
        this.headComponent = goItemHead.GetComponent<UICommonItemHeadComponent>();
        this.headComponent.SetEnableTips(true);
        this.headComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, true, -1, 0, equipStarLevel, equipStrengthLevel, false, false, equipUpgradeLevel);

        // The main equip window supplies a map from property ID to value for this piece. Only the
        // first upgrade attribute is shown, and only when its ID is positive and present in the
        // map. The value is cast to int before formatting.
        Dictionary<int, float> curEquipAttrDic = AllWndInstance.Instance.UIServantEquipMainInstance.EquipAttrDic((EquipProperty)receiveDataEquipProperty);
        EquipStruct.BasicAttribute upgradeAttr = equipStruct.UpgradeAttributeList[0];
        if (upgradeAttr.PropertyID > 0 && curEquipAttrDic.ContainsKey(upgradeAttr.PropertyID))
        {
            float addValue = curEquipAttrDic[upgradeAttr.PropertyID];
            this.DescLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1204).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(upgradeAttr.PropertyID), AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(upgradeAttr.PropertyID, (int)addValue));
            this.DescLabel.gameObject.SetActive(true);
        }
        else
        {
            this.DescLabel.gameObject.SetActive(false);
        }

        // The tag is reset to hidden here, because only the branch for an unworn piece can turn it
        // back on.
        RecommendTagContainer.SetActive(false);
        // An EquipHero above zero means some servant wears the piece, and that servant's name is
        // shown instead of the tag.
        if (receiveDataEquipProperty.EquipHero.Value > 0)
        {
            HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(receiveDataEquipProperty.EquipHero.Value);
            ServantNameLabel.text = heroStruct.Name;
            ServantContainer.SetActive(true);
        }
        else
        {
            ServantContainer.SetActive(false);
            if (isRecommond)
            {
                RecommendTagContainer.SetActive(true);
            }
        }

        OpBtnLable.text = ViSealedDB<UITextStruct>.Data(105480).Name;
    }

    private void initItemView()
    {
        ServantContainer.SetActive(false);
        // itemStruct is kept in a field because the click handler composes from its m_ComposeID.
        itemStruct = ViSealedDB<ItemStruct>.Data(receiveDataItemProperty.TemplateID.Value);
        this.NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(itemStruct.m_ItemRank)).ColorFormatStr, itemStruct.Name);

        if (this.headComponent != null)
        {
            NGUITools.Destroy(this.headComponent.gameObject);
            this.headComponent = null;
        }

        GameObject goItemHead = UICommonItemHeadComponent.CreateItemGameObject(this.ItemHeadContainer.transform);
        goItemHead.SetActive(true);
        goItemHead.transform.localScale = Vector3.one;
        goItemHead.transform.localPosition = Vector3.zero;
        this.headComponent = goItemHead.GetComponent<UICommonItemHeadComponent>();
        // The head shows the stack count; unlike the equipment view, tips are not enabled here.
        this.headComponent.SetData(GameItemType.GAME_ITEM_TYPE_ITEM, itemStruct.ID, true, -1, receiveDataItemProperty.StackCount.Value, 0, 0, false, false, 0);

        // The needed count is read from the first requirement of the equipment this item composes
        // into, and text 105490 is filled with held and needed counts, for example 4 and 10.
        EquipStruct equipStruct = ViSealedDB<EquipStruct>.Data(itemStruct.m_ComposeID);
        int needCount = equipStruct.ComposeNeedList[0].NeedCount;
        this.DescLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(105490).Name, receiveDataItemProperty.StackCount.Value, needCount);
        this.DescLabel.gameObject.SetActive(true);
        RecommendTagContainer.SetActive(isRecommond);
        OpBtnLable.text = ViSealedDB<UITextStruct>.Data(105500).Name;
    }

    private void _OpBtnOnClick(GameObject go)
    {
        // Nothing is sent when the equipment function is not yet open for the player.
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_EQUIP, true))
        {
            return;
        }

        if (receiveDataEquipProperty != null)
        {
            // The piece is already worn by this very servant, so a notice is shown and no request
            // is made.
            if (receiveDataEquipProperty.EquipHero.Value == servantInPlayerProperty.TemplateID.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(105510).Name);
                return;
            }

			AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();

            // The servant window is given the servant and the slot before any request goes out.
            AllWndInstance.Instance.UIServantWndInstance.oldServantInPlayerProperty = (ServantInPlayerProperty)servantInPlayerProperty;
            AllWndInstance.Instance.UIServantWndInstance.EquipSlot = solt;
            // The slot is counted from 1; an EquipID of 0 means the slot is empty.
            uint oldEquipId = (uint)servantInPlayerProperty.HeroEquipList[solt - 1].EquipID.Value;
            if (oldEquipId > 0)
            {
                bool bCompareOld = false;
                ReceiveDataEquipProperty oldEquipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById(oldEquipId);
                // A comparison window opens only when the old piece has progress (strength above
                // 1, any upgrade, or more stars than the new piece) and the new piece has a
                // strictly higher rank. Example: an old rank 2 piece at strength 5 replaced by a
                // rank 3 piece opens the window, while a rank 3 replacement exchanges directly.
                if (oldEquipProperty.StrengthLevel.Value > 1 || oldEquipProperty.UpgradeLevel.Value > 0 || oldEquipProperty.StarLevel.Value > receiveDataEquipProperty.StarLevel.Value)
                {
                    EquipStruct oldEquipStruct = ViSealedDB<EquipStruct>.Data(oldEquipProperty.TemplateID.Value);
                    EquipStruct curEquipStruct = ViSealedDB<EquipStruct>.Data(receiveDataEquipProperty.TemplateID.Value);
                    if (oldEquipStruct.EquipRankValue < curEquipStruct.EquipRankValue)
                    {
                        bCompareOld = true;
                    }
                }

                if (bCompareOld)
                {
                    AllWndInstance.Instance.UIServantEquipRecommendInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_EQUIP_EXTEND_WND);
                    AllWndInstance.Instance.UIExtendEquipWndInstance.SetData((ServantInPlayerProperty)servantInPlayerProperty, (EquipProperty)oldEquipProperty, (EquipProperty)receiveDataEquipProperty);
                }
                else
                {
                    // An exchange request is sent with the servant template, the old equip ID and
                    // the new equip ID.
                    PlayerCellInvoker.PlayerRequestExchangeEquip(Player.LocalPlayer, servantInPlayerProperty.TemplateID.Value, servantInPlayerProperty.HeroEquipList[solt - 1].EquipID.Value, receiveDataEquipProperty.EquipID.Value);
                }
            }
            else
            {
                // An empty slot takes a plain take-on request with no comparison.
                PlayerCellInvoker.PlayerRequestTakeOnEquip(Player.LocalPlayer, servantInPlayerProperty.TemplateID.Value, receiveDataEquipProperty.EquipID.Value);
            }
        }
        else
        {
            // Item rows ask the server to compose the equipment that the material builds.
            PlayerCellInvoker.PlayerRequestComposeEquip(Player.LocalPlayer, (uint)this.itemStruct.m_ComposeID);
        }
    }

    private void _ItemOnClick(GameObject go)
    {

    }
}
