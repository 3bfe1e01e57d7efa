/*
 * Draws one equipment slot of a servant and handles clicks on it. init caches the children and
 * sets the click handler. SetData picks the slot's equipment record, resolves the equipment's
 * property when EquipID is above 0, attaches an EquipID change callback, and draws the slot.
 * Drawing is delegated to the main equipment window's InitEquipView, which also hands back
 * headComponent; an empty slot additionally shows a default template icon. A click on a filled
 * slot reports the selection to the main window, while a click on an empty slot opens the
 * recommend window for that slot.
 */
using UnityEngine;
using ProtoBuf;

public class UIServantEquipMainItemComponent : MonoBehaviour {

    /// <summary>
    /// SetData reads HeroEquipList[equipSlot-1], so slot 1 maps to index 0.
    /// </summary>
    public int equipSlot;

    ReceiveDataServantInPlayerProperty servantInPlayerProperty;
    ReceiveDataServantEquip receiveDataServantEquip;
    public ReceiveDataEquipProperty receiveDataEquipProperty;
    UISprite    UpIcon;

    GameObject HeadContainer;
    UICommonItemHeadComponent headComponent;

    UILabel     TipLabel;
    UITexture   BgItemIcon;
    GameObject  RankBg;
    /// <summary>
    /// There is a single callback handle. addPropertyListener ends it before attaching, so a
    /// repeated SetData rebinds this same handle instead of creating another.
    /// </summary>
    ViAsynCallback<ViReceiveDataNode, object> _EquipIDUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    public void init()
    {
        UpIcon = transform.Find("UpIcon").GetComponent<UISprite>();
        BgItemIcon = transform.Find("BgItemIcon").GetComponent<UITexture>();
        RankBg = transform.Find("RankBg").gameObject;

        TipLabel = transform.Find("TipLabel").GetComponent<UILabel>();
        HeadContainer = transform.Find("HeadContainer").gameObject;

        AddEventListener();
    }

    public void SetData(ReceiveDataServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
        ReceiveDataServantEquipList list = servantInPlayerProperty.HeroEquipList;
        receiveDataServantEquip = servantInPlayerProperty.HeroEquipList[equipSlot-1];
        // An EquipID of 0 marks an empty slot; the property is then null, and initView draws the
        // default icon.
        if(receiveDataServantEquip.EquipID.Value > 0)
        {
            receiveDataEquipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)receiveDataServantEquip.EquipID.Value);
        }
        else
        {
            receiveDataEquipProperty = null;
        }
        addPropertyListener();
        initView();
    }

    public void AddEventListener()
    {       
        // Assigning onClick replaces any earlier handler, so calling init again still leaves one
        // click handler.
        UIEventListener.Get(gameObject).onClick = new UIEventListener.VoidDelegate(_OnItemClick);
    }

    public void RemoveEventListener()
    {
        // Only the EquipID callback is ended here; the click handler stays in place.
        removePropertyListener ();
    }

    // 对应装备绑定
    private void addPropertyListener()
    {
        removePropertyListener ();
        receiveDataServantEquip.EquipID.CallbackList.Attach (_EquipIDUpdateCallBack, _OnEquipIDUpdateCallBack);
    }

    private void removePropertyListener()
    {
        _EquipIDUpdateCallBack.End();
    }
    
    private void _OnEquipIDUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // This repeats the resolution done in SetData, then redraws with isUpdate false.
        if(receiveDataServantEquip.EquipID.Value > 0)
        {
            receiveDataEquipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)receiveDataServantEquip.EquipID.Value);
        }
        else
        {
            receiveDataEquipProperty = null;
        }
        initView();
    }

    public void OnEquipStarUpdateCallBack(ReceiveDataEquipProperty value)
    {
        // Each of the three update methods acts only when this slot holds the changed equipment
        // and a head component exists, and it reads the new level from the stored property.
        if(null != receiveDataEquipProperty && receiveDataEquipProperty.EquipID == value.EquipID.Value
           && null != headComponent)
        {
            headComponent.UpdateStarLevelView(GameItemType.GAME_ITEM_TYPE_EQUIP, receiveDataEquipProperty.StarLevel.Value);
        }
    }
    
    public void OnEquipStrengthUpdateCallBack(ReceiveDataEquipProperty value)
    {
        if(null != receiveDataEquipProperty && receiveDataEquipProperty.EquipID == value.EquipID.Value
           && null != headComponent)
        {
            headComponent.UpdateStrengthLevelView(GameItemType.GAME_ITEM_TYPE_EQUIP, receiveDataEquipProperty.StrengthLevel.Value);
        }
    }
    
    public void OnEquipUpgradeLevelUpdateCallBack(ReceiveDataEquipProperty value)
    {
        if(null != receiveDataEquipProperty && receiveDataEquipProperty.EquipID == value.EquipID.Value
           && null != headComponent)
        {
            headComponent.UpdateUpgradeLevelView(GameItemType.GAME_ITEM_TYPE_EQUIP, receiveDataEquipProperty.UpgradeLevel.Value);
        }
    }

    public void initView(bool isUpdate = false)
    {
        // The two calls differ only in the final isUpdate argument.
        if(isUpdate)
            AllWndInstance.Instance.UIServantEquipMainInstance.InitEquipView(servantInPlayerProperty, equipSlot, receiveDataServantEquip, receiveDataEquipProperty, HeadContainer.transform, out headComponent, UpIcon, TipLabel,true);
        else
            AllWndInstance.Instance.UIServantEquipMainInstance.InitEquipView(servantInPlayerProperty, equipSlot, receiveDataServantEquip, receiveDataEquipProperty, HeadContainer.transform, out headComponent, UpIcon, TipLabel, false);
        // For an empty slot, the rank background is shown along with a default icon chosen for
        // this servant and slot.
        if(receiveDataServantEquip.EquipID.Value == 0)
        {
            RankBg.SetActive(true);
            BgItemIcon.gameObject.SetActive(true);
            EquipStruct item = AllWndInstance.Instance.UIServantEquipMainInstance.DefaultEquipStruct((ServantInPlayerProperty)servantInPlayerProperty, equipSlot, 2);
            string pngFileName = SysInfosVars.GetPNGFileName(item.Icon);
            BgItemIcon.textureName = pngFileName;
        }
        else
        {
            BgItemIcon.gameObject.SetActive(false);
            RankBg.SetActive(false);
        }
    }

    void _OnItemClick(GameObject go)
    {      
        // The recommend window is opened with PopChild before its SetData receives the servant and
        // slot.
        if(receiveDataServantEquip.EquipID.Value > 0)
        {
            AllWndInstance.Instance.UIServantEquipMainInstance.Comp.OnEquipSelected(this);
        }
        else
        {
            AllWndInstance.Instance.UIServantEquipMainInstance.PopChild(WndModuleDefine.WNDMODULE.WND_SERVANT_EQUIP_RECOMMEND);
            AllWndInstance.Instance.UIServantEquipRecommendInstance.SetData(servantInPlayerProperty, equipSlot);

        }
       
    }

}
