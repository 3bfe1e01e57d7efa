/*
 * Drives a panel of six position slots for the servant whose id the base class holds. Each slot is
 * cloned from a hidden prefab into a grid, and its delegates point back to the level, availability
 * and click checks here. A click does one of three things: it shows a lock notice, it fills the
 * left info panel and raises OpenInfoView, or it switches to the package window for that position.
 * The whole grid is rebuilt on SetData and whenever the local player's book list or servant
 * property list changes. AddReference must run before AddEventListener, because the listeners are
 * attached to the buttons it finds.
 */
using System.Collections.Generic;
using UnityEngine;
public class RoleMindPowerComponent : UIRoleBoardLeftBase {
    private UIGrid _mindPowerGrid;
    private GameObject _mindPowerItem;

    /// <summary>
    /// Set to true after the first click on a filled slot raises OpenInfoView, and cleared only
    /// through SetIsOpen. While it is true, later clicks just refresh the left panel without
    /// raising the event again.
    /// </summary>
    private bool _isOpen;

    public delegate void _OpenInfoView();

    /// <summary>
    /// Must be assigned before a filled slot is clicked, because _ItemOnClick invokes it without a
    /// null check.
    /// </summary>
    public _OpenInfoView OpenInfoView;

    /// <summary>
    /// The template id of the book shown in the left panel, set when a filled slot is clicked. It
    /// stays 0 until then, and the strengthen and replace buttons read it.
    /// </summary>
    private uint _mentalBooktemplateId;

    private UISprite _leftInfoIcon;
    private UISprite _leftInfoRank;
    private UILabel _leftInfoName;
    private UILabel _leftInfoPower;
    private UILabel _leftInfoLevel;

    private UIGrid _leftInfoStar;

    private EnitityAttributeList _attributeList;

    private GameObject _starUpBtn;
    private GameObject _strengthBtn;
    private GameObject _replaceBtn;
    private GameObject _magicBtn;

    /// <summary>
    /// Both handles are attached in AddEventListener and passed to End in RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _MentalBookPropertyCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ReceiveDataServantInPlayerProperty> _servantInPlayerPropertyListUpdateCallBack = new ViAsynCallback<ReceiveDataServantInPlayerProperty>();

    /// <summary>
    /// Holds the slot objects created by _AddItems so that _ClearItems can destroy them before the
    /// next rebuild.
    /// </summary>
    private List<GameObject> _mindPowerItems = new List<GameObject>();

    public override void AddEventListener() {
        base.AddEventListener();
        UIEventListener.Get(_replaceBtn).onClick = _ReplaceBtnOnClick;
        UIEventListener.Get(_magicBtn).onClick = _MagicBtnOnClick;
        UIEventListener.Get(_starUpBtn).onClick = _StarUpBtnOnClick;
        UIEventListener.Get(_strengthBtn).onClick = _StrengthBtnOnClick;
        // The list-update callbacks below both lead to _AddItems, so any change to servants or
        // books redraws every slot.
        Player.LocalPlayer.Property.ServantInPlayerPropertyList.UpdateArrayCallbackList.Attach(_servantInPlayerPropertyListUpdateCallBack, _ServantInPlayerPropertyListUpdateCallBack);
        Player.LocalPlayer.Property.MentalBookPropertyList.CallbackList.Attach(_MentalBookPropertyCallback, _MentalBookListUpdate);
    }

    public override void RemoveEventListener() {
        base.RemoveEventListener();
        _servantInPlayerPropertyListUpdateCallBack.End();
        _MentalBookPropertyCallback.End();
    }

    public override void Show() {
        base.Show();
    }

    public override void Hide() {
        base.Hide();
    }

