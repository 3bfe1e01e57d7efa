/*
 * Drives a character board that shows one servant of the local player at a time: a clickable head
 * list, a rotatable 3D model, stars, an experience bar, quality glow and tip points, plus
 * sub-panels for skills, meridians, levelling and mental power. AddReference must run first,
 * because it resolves every child object by hierarchy path into the fields that AddEventListener
 * and SetData then use. SetData(id) refreshes every part for that servant, and clicking another
 * head item calls SetData again. Button handlers record the open sub-panel in _type and slide
 * panels between fixed hide and show positions with iTween; _BackBtnOnClick reads _type to slide
 * them back and resets it to COMP_Info. Callbacks attached to the local player's servant and item
 * lists re-run parts of the refresh, and RemoveEventListener ends them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The servant on display is the inherited _id, which every method reads after base.SetData(id) has
/// run.
/// </summary>
public class UIRoleBoardComponent : UIRoleBoardLeftBase
{
    #region 定义各种Comp
    /// <summary>
    /// Holds the servant's fight power as read just before the star-up request is sent in
    /// _StarBtnOnClick.
    /// </summary>
    private int oldFightPower;
    /// <summary>
    /// Filled by GetHandWeaponDummyObject when it meets a node named
    /// _mRightHandWeapomLinkDummyName.
    /// </summary>
    private GameObject RightHandWeaponLinkDummy;
    # region definition
    /// <summary>
    /// Node names that GetHandWeaponDummyObject matches exactly, compared case by case against each
    /// visited node's name.
    /// </summary>
    private static readonly string _mRightHandWeapomLinkDummyName = "Hand_R";
    private static readonly string _mLeftHandWeapomLinkDummyName = "Hand_L";
    /// <summary>
    /// Filled by GetHandWeaponDummyObject when it meets a node named _mLeftHandWeapomLinkDummyName.
    /// </summary>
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
    private UILabel _diamondLabel;
    private UILabel _physicalForceLabel;
    private UISlider _expSlider;
    private UILabel _expProcessLabel;
    private UILabel _magicDefenceCaption;
    private UILabel _magicDefenceLabel;
    private ActiveTab _tabRole;
    private ActiveTab _tabSkill;
    private ActiveTab _tabTitle;
    private GameObject _selectedTab;
    private List<GameObject> _tabList = new List<GameObject>();
    private GameObject _roleRoot;
    private GameObject _selectedComp;
    private GameObject _skillTipPoint;
    private GameObject _roleTipPoint;
    private GameObject _playerRoot;
    #endregion

    #region 模型
    /// <summary>
    /// Animator of the model currently shown; _ChangeModel takes it from the pet, and
    /// _RoleBgBtnOnClick checks it for null before starting a sequence.
    /// </summary>
    Animator _animator;
    /// <summary>
    /// Set true when PlayIdle or PlayAnimator starts a sequence and false when that sequence ends;
    /// while true, clicks on the model background start nothing.
    /// </summary>
    bool SpecialActionIsPlaying = false;
    /// <summary>
    /// Prefab of the model on show, used as the key for animation length lookups in PlayIdle and
    /// PlayAnimator.
    /// </summary>
    string prefabName;
    /// <summary>
    /// Loaded models keyed by prefab name; each prefab is loaded once, kept, and hidden while
    /// another one is on show.
    /// </summary>
    private Dictionary<string, GameObject> _models = new Dictionary<string, GameObject>();
    #endregion

    #region 组件
    private UISkillCompoent _skillCompNew;
    private UIRoleBoardPackageComponent _packageCom;
    private UIRoleBoardItemDetailComponent _itemDetail;
    private int _tabIndex;
    private EquipSlotType _selectedSlotType;
    /// <summary>
    /// Only hidden by _ChangeModel and destroyed by _Destroy; the displayed model is _pet.
    /// </summary>
    private GameObject _player;
    /// <summary>
    /// The model from _models currently parented under _playerRoot; drag rotation acts on it.
    /// </summary>
    private GameObject _pet;
    #endregion


    #region 
    private GameObject _skillLeft;
    private GameObject _skillRight;
    private GameObject _meridiansRight;
    private GameObject _levelUpRight;
    private GameObject _mateBaseInfoLeft;
    private GameObject _mateBaseInfoRight;
    private GameObject _equipLeft;
    private GameObject _equipRight;
    private GameObject _mindPowerLeft;
    private GameObject _mindPowerRight;
    private GameObject _roleBgBtn;
    /// <summary>
    /// Set to Break by _StartFlow.
    /// </summary>
    private AnimPlayStatus _flowIngStatus;
    /// <summary>
    /// Set to Break by _StartReflesh and to End by _EndReflesh.
    /// </summary>
    private AnimPlayStatus _refleshStatus;


    /// <summary>
    /// Each sliding panel has a hidden and a shown local position that iTween moves it between; for
    /// example the skill info slides from x = 20 to x = 306 at the same y when opened.
    /// </summary>
    private Vector3 _skillLeftHideVector3 = new Vector3(20f, -183f, 0f);
    private Vector3 _skillLeftShowVector3 = new Vector3(306f, -183f, 0f);

    private Vector3 _skillRightHideVector3 = new Vector3(460f, -275f, 0f);
    private Vector3 _skillRightShowVector3 = new Vector3(18f, -275f, 0f);

    /// <summary>
    /// Meridian panel slides from x = 200 left to x = -513 when the meridian button is pressed.
    /// </summary>
    private Vector3 _meridiansRightHideVector3 = new Vector3(200f, -378f, 0f);
    private Vector3 _meridiansRightShowVector3 = new Vector3(-513f, -378f, 0f);

    /// <summary>
    /// Level-up panel slides from x = 100 to x = -550 when the level-up button is pressed.
    /// </summary>
    private Vector3 _levelUpRightHideVector3 = new Vector3(100f, -377f, 0f);
    private Vector3 _levelUpRightShowVector3 = new Vector3(-550f, -377f, 0f);

    /// <summary>
    /// Base info halves start shown and slide out whenever a sub-panel opens; they return to these
    /// show positions on back.
    /// </summary>
    private Vector3 _mateBaseInfoLeftShowVector3 = new Vector3(555, -375, 0);
    private Vector3 _mateBaseInfoLeftHideVector3 = new Vector3(-150f, -375f, 0f);
    private Vector3 _mateBaseInfoRightHideVector3 = new Vector3(150f, -615f, 0f);
    private Vector3 _mateBaseInfoRightShowVector3 = new Vector3(-415, -615f, 0f);

    /// <summary>
    /// The mind power panels reuse these equip positions in OpenInfoView, _XinFaBtnOnClick and the
    /// mind power back case.
    /// </summary>
    private Vector3 _equipLeftHideVector = new Vector3(-100f, -375f, 0f);
    private Vector3 _equipLeftShowVector = new Vector3(566, -375f, 0f);
    private Vector3 _equipRightHideVector = new Vector3(100f, -370f, 0f);
    private Vector3 _equipRightShowVector = new Vector3(-570f, -370f, 0f);
    #endregion


    private GameObject _skillUPObj;
    private GameObject _levelUpBtn;
    private GameObject _equipBtn;
    private GameObject _equipBtnPoint;
    private GameObject _jingMaiBtn;
    private GameObject _starBtn;
    private GameObject _luckBtn;
    private GameObject _xinfaBtn;

    private UIRoleMateBaseInfo _mateBaseInfo;
    private UIRoleMateLevelUPCompoent _mateLevelUpCom;
    private MeridiansComponent _meridansComponent;
    private UIUpGradeComponent _upGradeComp;
    private UIRoleEquipComponent _uiEquipStrengthComp;
    private UIEnitityStarsComponent _starComponent;
    private UIServantChipComponent ServantChipComponent;
    private RoleMindPowerComponent _roleMindPowerComponent;

    /// <summary>
    /// Effects restarted by _SetEffect1, _SetEffect2 and _SetEffect3 when an experience card is
    /// used.
    /// </summary>
    private GameObject _levelUpEffect1;
    private GameObject _levelUpEffect2;
    private GameObject _levelUpEffect3;


    /// <summary>
    /// Grid that holds one HeroHeadItem per servant, rebuilt by _InitRoleList.
    /// </summary>
    private UIGrid _roleListRoot;
    /// <summary>
    /// Template object cloned for each entry in the role list.
    /// </summary>
    private GameObject _roleListItem;
    private List<HeroHeadItem> _roleListItems = new List<HeroHeadItem>();
    private GameObject _selectHeroItem;
    private HeroLevelUPComponent _heroLevelUPComponent;

    private UISprite _element;
    //UI动画
    private GameObject _upStageEffect;
    private GameObject _upColorEffectObj;
    private UIAttributePlusFlowComponent _attribtePlusFlowObj;

    private ushort _selectedID;
    private ulong _selectItemID;

    /// <summary>
    /// Handles for data callbacks; every handle in this class is ended in RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViStreamUInt64, ReceiveDataArtifactProperty> _artifactUpdateCallBack = new ViAsynCallback<ViStreamUInt64, ReceiveDataArtifactProperty>();
    private ViAsynCallback<ReceiveDataItemProperty> _equipSlotUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();
    #endregion
    /// <summary>
    /// Sub-panel currently slid in; set by the button handlers and SetViewType, read by
    /// _InItViewData and _BackBtnOnClick.
    /// </summary>
    RoleBoardCompoentType _type;
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

	/// <summary>
	/// Resolves references by path; Transform.Find returns null for a missing path, so a renamed
	/// child makes the following .gameObject or GetComponent access throw. Child components get
	/// their own AddReference here, and each left or right anchor group is anchored to the top-left
	/// or top-right corner.
	/// </summary>
	public override void AddReference()
	{
		base.AddReference();

        _roleRoot = transform.Find("Role").gameObject;
        _luckBtn = transform.Find("Role/Board/FateBtn").gameObject;
        _mateBaseInfo = transform.Find("MateBasicInfo").GetComponent<UIRoleMateBaseInfo>();
        _mateBaseInfo.AddReference();
        GameObject anchorsLeft = _mateBaseInfo.transform.Find("AnchorsLeft").gameObject;
        this._SetAnchorBase(anchorsLeft, UIAnchor.Side.TopLeft);
        GameObject anchorsRight = _mateBaseInfo.transform.Find("AnchorsRight").gameObject;
        this._SetAnchorBase(anchorsRight, UIAnchor.Side.TopRight);
        _skillUPObj = anchorsRight.transform.Find("Buttons/ButtonSkillUP").gameObject;
        _equipBtn = anchorsRight.transform.Find("Buttons/ButtonEquip").gameObject;
        _equipBtnPoint = _equipBtn.transform.Find("TipPoint").gameObject;
        _levelUpBtn = anchorsRight.transform.Find("Buttons/ButtonLevelUP").gameObject;
        _jingMaiBtn = anchorsRight.transform.Find("Buttons/ButtonJingMai").gameObject;
        _xinfaBtn = anchorsRight.transform.Find("Buttons/ButtonXinFa").gameObject;
        _starBtn = anchorsLeft.transform.Find("RoleInfo/ButtonStar").gameObject;

        _roleListRoot = transform.Find("RoleList/Panel/Grid").GetComponent<UIGrid>();
        _roleListItem = transform.Find("RoleList/Panel/Item").gameObject;



        _expSlider = anchorsLeft.transform.Find("RoleInfo/Exp").GetComponent<UISlider>();
        _expProcessLabel = _expSlider.transform.Find("Level").GetComponent<UILabel>();
        ServantChipComponent = anchorsLeft.transform.Find("RoleInfo/FragCnt").GetComponent<UIServantChipComponent>();
        // The chip component is initialised here once; _BindProcess later gives it the servant to
        // show.
        ServantChipComponent.init();
        

        _playerRoot = transform.Find("Role/Board/PlayerModel").gameObject;
        _levelUpEffect1 = transform.Find("Role/Board/PlayerModel/UP_1").gameObject;
        _levelUpEffect2 = anchorsLeft.transform.Find("RoleInfo/Exp/UP_2").gameObject;
        _levelUpEffect3 = anchorsLeft.transform.Find("RoleInfo/Exp/UP_3").gameObject;

        _mateBaseInfoLeft = anchorsLeft.transform.Find("RoleInfo").gameObject;
        _mateBaseInfoRight = anchorsRight.transform.Find("Buttons").gameObject;

        _starComponent = anchorsLeft.transform.Find("RoleInfo/Stars").GetComponent<UIEnitityStarsComponent>();
        _starComponent.AddReference();
        _skillCompNew = transform.Find("Skills").GetComponent<UISkillCompoent>();
        _skillCompNew.AddReference();
        _skillLeft = _skillCompNew.transform.Find("AnchorsLeft/SkillInfo").gameObject;
        _SetAnchorBase(_skillCompNew.transform.Find("AnchorsLeft").gameObject, UIAnchor.Side.TopLeft);
        _skillRight = _skillCompNew.transform.Find("AnchorsRight/Skill").gameObject;
        _SetAnchorBase(_skillCompNew.transform.Find("AnchorsRight").gameObject, UIAnchor.Side.TopRight);
        _meridansComponent = transform.Find("Meridians").GetComponent<MeridiansComponent>();
        _meridansComponent.AddReference();
        _SetAnchorBase(_meridansComponent.transform.Find("AnchorsRight").gameObject, UIAnchor.Side.TopRight);
        _meridiansRight = _meridansComponent.transform.Find("AnchorsRight/GameObject").gameObject;
        _heroLevelUPComponent = transform.Find("LevelUP").GetComponent<HeroLevelUPComponent>();
        _heroLevelUPComponent.AddReference();
        this._SetAnchorBase(transform.Find("LevelUP/AnchorsRight").gameObject, UIAnchor.Side.TopRight);
        _levelUpRight = transform.Find("LevelUP/AnchorsRight/LevelUP").gameObject;


        _roleBgBtn = transform.Find("Role/Board/PlayerModel/RoleBg").gameObject;
        _roleMindPowerComponent = transform.Find("MindPower").GetComponent<RoleMindPowerComponent>();
        // The callback is handed to the mind power component before its AddReference runs, and the
        // component calls it to open the info view.
        _roleMindPowerComponent.OpenInfoView = OpenInfoView;
        _roleMindPowerComponent.AddReference();
        GameObject anchorRight = _roleMindPowerComponent.transform.Find("AnchorsRight").gameObject;
        _mindPowerRight = _roleMindPowerComponent.transform.Find("AnchorsRight/MindPowerList").gameObject;
        this._SetAnchorBase(anchorRight, UIAnchor.Side.TopRight);
        GameObject anchorLeft = _roleMindPowerComponent.transform.Find("AnchorsLeft").gameObject;
        _mindPowerLeft = _roleMindPowerComponent.transform.Find("AnchorsLeft/RoleInfo").gameObject;
        this._SetAnchorBase(anchorLeft, UIAnchor.Side.TopLeft);
	}

    protected override void _OnServantChanged()
    {
        base._OnServantChanged();
    }
	/// <summary>
	/// Order matters: base.SetData sets _id before every later step reads it, and the role list is
	/// rebuilt before _SetSeleteHeroItemScale marks the selected item in it.
	/// </summary>
	public override void SetData(ulong id)
	{
        base.SetData(id);
        _SetFateBtnPoint();
        _InitRoleList();
        _Show3DModel();
        _InItViewData();
        _SetSeleteHeroItemScale();
        _SetEnableTags();
        _SetStars();
        _SetExp();
        _BindProcess();
        _OpenRoleEffect();
        _SetEquipBtnPoint();

	}

    private void _SetEquipBtnPoint()
    {
    }

    /// <summary>
    /// Exactly the items whose id equals _id are marked as selected; every other item is cleared.
    /// </summary>
    private void _SetSeleteHeroItemScale()
    {
        foreach (HeroHeadItem item in _roleListItems)
        {
            if (this._id == item.GetId())
                item._SetXuanzhongState(true);
            else
                item._SetXuanzhongState(false);
        }
    }

    /// <summary>
    /// Updates only the first item whose id matches the servant on show, then stops.
    /// </summary>
    private void _ChangeHeroItemColor()
    {
        foreach (HeroHeadItem item in _roleListItems)
        {
            if(this._id == item.GetId())
            {
                item.SetColorStruct(this._id);
                break;
            }
        }
    }

    /// <summary>
    /// Every item refreshes its own tip point, not just the selected one.
    /// </summary>
    private void _ChangeHeroItemPoint()
    {
        foreach (HeroHeadItem item in _roleListItems)
        {
           item.SetPointState();
        }
    }

    private void _ChangeHeroItemStar()
    {
        foreach (HeroHeadItem item in _roleListItems)
        {
            if (this._id == item.GetId())
            {
                item.SetHeroStar(this._id);
                break;
            }
        }
    }

    /// <summary>
    /// Copies the list to an array before destroying the item objects, then empties the list so a
    /// rebuild starts from zero.
    /// </summary>
    private void _ClearRoleListItems()
    {
       if(this._roleListItems.Count > 0)
       {
           HeroHeadItem[] list = _roleListItems.ToArray();
           foreach (HeroHeadItem item in list)
           {
               NGUITools.Destroy(item.gameObject);
           }
           _roleListItems.Clear();
       }
    }

    /// <summary>
    /// Builds one head item per entry of the local player's servant list, in list order, from the
    /// template object, and hands each its click callback and servant id. An empty servant list
    /// leaves the grid empty.
    /// </summary>
    private void _InitRoleList()
    {
        _ClearRoleListItems();
       int count = Player.LocalPlayer.Property.ServantInPlayerPropertyList.Count;
       for (int i = 0; i < count; i++)
       {
           ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> node = Player.LocalPlayer.Property.ServantInPlayerPropertyList[i];
           HeroHeadItem item = NGUITools.AddChild(_roleListRoot.gameObject, _roleListItem).GetComponent<HeroHeadItem>();
           item.gameObject.SetActive(true);
           item.SeleteHeroItem = _SeleteHeroItem;
           item.SetData(node.Property.ID.Value);
           _roleListItems.Add(item);
       }
       // Repositioning after all children are added lays out the new items.
       _roleListRoot.repositionNow = true;
       _roleListRoot.Reposition();
    }

    /// <summary>
    /// Clicking the servant already on show does nothing; any other item runs the full SetData,
    /// which also rebuilds the list.
    /// </summary>
    private void _SeleteHeroItem(HeroHeadItem item)
    {
        if (item.GetId() == this._id)
        {
            return;
        }
        else
        {
            this.SetData(item.GetId());
        }
    }



    /// <summary>
    /// Passes the servant's HeroStar to the star row.
    /// </summary>
    void _SetStars()
    {
        _starComponent.SetData(LocalPlayerControler.Instance.GetServantProperty(_id).HeroStar);
    }

    /// <summary>
    /// Sets the sprites of the three child points Point0 to Point2: the first count points get the
    /// first sprite name, the rest the second. With count 2, Point0 and Point1 get the first and
    /// Point2 the second; with count 0, as _GetHeroFateCount returns, all three get the second.
    /// </summary>
    private void _SetFateBtnPoint()
    {
        int count = _GetHeroFateCount();
        for (int i=0;i<3;i++)
        {
            if (i < count)
            {
                _luckBtn.transform.Find("Point"+i).GetComponent<UISprite>().spriteName = "XianFaDianLiang";
            }
            else
            {
                _luckBtn.transform.Find("Point"+i).GetComponent<UISprite>().spriteName = "XianFaWeiDianLiang";
            }
        }
    }
    int _GetHeroFateCount()
    {
        int count = 0;
        return count;
    }

    /// <summary>
    /// Always refreshes base info, then only the sub-panel named by _type; COMP_Info and
    /// COMP_Artifact have nothing more to refresh here.
    /// </summary>
    void _InItViewData()
    {
        _mateBaseInfo.SetData(this._id);
        switch (_type)
        {
            case RoleBoardCompoentType.COMP_Info:
                break;
            case RoleBoardCompoentType.COMP_SKILL:
                _skillCompNew.SetData(_id);
                break;
            case RoleBoardCompoentType.COMP_Meridians:
                _meridansComponent.SetData(_id);
                break;
            case RoleBoardCompoentType.CoMP_MateLevelUP:
                _heroLevelUPComponent.SetData(_id);
                break;
            case RoleBoardCompoentType.COMP_Artifact:
                break;
            case RoleBoardCompoentType.COMP_MindPower:
                _roleMindPowerComponent.SetData(_id);
                break;
        }


    }

    /// <summary>
    /// The meridian tip shows when _IsGatherAll is true or the bag holds a decoration for the
    /// servant's template id; the star tip follows _IsCanStarUP.
    /// </summary>
    void _SetEnableTags()
    {
        _jingMaiBtn.transform.Find("TipPoint").gameObject.SetActive(_IsGatherAll() || LocalPlayerControler.Instance.IsHaveDecorationInBAG(LocalPlayerControler.Instance.GetServantProperty(this._id).TemplateID));
        _starBtn.transform.Find("TipPoint").gameObject.SetActive(_IsCanStarUP());
    }



    /// <summary>
    /// Wires every button and the model background, forwards to each sub-component, and attaches
    /// the list callbacks; RemoveEventListener undoes the attaches and the sub-component listeners.
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_skillUPObj).onClick = _SkillLevelUpBtnOnClick;
        UIEventListener.Get(_levelUpBtn).onClick = _LevelUPBtnOnClick;
        UIEventListener.Get(_equipBtn).onClick = _EquipBtnOnClick;
        UIEventListener.Get(_jingMaiBtn).onClick = _JingMaiBtnOnClick;
        UIEventListener.Get(_starBtn).onClick = _StarBtnOnClick;
        UIEventListener.Get(_luckBtn).onClick = _LuckBtnOnClick;
        UIEventListener.Get(_xinfaBtn).onClick = _XinFaBtnOnClick;
        UIEventListener.Get(_roleBgBtn).onClick = _RoleBgBtnOnClick;
        UIEventListener.Get(_roleBgBtn).onDrag = _RoleBgBtnOnDrag;
        _mateBaseInfo.AddEventListener();
        _meridansComponent.AddEventListener();
        _heroLevelUPComponent.AddEventListener();
        _skillCompNew.AddEventListener();
        _roleMindPowerComponent.AddEventListener();
        // Any change to the servant list runs _OnLevelUpdateCallBack; item list updates run
        // _EquipSlotUpdateCallBack.
        Player.LocalPlayer.Property.ServantInPlayerPropertyList.CallbackList.Attach(this._levelUpdateCallBack, _OnLevelUpdateCallBack);
        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(this._equipSlotUpdateCallBack, this._EquipSlotUpdateCallBack);
    }

    /// <summary>
    /// Refreshes the equip tip and every head item's tip point when an artifact changes.
    /// </summary>
    private void _ArtifactUpdateCallBack(uint eventID, ViStreamUInt64 key, ReceiveDataArtifactProperty node)
    {
        _SetEquipBtnPoint();
        _ChangeHeroItemPoint();
    }

    protected override void _OnPackageChanged()
    {
        base._OnPackageChanged();
    }

    /// <summary>
    /// Stops when the chip check fails. Otherwise records the current fight power, sends the
    /// star-up request for the servant's template id, and after one second calls
    /// _ShowUPStarAttribute through Invoke, which looks the method up by its name string, so
    /// renaming it breaks the call silently.
    /// </summary>
    private void _StarBtnOnClick(GameObject go)
    {
        if (!LocalPlayerControler.Instance.IsChipEnoughForStarUP(this._id, true))
            return;
        int star = _GetStarAttributesStructID() + 1;
        uint id = (uint)_GetServantTempleteID();
        oldFightPower = LocalPlayerControler.Instance.GetServantProperty(_id).FightPower;
        PlayerCellInvoker.LevelUpServantStar(Player.LocalPlayer, id);
        Invoke("_ShowUPStarAttribute", 1.0f);
    }

    /// <summary>
    /// Opens the fate window as a child of this controller, then gives it the servant id.
    /// </summary>
    private void _LuckBtnOnClick(GameObject go)
    {
        _GetController().PopChild(WndModuleDefine.WNDMODULE.WND_ROLEFATE);
        AllWndInstance.Instance.RoleFateWndInstance.SetData(this._id);
    }

    /// <summary>
    /// Tells the level-up component that an experience item was bought; OnUseExpCard clears the
    /// flag again.
    /// </summary>
    public void ResponePlayerBuyExpItem()
    {
        _heroLevelUPComponent._SetIsBuyExpItem(true);
    }

    /// <summary>
    /// Switching the object off and then on restarts the effect even when it is already active.
    /// </summary>
    void _SetEffect1()
    {
        _levelUpEffect1.SetActive(false);
        _levelUpEffect1.SetActive(true);
    }

    void _SetEffect2()
    {
        _levelUpEffect2.SetActive(false);
        _levelUpEffect2.SetActive(true);
    }


    void _SetEffect3()
    {
        _levelUpEffect3.SetActive(false);
        _levelUpEffect3.SetActive(true);
    }


    void _ShowStarAttaributeUPEffect(int startAttributeID)
    {
    }

    /// <summary>
    /// Stores the attribute type and the gain rather than the new value; value 100 and newValue 130
    /// give AttributeValue 30.
    /// </summary>
    AttributeUpData _CreateAttributePlusData(int type, int value, int newValue)
    {
        AttributeUpData datas = new AttributeUpData();
        datas.AttributeType = type;
        datas.AttributeValue = newValue - value;
        return datas;
    }

    /// <summary>
    /// Rank table IDs are read as template * 1000 + rank, so ID 12005 counts as rank 5 for template
    /// 12. The highest rank found for this servant's template, starting from 1, is the cap; a
    /// servant already at or above it gets notice text 556 and the panel stays closed.
    /// </summary>
    private void _JingMaiBtnOnClick(GameObject go)
    {
        ServantInPlayerProperty prop = LocalPlayerControler.Instance.GetServantProperty(_id);
        int templeteID = (int)prop.TemplateID;
        int maxRankID = 1;
        foreach (var item in ViSealedDB<GameUnitRankStruct>.Datas)
        {
            if ((item.ID / 1000) == templeteID)
            {
                int rankID = item.ID % 1000;
                if (rankID > maxRankID)
                    maxRankID = rankID;              
            }  
        }
        if (prop.HeroRank >= maxRankID)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(556));
            return;
        }
        // Only when below the cap: the button bar slides out after 0.1 s while the meridian panel
        // slides in, then the panel is filled for this servant.
        _type = RoleBoardCompoentType.COMP_Meridians;
        iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", this._mateBaseInfoRightHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_meridiansRight, iTween.Hash("position", this._meridiansRightShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        _meridansComponent.SetData(_id);
    }

    /// <summary>
    /// Slides both base info halves out after 0.1 s and both skill halves in at once, then fills
    /// the skill component; the right half's tween calls ShowSkillRightFinish by name when it ends.
    /// </summary>
    void _SkillLevelUpBtnOnClick(GameObject go)
    {
        _type = RoleBoardCompoentType.COMP_SKILL;
        iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", this._mateBaseInfoRightHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(this._mateBaseInfoLeft, iTween.Hash("position", this._mateBaseInfoLeftHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_skillLeft, iTween.Hash("position", this._skillLeftShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_skillRight,
        iTween.Hash(
            "position", this._skillRightShowVector3,
            "time", 0.2f,
            "easetype", iTween.EaseType.easeInCubic,
            "islocal", true,
            "oncompletetarget", gameObject,
            "oncomplete", "ShowSkillRightFinish"
        ));
        _skillCompNew.SetData(this._id);
    }
    /// <summary>
    /// Disabling and re-enabling the panel once the slide has ended makes NGUI set it up again at
    /// its new position.
    /// </summary>
    void ShowSkillRightFinish()
    {
        var pan = _skillRight.transform.Find("Anchor/AnchorCenter/Panel").GetComponent<UIPanel>();
        pan.enabled = false;
        pan.enabled = true;
    }
    /// <summary>
    /// Each drag event turns the pet a fixed 6 degrees about its Y axis, opposite in sign to the
    /// horizontal drag; the drag's size is ignored and a purely vertical drag turns nothing.
    /// </summary>
    private void _RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        if(delta.x < 0)
        {
            _pet.transform.Rotate(new Vector3(0, 6f, 0));
        }else if(delta.x > 0)
        {
            _pet.transform.Rotate(new Vector3(0, -6f, 0));
        }
    }
    /// <summary>
    /// A click starts the three-clip sequence only when no sequence is running and a model with an
    /// Animator is on show.
    /// </summary>
    private void _RoleBgBtnOnClick(GameObject go)
    {
        if (!SpecialActionIsPlaying && _animator != null)
        {  //play another action - waiting animation
            StartCoroutine(PlayIdle());
            SpecialActionIsPlaying = true;
        }
    }
    /// <summary>
    /// Plays Skill01, Skill02 and Skill03 in turn, waiting each clip's length as looked up for the
    /// current prefab, then cross-fades to Show over 0.25 s and frees the flag for the next click.
    /// </summary>
    IEnumerator PlayIdle()
    {
        _animator.Play("Skill01");
        float length1 = cCharacterManager.GetAnimationLenght(prefabName, "Skill01");
        yield return new WaitForSeconds(length1);
        _animator.Play("Skill02");
        float length2 = cCharacterManager.GetAnimationLenght(prefabName, "Skill02");
        yield return new WaitForSeconds(length2);
        _animator.Play("Skill03");
        float length3 = cCharacterManager.GetAnimationLenght(prefabName, "Skill03");
        yield return new WaitForSeconds(length3);
        _animator.CrossFade("Show", 0.25f);
        SpecialActionIsPlaying = false;

    }
    //break the play and restore to idle waiting
    IEnumerator PlayIdle(Animator anim, float animLength)
    {
        yield return new WaitForSeconds(animLength);
        _animator.Play("Show");
        SpecialActionIsPlaying = false;
    }

    /// <summary>
    /// Plays Skill20 once and returns to Show after that clip's length; the flag blocks background
    /// clicks meanwhile. _ChangeModel calls this for each model it shows.
    /// </summary>
    public void PlayAnimator()
    {
        float animLength = cCharacterManager.GetAnimationLenght(prefabName, "Skill20");
        if (_animator != null)
        {
            _animator.Play("Skill20");
        }
        StartCoroutine(PlayIdle(_animator, animLength));
        SpecialActionIsPlaying = true;
    }
    /// <summary>
    /// Called back by the mind power component: slides the base info left half out after 0.1 s and
    /// the mind power left half in; the tween calls ShowMindPowerLeftFinish by name when it ends.
    /// </summary>
    void OpenInfoView()
    {
        iTween.MoveTo(_mateBaseInfoLeft, iTween.Hash("position", _mateBaseInfoLeftHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_mindPowerLeft,
        iTween.Hash(
            "position", this._equipLeftShowVector,
            "time", 0.2f,
            "easetype", iTween.EaseType.easeInCubic,
            "islocal", true,
            "oncompletetarget", gameObject,
            "oncomplete", "ShowMindPowerLeftFinish"
        ));
    }
    /// <summary>
    /// Marks the attribute panel dirty once the slide has ended so NGUI redraws it.
    /// </summary>
    void ShowMindPowerLeftFinish()
    {
        var pan = _mindPowerLeft.transform.Find("RightAttr/Panel").GetComponent<UIPanel>();
        pan.SetDirty();
    }
    void _XinFaBtnOnClick(GameObject go)
    {
        // Open Mentalbook
        if (!AllWndInstance.Instance.MainWndInstance.checkFunctionIsOpen(LevelLimitType.LIMIT_TYPE_MENTAL_BOOK, true))
        {
            return;
        }
        // Reached only when the function is open; the check is told to report the result itself
        // through its second argument being true.
        _type = RoleBoardCompoentType.COMP_MindPower;
        iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_mindPowerRight, iTween.Hash("position", _equipRightShowVector, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        _roleMindPowerComponent.SetData(_id);
    }

    /// <summary>
    /// Only shows a notice with UI text 100; no panel is opened and _type is not changed.
    /// </summary>
    void _EquipBtnOnClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(100).Name);
        

    }

    /// <summary>
    /// Marks the equip list panel dirty and lays its grid out again.
    /// </summary>
    public void ShowEquipRightFinish()
    {
        _equipRight.transform.Find("EquipList/Panel").GetComponent<UIPanel>().SetDirty();
        _equipRight.transform.Find("EquipList/Panel/Grid").GetComponent<UIGrid>().repositionNow = true;
        _equipRight.transform.Find("EquipList/Panel/Grid").GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Slides the button bar out after 0.1 s and the level-up panel in, then fills the level-up
    /// component.
    /// </summary>
    void _LevelUPBtnOnClick(GameObject go)
    {
        _type = RoleBoardCompoentType.CoMP_MateLevelUP;
        iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        iTween.MoveTo(_levelUpRight, iTween.Hash("position", _levelUpRightShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
        _heroLevelUPComponent.SetData(_id);
    }

    private void _ShowUPStarAttribute()
    {
    }

    /// <summary>
    /// Ends all five callback handles and detaches every sub-component listener.
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        this._levelUpdateCallBack.End();
        this._equipSlotUpdateCallBack.End();
        this._rankUpdateCallBack.End();
        this._entityStarUpdateCallBack.End();
        this._artifactUpdateCallBack.End();
        _mateBaseInfo.RemoveEventListener();
        _meridansComponent.RemoveEventListener();
        _heroLevelUPComponent.RemoveEventListener();
        _skillCompNew.RemoveEventListener();
        _roleMindPowerComponent.RemoveEventListener();
    }

    /// <summary>
    /// Any item list update refreshes the tip points, the chip display and every head item's tip.
    /// </summary>
    private void _EquipSlotUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
    {
        _SetEnableTags();
        _BindProcess();
        _ChangeHeroItemPoint();
    }
    /// <summary>
    /// Returns the servant's template id as an int.
    /// </summary>
    int _GetServantTempleteID()
    {
        int id = 0;
        id = (int)LocalPlayerControler.Instance.GetServantProperty(_id).TemplateID;
        return id;
    }

    # region Back

    /// <summary>
    /// Reverses whichever sub-panel _type names; in COMP_Info the board itself goes back through
    /// the parent controller. Each case returns the base info halves to their show positions, and
    /// _type is reset to COMP_Info afterwards in every case.
    /// </summary>
    public void _BackBtnOnClick(GameObject go)
    {
        switch (_type)
        {
            case RoleBoardCompoentType.COMP_Info:
                _GetController().GetParent().Back();
                break;
            case RoleBoardCompoentType.COMP_SKILL:
                iTween.MoveTo(_skillLeft, iTween.Hash("position", _skillLeftHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_skillRight, iTween.Hash("position", _skillRightHideVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoLeft,
                    iTween.Hash("position", _mateBaseInfoLeftShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true,
                                "oncompletetarget", gameObject,
                "oncomplete", "__mateBaseInfoLeftFinsh"
                    ));
                break;
            case RoleBoardCompoentType.COMP_Artifact:
                iTween.MoveTo(_equipLeft, iTween.Hash("position", _equipLeftHideVector, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_equipRight, iTween.Hash("position", _equipRightHideVector, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoLeft,
                        iTween.Hash("position", _mateBaseInfoLeftShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true,
                                    "oncompletetarget", gameObject,
                    "oncomplete", "__mateBaseInfoLeftFinsh"
                        ));
                break;
            case RoleBoardCompoentType.COMP_Meridians:
                iTween.MoveTo(_meridiansRight, iTween.Hash("position", _meridiansRightHideVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightShowVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                break;
            case RoleBoardCompoentType.CoMP_MateLevelUP:
                iTween.MoveTo(_levelUpRight, iTween.Hash("position", _levelUpRightHideVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightShowVector3, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                break;
            case RoleBoardCompoentType.COMP_MindPower:
                iTween.MoveTo(_mindPowerLeft, iTween.Hash("position", _equipLeftHideVector, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mindPowerRight, iTween.Hash("position", _equipRightHideVector, "delaytime", 0.1f, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoRight, iTween.Hash("position", _mateBaseInfoRightShowVector3, "time", 0.2f, "easetype", iTween.EaseType.easeInCubic, "islocal", true));
                iTween.MoveTo(_mateBaseInfoLeft,
                              iTween.Hash(
                              "position", _mateBaseInfoLeftShowVector3,
                              "time", 0.2f,
                              "easetype", iTween.EaseType.easeInCubic,
                              "islocal", true,
                              "oncompletetarget", gameObject,
                              "oncomplete", "__mateBaseInfoLeftFinsh"
                ));
                // The mind power component is also told it is closed.
                _roleMindPowerComponent.SetIsOpen(false);
                break;
        }
        _type = RoleBoardCompoentType.COMP_Info;
    }
    /// <summary>
    /// Called by name when the base info left half has slid back; marks its attribute panel dirty
    /// so NGUI redraws it.
    /// </summary>
    void __mateBaseInfoLeftFinsh()
    {
        var pan = _mateBaseInfoLeft.transform.Find("RightAttr/Panel").GetComponent<UIPanel>();
        pan.SetDirty();
    }

    # endregion

    int _GetStarAttributesStructID()
    {
        return LocalPlayerControler.Instance.GetStarAttributesStructID(this._id);
    }

    private int _GetPlayerOccupation()
    {
        return LocalPlayerControler.Instance.GetOccupation();
    }

    /// <summary>
    /// Finds the servant's hero record by template id and returns the ID of the item its ChipID
    /// points to.
    /// </summary>
    private int _GetChipTempleteID()
    {
        ItemStruct chipStruct = new ItemStruct();
        uint heroTemplateID = LocalPlayerControler.Instance.GetServantProperty(_id).TemplateID;
        HeroStruct herostruct = ViSealedDB<HeroStruct>.Data(heroTemplateID);
        chipStruct = herostruct.ChipID.Data;
        return chipStruct.ID;
    }

    #region Model

    /// <summary>
    /// Points the chip display at the servant on show.
    /// </summary>
    private void _BindProcess()
    {
        ServantChipComponent.SetData(_id, AllWndInstance.Instance.RoleBoardInstance);
    }

    /// <summary>
    /// Destroys the player object when one exists.
    /// </summary>
    private void _Destroy()
    {
        if (_player != null)
            NGUITools.Destroy(_player);
    }

    private void _Show3DModel()
    {
        _ChangeModel(_id);
    }

    /// <summary>
    /// Linear search of the local player's servants by id, compared as long; when none matches it
    /// returns a new, empty property, so callers get default field values rather than null.
    /// </summary>
    ServantInPlayerProperty _getServant(ulong id)
    {
        for (int i = 0; i < LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array.Count; ++i)
        {
            if (LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property.ID.Value == (long)id)
            {
                return LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList[i].Property;
            }
        }
        return new ServantInPlayerProperty();
    }

    /// <summary>
    /// Looks up the hero record for the servant's template id.
    /// </summary>
    HeroStruct _GetPet(ulong id)
    {
        ServantInPlayerProperty servantInPlayerProperty = _getServant(id);
        uint templateServant = servantInPlayerProperty.TemplateID;
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(templateServant);
        return heroStruct;
    }

    void _SetPlayerModel(bool bActive)
    {
        if (_player != null)
        {
            _player.gameObject.SetActive(bActive);
        }
    }

    void _SetPetModel(bool bActive)
    {
        if (_pet != null)
        {
            _pet.gameObject.SetActive(bActive);
        }
    }

    /// <summary>
    /// Loads an object by name from the NPC resources and returns it.
    /// </summary>
    private GameObject _GetPlay(string name)
    {
        GameObject _naicha = ResourceModule.LoadGameObject(name, ResType.T_NPC);
        return _naicha;
    }

    /// <summary>
    /// Hides the player object and shows the pet. An empty prefab name returns early and leaves the
    /// previous pet in place. Otherwise the prefab is loaded once into _models, every other cached
    /// model is hidden, and the chosen one is placed under _playerRoot with fixed rotation,
    /// position and scale before its animation starts.
    /// </summary>
    void _ChangeModel(ulong idx)
    {
        _SetPlayerModel(false);
        _SetPetModel(true);

        HeroStruct heroStruct = _GetPet(idx);
        string prefabNames = heroStruct.PrefabName;

        if (string.IsNullOrEmpty(prefabNames))
        {
            return;
        }
        prefabName = prefabNames;

        if (!_models.ContainsKey(prefabNames))
        {
            _models.Add(prefabNames, ResourceModule.LoadGameObject(prefabNames, ResType.T_NPC));
        }
        foreach (var obj in _models)
        {
            if (!prefabNames.Equals(obj.Key))
            {
                obj.Value.SetActive(false);
            }
        }
        _pet = _models[prefabNames];
        // Turned 180 degrees about Y, moved to (-160, -160, -400) and scaled 200 times in
        // _playerRoot's local space.
        _pet.transform.parent = _playerRoot.transform;
        float rotation = 180;
        _pet.transform.localRotation = Quaternion.Euler(0, rotation, 0);
        _pet.gameObject.SetActive(true);
        _animator = _pet.GetComponent<Animator>();
        _pet.transform.localPosition = new Vector3(-160f, -160f, -400f);
        _pet.transform.localScale = new Vector3(200f, 200f, 200f);
        // Every child must share _playerRoot's layer, hence the recursive walk.
        SeLayerRecursively(_pet, _playerRoot.layer);
        float factor = cCharacterManager.Instance.GetCharacterCameraFactor((uint)idx);
        // AlwaysAnimate keeps the Animator updating even while no camera sees the model.
        _animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
        PlayAnimator();
    }

    /// <summary>
    /// Depth-first: sets the object's layer, then each child's in index order.
    /// </summary>
    private void SeLayerRecursively(GameObject obj,int value)
    {
        obj.layer = value;
        for(int i=0;i<obj.transform.childCount;i++)
        {
            Transform child = obj.transform.GetChild(i);
            SeLayerRecursively(child.gameObject, value);
        }
    }
    /// <summary>
    /// Puts the player object and every descendant on layer 0.
    /// </summary>
    private void _SetModelLayer()
    {
        if (_player != null)
        {
            Transform[] ts = _player.GetComponentsInChildren<Transform>();
            foreach (Transform t in ts)
                t.gameObject.layer = 0;
        }
    }

    # endregion

    #region Callbacks
    /// <summary>
    /// Rank changes refresh the skill component through _BindRank.
    /// </summary>
    private void _OnRankUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _BindRank();
    }

    private ViAsynCallback<ViReceiveDataNode, object> _rankUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _levelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _entityStarUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();

    /// <summary>
    /// Refreshes stars and the selected head item's colour and star, the quality glow and every tip
    /// point, then rebuilds the whole head list, marks the selection again, and finally refreshes
    /// base info.
    /// </summary>
    private void _OnLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetStars();
        _ChangeHeroItemColor();
        _ChangeHeroItemStar();
        _OpenRoleEffect();
        _ChangeHeroItemPoint();
        _InitRoleList();
        _SetSeleteHeroItemScale();
        _mateBaseInfo.SetData(_id);
    }

    /// <summary>
    /// Star changes refresh only the star row.
    /// </summary>
    private void _OnEntityStarUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetStars();
    }
    #endregion

    protected override void _OnShengShuiChanged()
    {
        base._OnShengShuiChanged();
    }

    /// <summary>
    /// Returns false, so the meridian tip depends only on the decoration check in _SetEnableTags.
    /// </summary>
    private bool _IsGatherAll()
    {
        return false;
    }

    /// <summary>
    /// Off then on restarts the effect.
    /// </summary>
    private void _ShowUpGradeEffect()
    {
        _upColorEffectObj.SetActive(false);
        _upColorEffectObj.SetActive(true);
    }

    /// <summary>
    /// Effects 1 and 3 always replay and the bought flag is cleared; effect 2 and the level label
    /// change only when the new level is higher than the old one. The item id goes to the level-up
    /// component and the bar animates from old to new progress.
    /// </summary>
    public void OnUseExpCard(uint uiLevel1, uint uiLevel2, uint uiExp1, uint uiExp2, uint uiItemID)
    {
        _SetEffect1();
        _SetEffect3();
        _heroLevelUPComponent._SetIsBuyExpItem(false);
        _heroLevelUPComponent._SetItemId(uiItemID);
        _ChangeExpAnmation(uiLevel1, uiLevel2, uiExp1, uiExp2);
        if (uiLevel2 > uiLevel1)
        {
            _SetEffect2();
            _SetLevelLabel(uiLevel2);
        }
    }

    /// <summary>
    /// Both ends are fractions of the new level's ServantExp, with decimal division so small values
    /// are not truncated. With 200 needed, 50 before and 150 after at the same level the bar runs
    /// from 0.25 to 0.75 in 0.5 s; after a level-up it starts at 0. With ServantExp 0 both ends
    /// stay 0.
    /// </summary>
    void _ChangeExpAnmation(uint uiLevel1, uint uiLevel2, uint uiExp1, uint uiExp2)
    {
        float startValue = 0f;
        float endValue = 0f;
        LevelStruct levelStruct = ViSealedDB<LevelStruct>.Data(uiLevel2);
        if (levelStruct.ServantExp > 0)
        {
            endValue = (float)((decimal)uiExp2 / levelStruct.ServantExp);
            if (uiLevel2 > uiLevel1)
            {
                startValue = 0f;
            }
            else
            {
                startValue = (float)((decimal)uiExp1 / levelStruct.ServantExp);
            }
        }
        // One second per full bar of change.
        float time = (endValue - startValue) * 1;
        iTween.ValueTo(gameObject, iTween.Hash("from", startValue, "to", endValue, "time", time, "onupdatetarget", gameObject, "onupdate", "_SetSliderValue"));
    }

    /// <summary>
    /// Receives each step from the iTween ValueTo, found by name.
    /// </summary>
    void _SetSliderValue(float value)
    {
        _expSlider.value = value;
    }


    /// <summary>
    /// Fills the bar with current experience over the amount the current level needs; 30 of 120
    /// gives 0.25, and a level needing 0 leaves it empty.
    /// </summary>
    void _SetExp()
    {
        ServantInPlayerProperty servant = LocalPlayerControler.Instance.GetServantProperty(this._id);
        long exp = servant.HeroExp;
        int level = servant.HeroLevel;
        LevelStruct levelStruct = ViSealedDB<LevelStruct>.Data(level);
        float per = 0f;
        if (levelStruct.ServantExp > 0)
        {
            per = (float)((decimal)exp / levelStruct.ServantExp);
        }
        _SetSliderValue(per);
        _SetLevelLabel((uint)level);
    }
    /// <summary>
    /// Shows the level as "LV." followed by the number, for example LV.12.
    /// </summary>
    void _SetLevelLabel(uint level)
    {
        _expProcessLabel.text = string.Format("LV.{0}", level);
    }
    void _SetLabelValue(UILabel label, string text)
    {
        if (label != null)
            label.text = text;
    }

    /// <summary>
    /// The quality rank comes from the colour record for the servant's HeroRank; of the five glow
    /// objects numbered 1 to 5 only the one equal to that rank is active, and a rank outside 1 to 5
    /// leaves all five off.
    /// </summary>
    void _OpenRoleEffect()
    {
        int rank = ViSealedDB<ColorStruct>.Data(LocalPlayerControler.Instance.GetServantProperty(_id).HeroRank).Rank;
        for(int i = 1; i<6;i++)
        {
           if(i == rank)
           {
               transform.Find("Role/Board/PlayerModel/PinZhiGuangYun_"+i).gameObject.SetActive(true);
           }
           else
           {
               transform.Find("Role/Board/PlayerModel/PinZhiGuangYun_" + i).gameObject.SetActive(false);
           }
        }
    }
    /// <summary>
    /// Sends the role board window back.
    /// </summary>
    void _OnCloseGatherWay()
    {
        AllWndInstance.Instance.RoleBoardInstance.Back();
    }

    #region  Hand Weapon Dummy
    /// <summary>
    /// Depth-first search for the two hand nodes, descending into children only while either field
    /// is still null. Neither field is cleared here, so values from an earlier search stay and a
    /// node that matches neither name keeps its old value.
    /// </summary>
    private void GetHandWeaponDummyObject(GameObject _node)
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
        if (RightHandWeaponLinkDummy == null || LeftHandWeaponLinkDummy == null)
        {
            if (_node.transform.childCount > 0)
            {
                for (int i = 0; i < _node.transform.childCount; ++i)
                {//search through all childs
                    GetHandWeaponDummyObject(_node.transform.GetChild(i).gameObject);
                }
            }
        }
        else
        {
            return;
        }
    }
    #endregion

    private void _DestroyBoxs()
    {
    }

    private bool _IsBoxsInited()
    {
        return false;
    }
    

    private void _StartFlow()
    {
        _flowIngStatus = AnimPlayStatus.Break;
    }

    private void _StartReflesh()
    {
        _refleshStatus = AnimPlayStatus.Break;
    }

    private void _EndReflesh()
    {
        _refleshStatus = AnimPlayStatus.End;
    }

    /// <summary>
    /// Does nothing unless _element has been assigned; otherwise shows the icon for the servant's
    /// hero element type.
    /// </summary>
    private void _BindElement()
    {
        if (_element != null)
        {
            _element.spriteName = _GetHeroElementIconName(ViSealedDB<HeroStruct>.Data(LocalPlayerControler.Instance.GetServantProperty(this._id).TemplateID).ElementType);
        }
    }

    /// <summary>
    /// Element codes 1 to 4 each map to one sprite name; any other code gives an empty name.
    /// </summary>
    private string _GetHeroElementIconName(int element)
    { 
        switch(element)
        {
            case 3:
                return "huo";
            case 1:
                return "di";
            case 2:
                return "shui";
            case 4:
                return "feng";
            default:
                return System.String.Empty;
        }
    }

    /// <summary>
    /// Refreshes the skill component for the servant on show when it exists.
    /// </summary>
    private void _BindRank()
    {
        int rank = 1;
        rank = LocalPlayerControler.Instance.GetServantProperty(this._id).HeroRank;
        if (rank == 0)
            rank = 1;
        if (_skillCompNew != null)
        {
            _skillCompNew.SetData(this._id);
        }
    }

    /// <summary>
    /// Detaches and destroys each registered component, then clears the dictionary after the loop,
    /// since changing it while enumerating its keys would throw.
    /// </summary>
    public void Destroy()
    {
        // Destroy each component
        foreach (var key in _comDic.Keys)
        {
            _comDic[key].transform.parent = null;
            NGUITools.Destroy(_comDic[key].gameObject);
        }
        _comDic.Clear();
    }

    /// <summary>
    /// Registered components keyed by panel type; Destroy empties it.
    /// </summary>
    private Dictionary<RoleBoardCompoentType, UIRoleBoardLeftBase> _comDic = new Dictionary<RoleBoardCompoentType, UIRoleBoardLeftBase>();
    private List<GameObject> _btnList = new List<GameObject>();
    private enum AnimPlayStatus
    { 
        Start, Break, Back, End
    }


    /// <summary>
    /// Sets _type without moving any panel, so the next SetData and back press act on the given
    /// type.
    /// </summary>
    public void SetViewType(RoleBoardCompoentType type)
    {
        _type = type;
    }
}
