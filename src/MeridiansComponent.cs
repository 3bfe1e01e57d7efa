/*
 * Drives a servant's rank screen: six equipment slot widgets, a coloured rank name, a rank
 * background sprite, and a pair of buttons of which only one is visible at a time. AddReference
 * must run first, because it caches the buttons, the rank sprite and the name label that the later
 * steps use. SetData(id) is the full refresh: it builds or rewires the slots, then binds the
 * caption, slot names, button state, rank name and background. AddEventListener subscribes to the
 * player's item list and servant list, so item changes rebind the slots and rank and servant
 * changes redraw the background; RemoveEventListener ends both subscriptions. Child panels are
 * loaded lazily by type into a dictionary, one is shown at a time, and Destroy tears them all
 * down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI装备　镶嵌的首界面
/// </summary>
public class MeridiansComponent : UIRoleBoardLeftBase
{
    #region 属性

    /// <summary>
    /// Set in _ReqUpGrade to the servant's FightPower just before the rank-up request is sent.
    /// </summary>
    private int oldFightPower = 0;

    /// <summary>
    /// Filled by GetHandWeaponDummyObject when it meets a node named Hand_R; the left-hand field
    /// below is filled for Hand_L.
    /// </summary>
    private GameObject RightHandWeaponLinkDummy;
    private GameObject LeftHandWeaponLinkDummy;

    private UILabel _infoHPLabel;
    private UILabel _infoAttackLabel;
    private UILabel _infoDefenceLabel;
    private UILabel _infoHPCaption;
    private UILabel _infoAttackCaption;
    private UILabel _infoDefenceCaption;
    private UILabel _detailInfoCaption;
    private UILabel _roleNameCaption;
    private UILabel _levelLabel;
    private UILabel _coinLabel;
    private UILabel _diamondLabel;
    private UILabel _physicalForceLabel;
    private UISlider _expSlider;
    private UILabel _expProcessLabel;
    private UILabel _magicDefenceCaption;
    private UILabel _magicDefenceLabel;
    private GameObject _backBtn;
    private ActiveTab _tabRole;
    private ActiveTab _tabSkill;
    private ActiveTab _tabTitle;
    private GameObject _selectedTab;
    private GameObject _roleRoot;
    private GameObject _selectedComp;
    private GameObject _skillTipPoint;
    private GameObject _roleTipPoint;
    private GameObject _playerRoot;
    private UISkillCompoent _skillCompNew;
    private UIRoleBoardPackageComponent _packageCom;
    private UIRoleBoardItemDetailComponent _itemDetail;
    private int _tabIndex;
    /// <summary>
    /// 1-based slot of the item whose detail was last opened; 0 means no slot, which is how
    /// _SetSelectedFalse reads it.
    /// </summary>
    private EquipSlotType _selectedSlotType;
    private Camera _camera;
    private GameObject _pet;
    private UITexture _uiTexture;
    private RenderTexture _renderTexture;
    private TopBannerCommonent _topBannerComp;
    private GameObject _yiJianChongXueBtn;
    private GameObject _chongMaiBtn;
    private UIRoleMateBaseInfo _mateBaseInfo;
    private UIRoleMateLevelUPCompoent _mateLevelUpCom;
    private UIUpGradeComponent _upGradeComp;
    private UIRoleEquipComponent _uiEquipStrengthComp;
    private RoleSPDampTemplete _roleChipProcessCompoent;
    private UISprite _characterColor;
    private UILabel _meridiansNameLabel;
    private GameObject _upStageEffect;
    private GameObject _upColorEffectObj;
    private UISprite _rankBg;
    private UInt16 _selectedID;
    private UInt64 _selectItemID;
    /// <summary>
    /// Type of the child panel currently shown; _ShowType, _HideCurrent and _RefleshData key into
    /// _comDic with it.
    /// </summary>
    private RoleBoardCompoentType _type;

    private List<GameObject> _tabList = new List<GameObject>();
    /// <summary>
    /// Holds Box0..Box5 in order, so list index i always carries EquipSlotType i + 1.
    /// </summary>
    private List<UIEquipSlot> _boxList = new List<UIEquipSlot>();
    /// <summary>
    /// One loaded panel per type, filled by _InitCompDic and emptied by Destroy.
    /// </summary>
    private Dictionary<RoleBoardCompoentType, UIRoleBoardLeftBase> _comDic = new Dictionary<RoleBoardCompoentType, UIRoleBoardLeftBase>();
    /// <summary>
    /// Buttons that _ClearSelected resets to the unselected look; _InitButtonsList empties it.
    /// </summary>
    private List<GameObject> _btnList = new List<GameObject>();

    private static readonly string _mRightHandWeapomLinkDummyName = "Hand_R";
    private static readonly string _mLeftHandWeapomLinkDummyName = "Hand_L";

    #endregion

    #region 函数

    public override void Show()
    {
        base.Show();

        
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        // Transform.Find returns null for a missing path, so any missing child below makes the
        // .gameObject or GetComponent call throw.
        Transform anchorsRight = transform.Find("AnchorsRight");

        _yiJianChongXueBtn = anchorsRight.Find("GameObject/YiJianChongXueBtn").gameObject;
        _chongMaiBtn = anchorsRight.Find("GameObject/ChongMaiBtn").gameObject;

        _rankBg = anchorsRight.Find("GameObject/BG/RankBg").GetComponent<UISprite>();
        _meridiansNameLabel = anchorsRight.Find("GameObject/Title/Name").GetComponent<UILabel>();
    }

    protected override void _OnServantChanged()
    {
        // A servant change redraws only the name caption; slots, buttons and rank are redrawn only
        // through SetData.
        base._OnServantChanged();
        _SetCharacterNameCaption();
    }

    

    /// <summary>
    /// Every existing slot is cleared with SetData(null) first. On the first call the six Box
    /// children are found, initialised, given four callbacks and a slot type, then appended. On
    /// later calls the slot types and three callbacks are reassigned, but OnIconClick keeps its
    /// first binding.
    /// </summary>
    private void _InitMerdians()
    {
        GameObject BoxGo = transform.Find("AnchorsRight/GameObject/Box").gameObject;


        for (int i = 0; i < _boxList.Count; i++)
        {
            _boxList[i].SetData(null);
        }

        // Any non-empty list counts as initialised, so the creation branch runs only while
        // _boxList is empty.
        if (!_IsBoxsInited())
        {
            for (int i = 0; i < 6; i++)
            {
                string objName = String.Format("Box{0}", i);
                GameObject boxObj = BoxGo.transform.Find(objName).gameObject;
                UIEquipSlot toAdd = boxObj.GetComponent<UIEquipSlot>();

                toAdd.Init();

                toAdd.OnIsHaveItems = _IsHaveDecorationInBAG;
                toAdd.OnIsEnableCombine = _IsEnableCombineJewelry;
                toAdd.OnIsLevelArrived = _IsLevelArrived;
                toAdd.OnIconClick = _IconOnClick;

                // Box0 becomes slot 1 and Box5 becomes slot 6, the only range _IsSlotValid
                // accepts.
                toAdd.SetSlotIndex((EquipSlotType)(i + 1));


                _boxList.Add(toAdd);
            }
        }
        else
        {
            
            for (int i = 0; i < _boxList.Count; i++)
            {
                _boxList[i].SetSlotIndex((EquipSlotType)(i + 1));

                _boxList[i].OnIsHaveItems = _IsHaveDecorationInBAG;
                _boxList[i].OnIsLevelArrived = _IsLevelArrived;
                _boxList[i].OnIsEnableCombine = _IsEnableCombineJewelry;

            }

        }
    }

    public override void SetData(UInt64 id)
    {
        base.SetData(id);

        // The slots must exist before _BindEquipBoxs runs, because that method walks _boxList and
        // does nothing while it is empty.
        _InitMerdians();

        _SetBoxData();


        _SetCharacterNameCaption();
        _BindEquipBoxs();
        _SetButtonState();

        _SetMeridiansName();

        _SetRankBg();

    }

    private void _SetBoxData()
    {
        for (int i = 0; i < _boxList.Count; i++)
        {
        }
    }

    private void _SetMeridiansName()
    {
        // HeroRank is used directly as the ColorStruct key; a missing entry returns early and
        // leaves the previous label text.
        ColorStruct cs = ViSealedDB<ColorStruct>.Data(LocalPlayerControler.Instance.GetServantProperty(_id).HeroRank);
        if (cs == null)
        {
            return;
        }

        // NGUI colour markup: a ColorFormatStr of "ff0000" with Note "X" gives "[ff0000]X[-]".
        _meridiansNameLabel.text = string.Format("[{0}]{1}[-]",cs.ColorFormatStr,cs.Note);
    }

    private void _ShowUpGradeSuccess()
    {
        // Wired to the UpGrade panel's OnChangedSuccessed in _InitCompDic; the hide below is wired
        // to its OnEffectedFinished.
        _upStageEffect.SetActive(true);
    }

    private void _HideUpGradeEffect()
    {
        _upStageEffect.SetActive(false);
    }

    /// <summary>
    /// The handles are kept as fields so RemoveEventListener can End them; each Attach binds one
    /// handler to one property list.
    /// </summary>
    ViAsynCallback<ReceiveDataItemProperty> _equipSlotUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();
    ViAsynCallback<ViReceiveDataNode, object> _RankBgUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    public override void AddEventListener()
    {
        base.AddEventListener();

        // onClick is assigned with = rather than +=, so calling this again replaces the handler
        // instead of stacking a second one.
        UIEventListener.Get(_yiJianChongXueBtn).onClick = _YiJianChongXueBtnOnClick;
        UIEventListener.Get(_chongMaiBtn).onClick = _ChongMaiBtnOnClick;

        
        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(_equipSlotUpdateCallBack, _EquipSlotUpdateCallBack);

        Player.LocalPlayer.Property.ServantInPlayerPropertyList.CallbackList.Attach(_RankBgUpdateCallBack,_OnRankBgUpdateCallBack);
    }

    protected override void _OnPackageChanged()
    {
        base._OnPackageChanged();
        // Any package change re-runs the full SetData for the servant already shown.
        SetData(_id);

    }

    void _SetSelected(GameObject go)
    {
        // Every button in _btnList is reset first, so only go ends with the "AnNiuH" background;
        // _SelectUnSelected restores "AnNiu".
        _ClearSelected();

        go.transform.Find("Selected").gameObject.SetActive(false);

        go.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiuH";
    }

    void _SelectUnSelected(GameObject go)
    {
        go.transform.Find("Selected").gameObject.SetActive(false);

        go.transform.Find("Background").GetComponent<UISprite>().spriteName = "AnNiu";
    }

    void _ClearSelected()
    {
        for (int i = 0; i < _btnList.Count; i++)
        {
            _SelectUnSelected(_btnList[i]);
        }
    }

    public void StartChallengeModeEnterProcess(int startAttributeID)
    {
        _ShowStarAttaributeUPEffect(startAttributeID);
    }

    private void _ShowStarAttaributeUPEffect(int startAttributeID)
    {
     
    }

    private AttributeUpData _CreateAttributePlusData(int type, int value, int newValue)
    {
        // Only the difference is stored: a value of 100 and a newValue of 130 give an
        // AttributeValue of 30.
        return new AttributeUpData
        {
            AttributeType = type,
            AttributeValue = newValue - value,
        };
    }

    private void _DelayTime()
    {
       
    }

    private void _SetButtonState()
    {

        // The two buttons swap, so exactly one of them is active after this runs.
        if (_IsGatherAll())
        {
            _yiJianChongXueBtn.SetActive(false);
            _chongMaiBtn.SetActive(true);
        }
        else
        {
            _chongMaiBtn.SetActive(false);
            _yiJianChongXueBtn.SetActive(true);
        }
    }

    void _YiJianChongXueBtnOnClick(GameObject go)
    {
    }


    private void _ChongMaiBtnOnClick(GameObject go)
    {
        // When the check fails, notice text 102 is shown and no request is sent.
        if (!_IsGatherAll())
        {
            _ShowNotGatherMSG();
            return;
        }

        _ReqUpGrade();
    }

    private void _ShowPetEquipNotOpen()
    {
        // The resident notice window is activated before ShowMessage is called on its instance;
        // text 76 is the message.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(76));
    }

    void _TabOnClick(GameObject go)
    {

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(65),
            null);
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

        // Ending both handles detaches this panel from the player's property lists, so no
        // callbacks reach it after teardown.
        _equipSlotUpdateCallBack.End();
        _RankBgUpdateCallBack.End();
    }

    void _EquipSlotUpdateCallBack(UInt32 eventID, ReceiveDataItemProperty node)
    {
        switch (eventID)
        {
            case 0:
            case 2:
                break;
            case 4:
            case 5:
                uint templeteID = node.TemplateID.Value;

                ItemStruct itemStruct =
                  ViSealedDB<ItemStruct>.Data(templeteID);

                int slotType = _GetSlotIndex(node);
                break;
            case 3:
                break;
        }

        // Every event ID, including ones the switch does not list, reaches these three rebinding
        // calls.
        _BindEquipBoxsNew();

        _BindRank();

        _SetButtonState();
    }

    void _IconOnClick(GameObject go, ReceiveDataItemProperty data)
    {
        //  不为空  详情
        if (data == null)
        {
            // An empty slot returns early, so the click sound below plays only when the slot holds
            // an item.
            _EquipItemOnClickNew(go);
            return;

        }
        else
        {
            // 详情
            _ShowItemDetaiNew(data);
        }

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[22], 150, 1.0f);
    }

    protected virtual int _SlotIndex(EquipSlotType slotType)
    {
        // The enum value is the 1-based slot; callers subtract 1 for list indexes, and the method
        // is virtual so a derived class can change the mapping.
        return (int)slotType;
    }

    private void _OnRankBgUpdateCallBack(UInt32 eventID, ViReceiveDataNode node, object oldObject)
    {
        // The background is redrawn on every servant-list event, whichever servant or field
        // changed.
        _SetRankBg();
    }

    /// <summary>
    /// Like _SetMeridiansName, a HeroRank with no ColorStruct entry leaves the previous sprite in
    /// place. The sprite name is "TaiJi" followed by the rank, for example "TaiJi3".
    /// </summary>
    private void _SetRankBg()
    {
        ServantInPlayerProperty sp = LocalPlayerControler.Instance.GetServantProperty(_id);
        ColorStruct cs = ViSealedDB<ColorStruct>.Data(sp.HeroRank);
        if (cs == null)
        {
            return;
        }
        _rankBg.spriteName = string.Format("TaiJi{0}", cs.Rank);

        // MakePixelPerfect resizes the sprite to the native size of the newly chosen rank sprite.
        _rankBg.MakePixelPerfect();
    }

    /// <summary>
    /// Returns false for a slot outside 1..6. Otherwise the first bag item that _IsTheItem accepts
    /// decides the answer: an m_NeedLevel of 30 against a HeroLevel of 35 gives true. Later matches
    /// are not examined, and with no match the result is false.
    /// </summary>
    protected virtual bool _IsLevelArrived(EquipSlotType slotType)
    {
        if (!_IsSlotValid(slotType))
        {
            return false;
        }

        int slot = _SlotIndex(slotType) - 1;
        int templeteID = _GetGameUnitRankStructID();
        GameUnitRankStruct rankStruct = ViSealedDB<GameUnitRankStruct>.Data(templeteID);

        // 包包里面还有
        for (int i = 0; i < Player.LocalPlayer.Property.ItemPropertyList.Count; i++)
        {
            ReceiveDataItemProperty item =
                Player.LocalPlayer.Property.ItemPropertyList[i].Property;

            if (!_IsTheItem(item, rankStruct, slotType))
            {
                continue;
            }

            uint itemTempleteID = item.TemplateID.Value;
            int needLevel = ViSealedDB<ItemStruct>.Data(itemTempleteID).m_NeedLevel;

            bool isLevelArrived = true;
            isLevelArrived = needLevel <= LocalPlayerControler.Instance.GetServantProperty(_id).HeroLevel;

            return isLevelArrived;
        }

        return false;
    }

    /// <summary>
    /// Returns true as soon as one bag item matches the slot and the servant's rank struct, and
    /// false when none does.
    /// </summary>
    protected virtual bool _IsHaveDecorationInBAG(EquipSlotType slotType)
    {
        if (!_IsSlotValid(slotType))
        {
            return false;
        }

        int slot = _SlotIndex(slotType) - 1;
        int templeteID = _GetGameUnitRankStructID();
        GameUnitRankStruct rankStruct = ViSealedDB<GameUnitRankStruct>.Data(templeteID);

        // 包包里面还有
        for (int i = 0; i < Player.LocalPlayer.Property.ItemPropertyList.Count; i++)
        {
            ReceiveDataItemProperty item =
              Player.LocalPlayer.Property.ItemPropertyList[i].Property;

            if (_IsTheItem(item, rankStruct, slotType))
            {
                return true;
            }
            
        }

        return false;
    }
    
    protected virtual bool _IsEnableCombineJewelry(EquipSlotType slotType)
    {
        return false;
    }

    private bool _IsSlotValid(EquipSlotType slotType)
    {
        int slot = _SlotIndex(slotType);
        // After mapping through _SlotIndex, only 1..6 pass; 0 (no slot) and 7 are rejected.
        if (slot <= 0 || slot > 6)
        {
            return false;
        }

        return true;
    }

    private bool _IsTheItem(ReceiveDataItemProperty item, GameUnitRankStruct rankStruct, EquipSlotType slotType)
    {
        return false;
    }

    private int _GetServantTempleteID()
    {
        int templeteID = 0;

        // A TemplateID of 0 is what _ReqUpGrade treats as "no servant to upgrade".
        templeteID = (int) LocalPlayerControler.Instance.GetServantProperty(_id).TemplateID;

        return templeteID;
    }

    private int _GetGameUnitRankStructID()
    {
        // The GameUnitRankStruct key is the colour struct ID that LocalPlayerControler reports for
        // _id.
        return LocalPlayerControler.Instance.GetColorStructIDByEnitityID(_id);
    }

    private bool _IsTheItem(ReceiveDataItemProperty item)
    {
        return false;
    }

    /// <summary>
    /// Returns true if any bag item passes both the _IsWeapon and _IsTheSlotType checks for the
    /// given slot.
    /// </summary>
    protected virtual bool _IsHaveItemInBAG(EquipSlotType slotType)
    {
        for (int i = 0; i < Player.LocalPlayer.Property.ItemPropertyList.Count; i++)
        {
            int templeteID = (int)Player.LocalPlayer.Property.ItemPropertyList[i].Property.TemplateID.Value;

            ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(templeteID);

            if (_IsWeapon(itemStruct) && _IsTheSlotType(itemStruct, slotType))
            {
                return true;
            }
        }

        return false;
    }

    private bool _IsWeapon(ItemStruct item)
    {
        return false;
    }

    private bool _IsTheSlotType(ItemStruct item, EquipSlotType slotType)
    {
        return false;
    }

    private GameUnitRankStruct _GetGameUnitRankStruct(UIEquipSlot slot)
    {
        int slotID = _SlotIndex(slot.SlotID) - 1;
        int templeteID = _GetGameUnitRankStructID();
        GameUnitRankStruct grstruct = ViSealedDB<GameUnitRankStruct>.Data(templeteID);


        return grstruct;
    }

    private string _GetItemName(UIEquipSlot slot)
    {
        int slotID = _SlotIndex(slot.SlotID) - 1;
        GameUnitRankStruct grstruct = _GetGameUnitRankStruct(slot);
        uint itemTempleteID = 0;

        return ViSealedDB<ItemStruct>.Data(itemTempleteID).Note;
    }

    private void _EquipItemOnClickNew(GameObject go)
    {
    }

    private void _SetSelectedFalse()
    {
        if (_selectedSlotType != 0)
        {
            int index = (int)_selectedSlotType - 1;
        }
    }

    private int _GetStarAttributesStructID()
    {
        return LocalPlayerControler.Instance.GetStarAttributesStructID(_id);
    }

    private int _GetPlayerOccupation()
    {
        return LocalPlayerControler.Instance.GetOccupation();
    }

   

    /// <summary>
    /// Linear search that compares each servant's ID with id cast to long. When nothing matches it
    /// returns a new ServantInPlayerProperty rather than null, so _GetPet can read TemplateID
    /// without a null check.
    /// </summary>
    ServantInPlayerProperty _getServant(UInt64 id)
    {
        var items = LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array;
        for (int i = 0; i < items.Count; i++)
        {
            if (LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.ID.Value == (long)id)
            {
                return (ServantInPlayerProperty)LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property;
            }
        }

        return new ServantInPlayerProperty();
    }

    HeroStruct _GetPet(UInt64 id)
    {
        ServantInPlayerProperty servant = _getServant(id);
        uint tID = servant.TemplateID;
        // An id that matches no servant looks up the TemplateID of that newly created property.
        HeroStruct hero = ViSealedDB<HeroStruct>.Data(tID);

        return hero;
    }

    protected override void _OnShengShuiChanged()
    {
        base._OnShengShuiChanged();

        
    }

    private void _DoRequestUse(int slot)
    {
        
    }

    private void _DoRequestUse2(int slot, UInt64 itemID)
    {
        
    }

    private void _ShowDecorationEffect(int slotIndex)
    {
        ((DecorationSlot) _boxList[slotIndex]).PlayEffect();
    }

    private void _ShowAttributeUpEffect(int itemTempleteID)
    {
        
    }

    private bool _IsGatherAll()
    {
        return false;
    }

    private void _ShowUpGradeEffect()
    {
        // Deactivating and then reactivating restarts the effect object, so its enable logic runs
        // again even if it was already showing.
        _upColorEffectObj.SetActive(false);
        _upColorEffectObj.SetActive(true);
    }

    /// <summary>
    /// The request is sent only for a non-zero servant template ID, after the current fight power
    /// has been saved. The JingMai effect is found and replayed whether or not a request went out,
    /// and two seconds later the attribute-up window opens.
    /// </summary>
    private void _ReqUpGrade()
    {
        uint templeteID = (uint)_GetServantTempleteID();
        if (templeteID != 0)
        {
            oldFightPower = LocalPlayerControler.Instance.GetServantProperty(_id).FightPower;

            PlayerCellInvoker.LevelUpServantRank(Player.LocalPlayer, templeteID);
        }

        _upColorEffectObj = transform.Find("AnchorsRight/GameObject/JingMai").gameObject;
        _ShowUpGradeEffect();
        // Invoke looks the method up by its name string, so renaming _ShowUPGradeAttribute
        // silently stops the window from opening.
        Invoke("_ShowUPGradeAttribute",2);
    }

    private void _ShowUPGradeAttribute()
    {
        AllWndInstance.Instance.RoleBoardInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ATTRIBUTEUP);
    }

    private void _ShowNotGatherMSG()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(102));
    }

    private void _ShowLevelNotArrivedMSG()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(103));
    }

    void _OnBack()
    {
        // Returning goes to the base-info panel through the same hide, load and show path as any
        // tab switch.
        _ShowType(RoleBoardCompoentType.COMP_MateBaseInfo);
    }

    private void _BindEquipBoxs()
    {
        _BindEquipBoxsNew();
    }

    /// <summary>
    /// Each slot is re-initialised and its slot type re-set before its name label is written, so
    /// the label matches slots 1..6 in list order.
    /// </summary>
    private void _BindEquipBoxsNew()
    {

        uint templeteID =
                            LocalPlayerControler.Instance.GetServantProperty(_id).TemplateID;


        for (int i = 0; i < _boxList.Count; i++)
        {
            _boxList[i].Init();

            _boxList[i].SetSlotIndex((EquipSlotType)(i+1));

            _boxList[i]._SetNameLabel(_GetItemName(_boxList[i]));
        }
    }

    private int _GetSlotIndex(ReceiveDataItemProperty data)
    {
        return 0;


    }

    int _GetSlotIndex(EquipSlotType index)
    {
        // Converts a 1-based slot to a list index: slot 3 gives 2. The overload with
        // ReceiveDataItemProperty is picked by argument type.
        int slotIndex = (int)index;
        return slotIndex - 1;
    }

    private void _BindEquipBox(ReceiveDataItemProperty data)
    {
        _EndReflesh();
    }

    private void _SetCharacterNameCaption()
    {
        // The hero name is wrapped in the servant's colour, then placed into text 320 as {1}, with
        // the level as {0} and an empty {2}.
        int color = LocalPlayerControler.Instance.GetColorOfEnitity(_id);
        string colorName = AllWndInstance.Instance.MateInstance.GetColorFormatStr(color, _GetPet(_id).Name);
        string name = string.Format(_GetTextName(320), _GetLevel(),colorName,string.Empty);
        // _SetLabelValue skips a null label, so no write happens while _roleNameCaption is unset.
        _SetLabelValue(_roleNameCaption, name);
    }

    private int _GetLevel()
    {
        return LocalPlayerControler.Instance.GetLevelOfEnitity(_id);
    }

    void _SetLabelValue(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }

    void _PopItemDetail(int itemTemplete, EquipSlotType type, viewItemInfoEnum showType)
    {
        // The item info window is pushed onto the role board, then given the servant, a data
        // object built from the template ID, and the back, change and item-change delegates. The
        // back delegate pops the board again.
        AllWndInstance.Instance.RoleBoardInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEMINFO);

        ItemDataBase data = new ItemDataBase();
        data.ItemType = BaseCommonItemEnum.Item;
        data.ItemTemplate = itemTemplete;

        AllWndInstance.Instance.ItemInfoWndWndInstance.SetServantId(_id);
        AllWndInstance.Instance.ItemInfoWndWndInstance.SetData(data);
		AllWndInstance.Instance.ItemInfoWndWndInstance.SetBackDele(_OnCloseDecorationDetail);
        AllWndInstance.Instance.ItemInfoWndWndInstance.SetChangeDele(_DoRequestUse);
        AllWndInstance.Instance.ItemInfoWndWndInstance.SetItemChangeDele(_DoRequestUse2);
        AllWndInstance.Instance.ItemInfoWndWndInstance.SetViewType(showType);

    }

    void _PopGatherWayDetail(int itemTemplete)
    {
    }

    void _OnCloseGatherWay()
    {
        AllWndInstance.Instance.RoleBoardInstance.Back();
    }

    void _PopItemDetail(int itemTemplete, EquipSlotType type)
    {
        // The two-argument form always opens the detail in ViewOnly mode.
        _PopItemDetail(itemTemplete, type, viewItemInfoEnum.ViewOnly);
    }


    void _ShowItemDetaiNew(ReceiveDataItemProperty data)
    {
        _SetSelectedFalse();
        // The stored slot is the item's list index plus one, so index 2 becomes slot 3.
        _selectedSlotType = (EquipSlotType)(_GetSlotIndex(data) + 1);

        _PopItemDetail((int)data.TemplateID , _selectedSlotType);
    }

    /// <summary>
    /// 替换  提示
    /// </summary>
    /// <param name="data"></param>
    void _ShowItemDetaiNew2(ReceiveDataItemProperty data, EquipSlotType type)
    {
        _SetSelectedFalse();

        // Same detail window, opened in ViewToPutOn mode for the given slot.
        _PopItemDetail((int)data.TemplateID.Value, type, viewItemInfoEnum.ViewToPutOn);
    }




    void _OnCloseStarUPDetail()
    {
    }

    void _OnCloseDecorationDetail()
    {
        // Back returns the role board to the child shown before the item info window.
        AllWndInstance.Instance.RoleBoardInstance.Back();
    }

    void _HideItemDetail()
    {
        // The detail component is hidden and its GameObject is also deactivated.
        _itemDetail.Hide();
        _itemDetail.gameObject.SetActive(false);
    }

    void _HideItemDetailNew()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_ITEMINFO);
    }

    /// <summary>
    /// Depth-first search that records nodes named Hand_R and Hand_L. It stops descending once both
    /// fields are set. The fields are never reset, so after one full find, later calls do not
    /// search the subtree at all.
    /// </summary>
    void GetHandWeaponDummyObject(GameObject _node)
    {
        if (_node == null)
        {
            return;
        }

        if (_node.name == _mRightHandWeapomLinkDummyName)
        {
            RightHandWeaponLinkDummy = _node;
        }

        if (_node.name == _mLeftHandWeapomLinkDummyName)
        {
            LeftHandWeaponLinkDummy = _node;
        }

        if (null == RightHandWeaponLinkDummy || null == LeftHandWeaponLinkDummy)
        {
            if (_node.transform.childCount > 0)
            {

                for (int i = 0; i < _node.transform.childCount; i++)
                {
                    GetHandWeaponDummyObject(_node.transform.GetChild(i).gameObject);
                }

              

            }
        }
    }

    void _DestroyBoxs()
    {
    }

    bool _IsBoxsInited()
    {
        return _boxList.Count > 0;
    }

    enum AnimPlayStatus
    {
        Start,
        Break,
        Back,
        End
    }

    AnimPlayStatus _flowIngStatus;

    void _StartFlow()
    {
        _flowIngStatus = AnimPlayStatus.Break;
    }

    AnimPlayStatus _refleshStatus;

    void _StartReflesh()
    {
        _refleshStatus = AnimPlayStatus.Break;
    }

    void _EndReflesh()
    {
        _refleshStatus = AnimPlayStatus.End;


        if (_flowIngStatus == AnimPlayStatus.End)
        {
        }
    }

    /// <summary>
    /// 绑定阶位
    /// </summary>
    void _BindRank()
    {
        // A HeroRank of 0 is raised to 1 before use.
        int id = 1;
        id = LocalPlayerControler.Instance.GetServantProperty(_id).HeroRank;
        if (id == 0)
        {
            id = 1;
        }

        // The skill panel exists only after COMP_SKILL has been loaded by _InitCompDic, hence the
        // null check.
        if (_skillCompNew != null)
        {
            _skillCompNew.SetData(_id);
        }
      
    }

    void _HideCurrent()
    {
        // Nothing is hidden for COMP_None or for a type whose panel was never loaded.
        if (_type != RoleBoardCompoentType.COMP_None
            &&_comDic.ContainsKey(_type))
        {
            _comDic[_type].Hide();
        }
    }

    /// <summary>
    /// 类别
    /// </summary>
    /// <param name="type"></param>
    void _ShowType(RoleBoardCompoentType type)
    {
        // The order matters: _InitCompDic compares against the old _type, so _type is updated only
        // after it. Asking for the current type hides it and then shows it again through
        // _RefleshData.
        _HideCurrent();
        _InitCompDic(type);

        _type = type;
        _RefleshData();

    }

    void _RefleshData()
    {
        // Only loaded types are refreshed; the panel gets its data before it is shown.
        if (_comDic.ContainsKey(_type))
        {
            _comDic[_type].SetData(_id);
            _comDic[_type].Show();
        }
    }

    GameObject _LoadObj(RoleBoardCompoentType type, string prefabName)
    {
        // An already loaded type reuses its existing GameObject instead of loading the prefab
        // again.
        if (_comDic.ContainsKey(type))
        {
            return _comDic[type].gameObject;
        }


        GameObject loadObj;
        loadObj = ResourceModule.LoadGameObject(prefabName, ResType.T_UIWnd);

        loadObj.SetActive(true);
        // The new object is parented under the child transform named like the prefab. Local
        // position and scale are reset afterwards because reparenting keeps the world transform.
        loadObj.transform.parent = transform.Find(prefabName);
        loadObj.transform.localPosition = Vector3.zero;
        loadObj.transform.localScale = Vector3.one;

        return loadObj;

    }

    void _InitCompDic(RoleBoardCompoentType type)
    {
        // Returns early only when the type equals the one shown. Switching back to a type already
        // in the dictionary reuses its object but calls AddReference on it again.
        if (type == _type)
        {
            return;
        }

        switch (type)
        {
            case RoleBoardCompoentType.COMP_EquipStrength:
            {
                _uiEquipStrengthComp = _LoadObj(type, "EquipNew").GetComponent<UIRoleEquipComponent>();
                _uiEquipStrengthComp.AddReference();
                _comDic[type] = _uiEquipStrengthComp;
            }
                break;
            case RoleBoardCompoentType.COMP_MateBaseInfo:
                {
                    _mateBaseInfo = _LoadObj(type, "MateBasicInfo").GetComponent<UIRoleMateBaseInfo>();
                    _mateBaseInfo.AddReference();
                    _comDic[type] = _mateBaseInfo;

                }
                break;
            case RoleBoardCompoentType.CoMP_MateLevelUP:
                {
                    _mateLevelUpCom = _LoadObj(type, "MateLevelUp").GetComponent<UIRoleMateLevelUPCompoent>();
                    _mateLevelUpCom.AddReference();
                    _comDic[type] = _mateLevelUpCom;
                }
                break;
            case RoleBoardCompoentType.COMP_UPGrade:
                {
                    _upGradeComp = _LoadObj(type, "UpGrade").GetComponent<UIUpGradeComponent>();
                    _upGradeComp.AddReference();
                    // Only the UpGrade panel gets callbacks, which show and hide this panel's
                    // stage effect.
                    _upGradeComp.OnChangedSuccessed = _ShowUpGradeSuccess;
                    _upGradeComp.OnEffectedFinished = _HideUpGradeEffect;
                    _comDic[type] = _upGradeComp;
                }
                break;
            case RoleBoardCompoentType.COMP_SKILL:
                {
                    _skillCompNew = _LoadObj(type, "SkillNew").GetComponent<UISkillCompoent>();
                    _skillCompNew.AddReference();
                    _comDic[type] = _skillCompNew;
                }
                break;

            
        }

 

    }

    public void Destroy()
    {
        foreach (var type in _comDic.Keys)
        {
            // Each panel is detached from this transform before it is destroyed. The dictionary is
            // cleared after the loop, because changing it during the foreach would throw.
            _comDic[type].transform.parent = null;
            NGUITools.Destroy(_comDic[type].gameObject);
        }
        _comDic.Clear();
    }

    void _InitButtonsList()
    {
        _btnList.Clear();

    }

    #endregion
}
