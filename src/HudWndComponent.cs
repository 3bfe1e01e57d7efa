/*
 * Main HUD panel for the local player: it finds its widgets by child path, wires button clicks and
 * property-change callbacks, and refreshes level, experience, icon, name and the top banner on
 * Show. AddReference must run before AddEventListener and Show, since both use the found objects
 * directly. Most clicks open windows or walk the player to an NPC, and the main button toggles two
 * button groups. Experience appears three ways at once: a slider, a UIExpComponent with an
 * "exp/required" label, and a damped value.
 */
using UnityEngine;
using System;

public class HudWndComponent : BaseWindow
{
    GameObject _bloodRoot;
    GameObject _goMainButton;
    GameObject _goButtonsUP;
    GameObject _goButtonsLEFT;
    GameObject _goBloodBtn;
    GameObject _goRoleBtn;
    GameObject _goChat;
    GameObject _goPackackBtn;
    GameObject _goRoleBoardBtn;
    GameObject _goEquipBtn;
    GameObject _goCopyBtn;
    GameObject _goMateBtn;
    GameObject _goCaveBtn;

    private UIRoleComponent _roleHP;

    private UIDampTemplate _expDamp;
    private UISlider _expSlider;
    

    private UILabel _coinLabel;
    private UILabel _levelLabel;
    private UILabel _diamondLabel;
    private UILabel _vipLabel;

    private UISprite _roleIcon;
    private UILabel _roleNameLabel;
    private UIExpComponent _exp2 = null;

    private TopBannerCommonent _topBannerComp;

    GameObject _goMailBtn;
    GameObject _goSystemSetBtn;
    GameObject _goRankBtn;

    GameObject _goRechargeBtn;
    GameObject _goShopBtn;
    GameObject _goRewardBtn;
    GameObject _goActivityBtn;

    private  static readonly string _normalLabelPrefabName = "P_UIRoleHintRoot";

    private ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    /// <summary>
    /// The level, exp and package handles are attached in _AddEventListener and ended in
    /// RemoveEventListener.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> _levelUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _expUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _vipUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ReceiveDataItemProperty> _packageSlotUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();
    private ViAsynCallback<ViReceiveDataNode, object> _CaveResourcePropertyCallback = new ViAsynCallback<ViReceiveDataNode, object>();

    public HudWndComponent()
        : base()
    {
    }

    public override void Show()
    {
        base.Show();
        _Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        _AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Ends the three handles attached in _AddEventListener and drops the top banner's
        // delegates. The click handlers stay assigned on their buttons.
        _levelUpdateCallBack.End();
        _expUpdateCallBack.End();
        _packageSlotUpdateCallBack.End();
        _topBannerComp.RemoveDelegate();
    }

    void Start()
    {
    }

    private void Update()
    {

    }

