/*
 * A list row that shows one of the player's equipment entries as a candidate for the parent FenJie
 * panel, and mirrors whether that panel has it selected. init must run first: it resolves the
 * child objects by path, stores the parent and wires the select button. SetData then looks up the
 * equipment template and rebuilds the row: the name in its rank color, a new item head, one
 * upgrade-attribute line and the selection marker. Clicks go to the parent, which owns the
 * collection keyed by EquipID that UpdateSelectView reads.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITieJiangPuFenJieItemComponent : MonoBehaviour
{
    /// <summary>
    /// Set by SetData. Its EquipID is the key for the parent's selection lookup, and its TemplateID
    /// picks the template.
    /// </summary>
    public ReceiveDataEquipProperty receiveDataEquipProperty;
    private EquipStruct equipStruct;
    private UITieJiangFenJiePanelComponent parentControler;

    private UILabel NameLabel;
    private UILabel DescLabel;
    private GameObject ItemHeadContainer;
    private UICommonItemHeadComponent itemHeadComponent;

    private GameObject SelectBtn;
    private GameObject ShowTip;

    public void init(UITieJiangFenJiePanelComponent parentControler)
    {
        // The child paths are fixed. Transform.Find returns null for a missing name, so the
        // .gameObject access would throw.
        SelectBtn = transform.Find("SelectBtn").gameObject;
        ShowTip = SelectBtn.transform.Find("ShowTip").gameObject;
        NameLabel = this.transform.Find("NameLabel").GetComponent<UILabel>();
        DescLabel = this.transform.Find("DescLabel").GetComponent<UILabel>();
        ItemHeadContainer = this.transform.Find("ItemHeadContainer").gameObject;

        // Stored before the listener is wired, because both the click handler and UpdateSelectView
        // dereference it.
        this.parentControler = parentControler;

        AddEventListener();
    }

    public void AddEventListener()
    {
        // Plain assignment replaces any earlier onClick handler, so calling init again does not
        // stack handlers.
        UIEventListener.Get(SelectBtn).onClick = new UIEventListener.VoidDelegate(_SelectBtnOnClick);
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
    { }



    public void SetData(ReceiveDataEquipProperty value)
    {
        receiveDataEquipProperty = value;
        equipStruct = ViSealedDB<EquipStruct>.Data((int)receiveDataEquipProperty.TemplateID.Value);
        initView();
    }

    private void initView()
    {
        // NGUI inline color markup: the rank is mapped to a color rank, and that color's format
        // string wraps the name, closed by "[-]".
        NameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(UICommonItemHeadComponent.ConvertRankToColorRank(equipStruct.EquipRankValue)).ColorFormatStr, equipStruct.Name);

        int iStarLevel = receiveDataEquipProperty.StarLevel.Value;
        int iUpgradeLevel = receiveDataEquipProperty.StrengthLevel.Value;
        // A reused row would otherwise gain a second head on each SetData, so the old head is
        // destroyed before a new one is created.
        if (itemHeadComponent != null)
        {
            NGUITools.Destroy(itemHeadComponent.gameObject);
            itemHeadComponent = null;
        }

        GameObject itemHeadGameObject = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
        itemHeadGameObject.SetActive(true);
        itemHeadGameObject.transform.localScale = Vector3.one;
        itemHeadGameObject.transform.localPosition = Vector3.zero;
        itemHeadComponent = itemHeadGameObject.GetComponent<UICommonItemHeadComponent>();
        itemHeadComponent.SetEnableTips(true);
        itemHeadComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, true, -1, 0, receiveDataEquipProperty.StarLevel.Value, receiveDataEquipProperty.StrengthLevel.Value, false, false, 0);
        UIItemTipPanelComponent itemTipComponent = itemHeadGameObject.GetComponent<UIItemTipPanelComponent>();
        if (itemTipComponent != null)
        {
            // The tip also receives this instance's EquipID, not only the template ID.
            itemTipComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, 0, (int)receiveDataEquipProperty.EquipID.Value);
        }

        // The attribute totals are keyed by property ID and computed from this equipment's current
        // properties.
        Dictionary<int, float> dicEquipAttr = AllWndInstance.Instance.UIServantEquipMainInstance.EquipAttrDic((EquipProperty)receiveDataEquipProperty);

        // Only the first upgrade attribute is used. The template's list must hold at least one
        // entry or the index throws.
        EquipStruct.BasicAttribute upAttr = equipStruct.UpgradeAttributeList[0];
        // The description is shown only for a positive property ID present in the totals,
        // otherwise it is hidden. The value is truncated by the cast, so 12.7 is shown as 12.
        if (upAttr.PropertyID > 0 && dicEquipAttr.ContainsKey(upAttr.PropertyID))
        {
            float propertyValue = dicEquipAttr[upAttr.PropertyID];
            DescLabel.text = string.Format(ViSealedDB<UITextStruct>.Data(1204).Name, AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(upAttr.PropertyID), AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(upAttr.PropertyID, (int)propertyValue));
            DescLabel.gameObject.SetActive(true);
        }
        else
        {
            DescLabel.gameObject.SetActive(false);
        }

        // Runs last so the marker reflects the parent's selection for the newly set equipment.
        UpdateSelectView();
    }

    private void _SelectBtnOnClick(GameObject go)
    {
        parentControler.FenJieItemOnClickCallBack(this);
    }

    public void UpdateSelectView()
    {
        // The marker is visible exactly when the parent's collection contains this EquipID. The
        // parent must call this after it changes the selection.
        ShowTip.SetActive(parentControler.CurrentFenJieEquipList.ContainsKey(receiveDataEquipProperty.EquipID.Value));
    }
}