    public override void AddReference() {
        base.AddReference();
        // Every path here must exist in the prefab: Find returns null for a missing child, and the
        // chained call then throws.
        _mindPowerGrid = transform.Find("AnchorsRight/MindPowerList/Grid").GetComponent<UIGrid>();
        _mindPowerItem = transform.Find("AnchorsRight/MindPowerList/Item").gameObject;

        var infoTra = transform.Find("AnchorsLeft/RoleInfo");
        _leftInfoIcon = infoTra.Find("Template/Icon").GetComponent<UISprite>();
        _leftInfoRank = infoTra.Find("Template/Rank").GetComponent<UISprite>();
        _leftInfoLevel = infoTra.Find("RightAttr/Level").GetComponent<UILabel>();
        _leftInfoName = infoTra.Find("Template/Name").GetComponent<UILabel>();
        _leftInfoPower = infoTra.Find("Template/Power/PowerValue").GetComponent<UILabel>();
        _leftInfoStar = infoTra.Find("Template/Stars/Grid").GetComponent<UIGrid>();

        _starUpBtn = infoTra.Find("Buttons/StarUpBtn").gameObject;
        _strengthBtn = infoTra.Find("Buttons/LeveUpBtn").gameObject;
        _replaceBtn = infoTra.Find("Buttons/ReplaceBtn").gameObject;
        _magicBtn = infoTra.Find("Buttons/MagicUpBtn").gameObject;
        _attributeList = infoTra.Find("RightAttr").GetComponent<EnitityAttributeList>();
        _attributeList.InitVisibleSize(5);
        _attributeList.AddReference();
    }

    public override void SetData(ulong id) {
        base.SetData(id);
        // A new servant id changes the level and ownership checks, so all slots are rebuilt.
        _AddItems();
    }

    private void _AddItems() {
        // Clearing first keeps repeated rebuilds from stacking duplicate slots in the grid.
        _ClearItems();
        // Positions run 1 to 6, and the level-limit table is indexed by position minus 1, so
        // position 1 reads entry 0.
        for (int i = 1; i <= 6; ++i) {
            var item = NGUITools.AddChild(_mindPowerGrid.gameObject, _mindPowerItem).GetComponent<RoleMindPowerItem>();
            // The delegates are wired before item.SetData because SetData calls them at once to
            // choose the slot's look.
            item.OnIsLevelArrived = _IsLevelArrived;
            item._IsCanThisMindPower = _IsCanThisMindPower;
            item._IsUseThisMindPower = _IsUseThisMindPower;
            item._ItemIconOnClick = _ItemOnClick;
            // A clone copies the template's active state, so each one is switched on explicitly.
            item.gameObject.SetActive(true);
            item.SetData((MentalPostionType)i);
            _mindPowerItems.Add(item.gameObject);
        }
        // The grid is laid out once, after all six slots exist.
        _mindPowerGrid.repositionNow = true;
        _mindPowerGrid.Reposition();
    }