    void _AddReference()
    {
		// Each lookup here throws if its path is missing from the prefab, so the hierarchy and
		// these strings must change together.
		_goMainButton = transform.Find("AnchorBottomRight/BottomRight").gameObject;
		_goButtonsUP = transform.Find("AnchorBottomRight/BottomsUP").gameObject;
		_goButtonsLEFT = transform.Find("AnchorBottomRight/BottomsLeft").gameObject;
		_bloodRoot = transform.Find("AnchorTopLeft/BloodRoot").gameObject;
		_goBloodBtn = transform.Find("AnchorBottomRight/BottomsUP/BottomsUP0").gameObject;
        _goMateBtn = transform.Find("AnchorBottomRight/BottomsUP/BottomsUP1").gameObject;
		_goChat = transform.Find("AnchorBottomLeft/BottomChat").gameObject;
        _roleHP = transform.Find("AnchorTopLeft/RoleInfo").GetComponent<UIRoleComponent>();
        _goPackackBtn = transform.Find("AnchorBottomRight/BottomsLeft/PackageBtn").gameObject;
        _goRoleBoardBtn = transform.Find("AnchorBottomRight/BottomsLeft/ButtonRoleBoard").gameObject;
        _goEquipBtn = transform.Find("AnchorBottomRight/BottomsLeft/EquipBtn").gameObject;
        _goCopyBtn = transform.Find("AnchorTopRight/TopRight/Copy").gameObject;
        // The copy entry starts hidden; _goCaveBtn is likewise hidden at the end of this method.
        _goCopyBtn.gameObject.SetActive(false);

        _goCaveBtn = transform.Find("AnchorTopRight/TopRight/Cave").gameObject;
        _diamondLabel = transform.Find("AnchorTopLeft/TopInfo/Diamond/Label").GetComponent<UILabel>();

        _coinLabel = transform.Find("AnchorTopLeft/TopInfo/Coin/Label").GetComponent<UILabel>();

        // These lookups are relative to _AnchorTopLeftObj rather than this transform, so that
        // object must be set before this runs. AddReference calls base.AddReference first.
        _levelLabel = _AnchorTopLeftObj.transform.Find("RoleInfo/Level/Label").GetComponent<UILabel>();
        _vipLabel = _AnchorTopLeftObj.transform.Find("RoleInfo/VIP/Label").GetComponent<UILabel>();
        _goMailBtn = _AnchorTopLeftObj.transform.Find("Buttons2/MailBtn").gameObject;
        _goSystemSetBtn = _AnchorTopLeftObj.transform.Find("Buttons2/SystemSetBtn").gameObject;
        _goRankBtn = _AnchorTopLeftObj.transform.Find("Buttons2/RankBtn").gameObject;

        _goShopBtn = _AnchorTopLeftObj.transform.Find("Buttons/ShopBtn").gameObject;
        _goRewardBtn = _AnchorTopLeftObj.transform.Find("Buttons/RewardBtn").gameObject;
        _goRechargeBtn = _AnchorTopLeftObj.transform.Find("Buttons/RechargeBtn").gameObject;
        _goActivityBtn = _AnchorTopLeftObj.transform.Find("Buttons/ActivityBtn").gameObject;
        
        
        // The role component is initialised and the exp damp gets its references here, before Show
        // or any data update uses them.
        _roleHP.Init();
        _expDamp = _AnchorTopLeftObj.transform.Find("RoleInfo/ExpRoot").GetComponent<UIDampTemplate>();
        _expDamp.AddReference();
		_expSlider = transform.Find("AnchorBottomLeft/BottomLeft/EXP").GetComponent<UISlider>();
        _exp2 = _AnchorBottomLeftObj.transform.Find("EXP2").GetComponent<UIExpComponent>();
        _exp2.Init(530, 1.0f, 12);

        _roleIcon = transform.Find("AnchorTopLeft/RoleInfo/Icon/Icon").GetComponent<UISprite>();
        _roleNameLabel = transform.Find("AnchorTopLeft/RoleInfo/Name/NameLabel").GetComponent<UILabel>();
        

        float scale = cWndManager.GetScaleFactor();
        // Only the x axis of the exp slider follows the window scale factor, while y and z keep
        // their prefab values. For example, a factor of 1.2 makes a slider 1 unit wide become 1.2
        // wide.
        _expSlider.transform.localScale = new Vector3(scale, _expSlider.transform.localScale.y, _expSlider.transform.localScale.z);

        // The top banner is found and initialised here; its delegates are registered in
        // _AddEventListener and its Show runs from _Show.
        _topBannerComp = _AnchorTopLeftObj.transform.Find("TopInfo").GetComponent<TopBannerCommonent>();
        _topBannerComp.Init();

        _goCaveBtn.SetActive(false);
	}

    void _AddEventListener()
    {
        // Assigning onClick replaces any handler already on each listener, so calling this twice
        // leaves one handler per button, not two.
        UIEventListener.Get(_goMainButton).onClick = _OnMainButtonClicked;
        UIEventListener.Get(_goChat).onClick = _ChatBtnOnClick;
        UIEventListener.Get(_goPackackBtn).onClick = _PackageBtnOnClicked;
        UIEventListener.Get(_goRoleBoardBtn).onClick = _RoleBoardBtnOnClick;
        UIEventListener.Get(_goCopyBtn).onClick = _CopyBtnOnClick;
        UIEventListener.Get(_goMateBtn).onClick = _MateBtnOnClick;
        UIEventListener.Get(_roleIcon.gameObject).onClick = _RoleIconOnClick;

        UIEventListener.Get(_goMailBtn).onClick = _MailBtnOnClick;
        UIEventListener.Get(_goSystemSetBtn).onClick = _SystemSettingBtnOnClick;
        UIEventListener.Get(_goRankBtn).onClick = _RankBtnOnClick;        
        
        // The shop, reward, recharge and activity buttons share one handler that shows a notice
        // instead of opening a window.
        UIEventListener.Get(_goShopBtn).onClick = _ButtonNotOpenedOnClick;
        UIEventListener.Get(_goRewardBtn).onClick = _ButtonNotOpenedOnClick;
        UIEventListener.Get(_goRechargeBtn).onClick = _ButtonNotOpenedOnClick;
        UIEventListener.Get(_goActivityBtn).onClick = _ButtonNotOpenedOnClick;
        // Level is watched through ServantInPlayerPropertyList, and the handler reads the level
        // from LocalPlayerControler rather than from the event node.
        Player.LocalPlayer.Property.ServantInPlayerPropertyList.CallbackList.Attach(_levelUpdateCallBack, _OnLevelUpdateCallBack);

        Player.LocalPlayer.Property.Exp.CallbackList.Attach(_expUpdateCallBack, _OnExpUpdateCallBack);
        
        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(_packageSlotUpdateCallBack, _PackageSlotUpdateCallBack);
        _topBannerComp.RegDelegate();
    }