    private void _ItemOnClick(MentalPostionType mentalBookType, uint mentalBooktemplateId) {
        // A locked slot shows a notice with the required level formatted into it. For example,
        // position 2 reads MentalBookLevelLimit.Value[1].
        if (!_IsLevelArrived(mentalBookType)) {
            //弹出解锁等级
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, string.Format(ViSealedDB<UITextStruct>.Data(360).Name, ConstValue.MentalBookLevelLimit.Value[(int)mentalBookType - 1]));
            return;
        }
        // A nonzero id means the slot holds a book. Zero means empty, and the code falls through
        // to open the package window for this servant and position.
        if (mentalBooktemplateId != 0) {
            _mentalBooktemplateId = mentalBooktemplateId;
            _SetMentalBookInfo();
            if (!_isOpen) {
                OpenInfoView();
                _isOpen = true;
            }
            return;
        }
        AllWndInstance.Instance.RoleBoardInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_MINDPOWERPACKAGE);
        AllWndInstance.Instance.MindPowerPackageWndInstance.SetData(_id, (int)mentalBookType);
    }

    //设置左侧详细信息的属性
    private void _SetMentalBookInfo() {
        // The runtime property and the static config row are both looked up by the same template
        // id.
        MentalBookProperty mentalBookProperty = LocalPlayerControler.Instance.GetMentalBookProperty(_mentalBooktemplateId);
        var mentalBookStruct = ViSealedDB<MentalBookStruct>.Data(_mentalBooktemplateId);

        //设置幻灵信息
        _leftInfoIcon.atlas = AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item);
        _leftInfoIcon.spriteName = mentalBookStruct.IconName;
        _leftInfoLevel.text = AttributeDicManager.Instance().GetAttValue(mentalBookStruct.PropertyID.Data.AttributeType, mentalBookProperty.StrengthLevel);
        _leftInfoName.text = mentalBookStruct.Name;
        _leftInfoPower.text = mentalBookProperty.FightPower.ToString();
        _leftInfoRank.spriteName = LocalPlayerControler.Instance.GetItemRankSpriteName(mentalBookStruct.MentalRankValue);

        _SetAttributeList(mentalBookProperty, mentalBookStruct);
    }

    private void _SetAttributeList(MentalBookProperty property, MentalBookStruct mentalBookStruct) {
    }

    private void _ClearItems() {
        if (_mindPowerItems.Count > 0) {
            foreach (var item in _mindPowerItems) {
                NGUITools.Destroy(item);
            }
            _mindPowerItems.Clear();
        }
    }

    //判断当前的开放等级
    private bool _IsLevelArrived(MentalPostionType mentalBookType) {
        // Unlock checks use the hero level of the servant in _id.
        int curLevel = LocalPlayerControler.Instance.GetServantProperty(_id).HeroLevel;
        // Only a level strictly below the limit is locked. For example, with limit 30 a level of
        // 30 returns true.
        if (curLevel < ConstValue.MentalBookLevelLimit.Value[(int)mentalBookType - 1]) {
            return false;
        }
        return true;
    }

    //判断是否为当前幻灵
    private bool _IsUseThisMindPower(MentalPostionType mentalBookType) {
        return false;
    }

    //判断是否有预期封魔类型的幻灵
    private bool _IsCanThisMindPower(MentalPostionType mentalBookType) {
        // Returns true at the first book in the local player's list whose config position matches
        // the slot. An empty list returns false.
        ServantInPlayerProperty servantInPlayerProperty = LocalPlayerControler.Instance.GetServantProperty(_id);
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(servantInPlayerProperty.TemplateID);
        foreach (var mentalBook in Player.LocalPlayer.Property.MentalBookPropertyList.Array) {
            MentalBookProperty mentalBookProperty = (MentalBookProperty)mentalBook.Value.Property;
            MentalBookStruct mentalBookConfigData = ViSealedDB<MentalBookStruct>.Data(mentalBookProperty.TemplateID);
            if (mentalBookConfigData.PostionType == mentalBookType) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Lets the owner reset the flag, so the next click on a filled slot raises OpenInfoView again.
    /// </summary>
    public void SetIsOpen(bool isOpen) {
        _isOpen = isOpen;
    }

    /// <summary>
    /// The magic and star-up buttons both show the same fixed notice text and do nothing else.
    /// </summary>
    private void _MagicBtnOnClick(GameObject go) {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100).Name);
    }
    private void _StarUpBtnOnClick(GameObject go) {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100).Name);
    }
    /// <summary>
    /// Opens the strengthen child window for the book in the left panel. The id is 0 if no filled
    /// slot has been clicked.
    /// </summary>
    private void _StrengthBtnOnClick(GameObject go) {
        AllWndInstance.Instance.RoleBoardInstance.PopChild(WndModuleDefine.WNDMODULE.WND_MINDPOWERSTRENGTH);
        AllWndInstance.Instance.MindPowerStrengthWndInstance.SetData(_mentalBooktemplateId);
    }
    /// <summary>
    /// Opens the package window filtered to the position of the book currently shown.
    /// </summary>
    private void _ReplaceBtnOnClick(GameObject go) {
        AllWndInstance.Instance.RoleBoardInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_MINDPOWERPACKAGE);
        AllWndInstance.Instance.MindPowerPackageWndInstance.SetData(_id, (int)ViSealedDB<MentalBookStruct>.Data(_mentalBooktemplateId).PostionType);
    }

    /// <summary>
    /// Any change to a book entry rebuilds all six slots.
    /// </summary>
    public void _MentalBookListUpdate(uint eventID, ViReceiveDataNode node, object old) {
        _AddItems();
    }

    private void _ServantInPlayerPropertyListUpdateCallBack(uint eventID, ReceiveDataServantInPlayerProperty node) {
        _AddItems();
    }
}