    private void _OnCoinUpdateCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        _SetCoin(Player.LocalPlayer.Property.JinBi.Value);
    }


    private void _OnYuanBaoUpdateCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        _SetDiamond(Player.LocalPlayer.Property.YuanBao.Value);
    }

    private void _OnLevelUpdateCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        _SetLevel(LocalPlayerControler.Instance.GetLocalServantLevel());
	}

    private void _OnExpUpdateCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        _SetExp();
    }

    private void _OnVIPlUpdateCallBack(uint eventID, ViReceiveDataNode node, System.Object oldObject)
    {
        
    }

    private void _PackageSlotUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
    {
        // Only event IDs 0 and 2 are forwarded to _OpenItemUserPackage; any other ID is ignored.
        switch (eventID)
        {
            case 0:
            case 2:
                {
                    _OpenItemUserPackage(node);
                }
                break;
            default:
                break;
        }
    }

    void _RoleIconOnClick(GameObject go)
    {

    }
    /// <summary>
    /// Looks up the NPC task entry whose type is the enum's integer value. When none exists the
    /// click does nothing; otherwise the local player moves to that NPC's ID.
    /// </summary>
    void _TryGoToNPC(NPCTaskWinData data)
    {
        var npcTaskStruct = new NPCTaskStruct();
        if(NPCTaskDicManager.Instance().TryGetByType((int)data, ref npcTaskStruct))
        {
           Player.LocalPlayer.MoveToNPC((uint)npcTaskStruct.NPC.Data.ID);
        }
    }

    void _RankBtnOnClick(GameObject go)
    {
        _TryGoToNPC(NPCTaskWinData.NameBoard);
    }

    void _MailBtnOnClick(GameObject go)
    {
        _TryGoToNPC(NPCTaskWinData.Mail);
    }

    void _TaskBtnOnClick(GameObject go)
    {
        _TryGoToNPC(NPCTaskWinData.Task);
    }
	void _CopyBtnOnClick(GameObject go)
	{
        // The copy window is opened through the main menu's HUD component first, and only then is
        // the main menu controller hidden.
        AllWndInstance.Instance.MainMenuInstance.HudComp.OpenWnd(WndModuleDefine.WNDMODULE.WND_COPY);
       
        AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_MainMenu).Hide();
	}
    void _RoleBoardBtnOnClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_ROLEBOARD);
    }

    void _PackageBtnOnClicked(GameObject go)
    {
        _TestPackage();
    }

    void _MateBtnOnClick(GameObject go)
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MATE);
    }
    

    void _EquipBtnOnClick(GameObject go)
    {
    }

	void _OnMainButtonClicked(GameObject go)
	{
        // The visibility of _goButtonsUP alone decides the toggle. _goButtonsLEFT is switched with
        // it in _SetButtonsActive, so the two stay in step.
        if (!_IsButtonsActive())
            _ExpandButtons();
        else
            _ContractButtons();
	}

    void _ExpandButtons()
	{
        // Scales are zeroed before activation so the groups grow from nothing to full size over
        // 0.3 seconds. Without this, a second expand would start the tween at full size and show
        // no animation.
        _goButtonsUP.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
        _goButtonsLEFT.transform.localScale = new Vector3(0.0f, 0.0f, 1.0f);
        _SetButtonsActive(true);
        TweenScale.Begin(_goButtonsUP, 0.3f, new Vector3(1.0f, 1.0f, 1.0f));
        TweenScale.Begin(_goButtonsLEFT, 0.3f, new Vector3(1.0f, 1.0f, 1.0f));
	}

    void _ContractButtons()
	{
        // Contraction has no tween: the groups are simply deactivated, and their scale stays at 1
        // until the next expand zeroes it.
        _SetButtonsActive(false);
	}

    void _SetButtonsActive(bool bActive)
	{
        NGUITools.SetActive(_goButtonsUP.gameObject, bActive);
        NGUITools.SetActive(_goButtonsLEFT.gameObject, bActive);
    }

    void _ButtonNotOpenedOnClick(GameObject go)
    {
        // The notice window is activated before ShowMessage is called on its instance. The message
        // has an empty title and text entry 74 from _GetTextName.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }

    void _SystemSettingBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainMenuInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_PLAYERSET);
    }

    bool _IsButtonsActive()
    {
        return _goButtonsUP.activeSelf;
    }
    
    /// <summary>
    /// Chat is pushed through the main menu's PopChild, while system settings use SwitchToChild.
    /// </summary>
    void _ChatBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainMenuInstance.PopChild(WndModuleDefine.WNDMODULE.WND_CHAT);
    }

	#region UpdateData

    /// <summary>
    /// The role setters forward straight to the UIRoleComponent found in _AddReference.
    /// </summary>
    public void SetRoleMaxHP(int value)
    {
        _roleHP.SetMaxHP(value);
    }

    public void SetRoleHP(int value)
    {
        _roleHP.SetHP(value);
    }
    public void SetRoleName(string name)
    {
        _roleHP.SetCharacterName(name);
    }

    public void SetRoleIcon(string bossIcon)
    {
    }

    public void SetRoleDead()
    {
    }

    void _OpenChat()
    {
    }

    void _SetRoleIcon()
    {
        string iconName = LocalPlayerControler.Instance.GetLocalPlayerTemplate().IconName;
        // Falls back to the "TouXiang" sprite when the player template gives a null or empty icon
        // name.
        if (string.IsNullOrEmpty(iconName))
        {
            _roleIcon.spriteName = "TouXiang";
        }
        else
        {
            _roleIcon.spriteName = iconName;
        }
    }

    public void _SetLevel(long level)
    {
        _SetLabelValue(_levelLabel, level.ToString());
    }
    
    void _SetVIP(long vip)
    {
        
    }

    void _SetRoleName()
    {
        _SetLabelValue(_roleNameLabel, Player.LocalPlayer.Property.RoleName.Value);
    }
    public void _SetCoin(long coin)
    {
        _SetLabelValue(_coinLabel, coin.ToString());
    }

    private void _SetDiamond(long data)
    {
        _SetLabelValue(_diamondLabel, data.ToString());
    }

    private void _SetLabelValue(UILabel label, string text)
    {
        // A null label is skipped, so a missing label only leaves that value unshown.
        if (label != null)
        {
            label.text = text;
        }
    }

    public void SetExp()
    {
        _SetExp();
    }

    void _SetExp()
    {
        // Experience is read from the local servant's property, while the level comes from
        // LocalPlayerControler.
        long exp = LocalPlayerControler.Instance.GetServantProperty(LocalPlayerControler.Instance.GetLocalServantID()).HeroExp;
        int hero = LocalPlayerControler.Instance.GetLocalServantLevel();
        LevelStruct st = ViSealedDB<LevelStruct>.Data(hero);
        float value = 0.0f;
        // Progress is exp divided by the required TeamExp for the current level, in decimal so the
        // fraction is kept: 250 exp at a TeamExp of 1000 gives 0.25. When TeamExp is 0 or less,
        // progress stays 0 and the damp's maximum is left unchanged, but the raw exp is still
        // shown.
        if (st.TeamExp > 0)
        {
            value = (float)(exp / (decimal)st.TeamExp);
            _expDamp.SetMaxValue(st.TeamExp);
        }
        _expSlider.value = value;
        _exp2.SetData(value);
        _SetExpText(exp);
        // The damp receives exp cast to int, after its maximum may have been set above.
        _expDamp.SetValue((int)exp);
    }

    int _getRequireExp()
    {
        // Returns the same TeamExp that _SetExp divides by, read again from the level table.
        int hero = LocalPlayerControler.Instance.GetLocalServantLevel();
        LevelStruct st = ViSealedDB<LevelStruct>.Data(hero);
        return st.TeamExp;
    }

    private void _SetExpText(long exp)
    {
        // Produces text such as "250/1000"; the Label child of _exp2 is looked up on every call.
        string expString = string.Format("{0}/{1}", exp, _getRequireExp());
        _exp2.transform.Find("Label").GetComponent<UILabel>().text = expString;
    }

    void _Show()
    {
        // Without a local player nothing is refreshed, including the top banner.
        if (Player.LocalPlayer == null)
        {
            return;
        }
        _SetLevel(LocalPlayerControler.Instance.GetLocalServantLevel());
        // VIP is passed 0 here, whatever the player's data holds.
        _SetVIP(0);
        _SetExp();
        _SetRoleIcon();
        _SetRoleName();
        // The top banner is shown last, after the player's own fields are written.
        _topBannerComp.Show();
    }

    private void _OpenItemUserPackage(ReceiveDataItemProperty data)
    {
    }
	
	#endregion

    void _TestCloseSettle()
    {
        cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_SettleAccount);
    }

    void _TestPopMessage()
    {
        string title = "testMessage";
        string content = "Content";
        // Activates the notice window before handing it a fixed title and content.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title, content);
    }

    void _TestResouceLoad()
    {
        // Reads the Name of UI text entry 11 and passes it to the resource-load window.
        string name = ViSealedDB<UITextStruct>.Data(11).Name;
        AllWndInstance.Instance.ResourceLoadWndInstance.SetLoadText(name);
    }

    void _TestHP()
    {
        // Sets a maximum of 1000 before a current HP of 500.
        SetRoleMaxHP(1000);
        SetRoleHP(500);
    }

    void _TestSettle()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_SettleAccount);
    }

    void _TestPackage()
    {
        // Reached from the package button's click; activates the package window.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Package);
    }

    void _TestRoleBoard()
    {
    }

    void _TestCover()
    {
    }
}
