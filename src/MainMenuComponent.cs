/*
 * Drives the expandable button menu in the bottom-right corner. A main button toggles a left row
 * and an upward row of shortcut buttons; UIFlowListBase2 slides the rows into place and
 * UIRotationBase turns the main button. AddReference caches the buttons and lays out the rows,
 * then AddEventListener wires clicks to window openers or to LocalPlayerControler task windows.
 * The _isFlowIng flag blocks toggles while the left row slides, and it is cleared by that row's
 * end callback or by contracting. Red tip dots are recomputed from mate and equipment state by a
 * refresh that re-arms a timer on _tipTimerNode each time it runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuComponent : BaseWindow
{
    public float MenuItemFlowTime = 0.2f;
    public float MenuItemFlowDelaytime = 0.06f;
    public iTween.EaseType MenuItemFlowType = iTween.EaseType.linear;

    GameObject _goMainButton;
    GameObject _goButtonsUP;
    GameObject _goButtonsLEFT;

    GameObject _goBloodBtn;
    GameObject _goMateBtn;
    GameObject _goMainTipPoint;
    GameObject _goRoleTipPoint;
    GameObject _goEquipTipPoint;
    GameObject _goMateTipPoint;

    GameObject _goBarBtn;
    GameObject _goRoleBtn;
    GameObject _goPackageBtn;
    GameObject _goFriendBtn;
    GameObject _goStoryBtn;
    GameObject _goTrialBtn;
    GameObject _goPVPBtn;
    GameObject _goCaveBtn;
    GameObject _goTaskBtn;
    GameObject _coverBG;

    /// <summary>
    /// A single timer node that every _RefreshMainBtn call reuses to schedule the next refresh.
    /// </summary>
    ViTimeNode1 _tipTimerNode = new ViTimeNode1();
    /// <summary>
    /// Stays false until the first bottom-right flow end has expanded the menu once; while it is
    /// false, AddReference starts the menu collapsed.
    /// </summary>
    bool _isInited = false;
    bool _isExpended = false;

    List<GameObject> _leftSideButtonsList = new List<GameObject>();
    List<GameObject> _upButtonsList = new List<GameObject>();

    /// <summary>
    /// The window module the cover background follows; WND_None means none is tracked, and
    /// _IsCurrModuleOpen then reports false.
    /// </summary>
    WndModuleDefine.WNDMODULE _currModule = WndModuleDefine.WNDMODULE.WND_None;


    public override void Show()
    {
        base.Show();
        // _Show refreshes the tip dots, but only once a local player exists.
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

    }

    void _AddReference()
    {
        // Each lookup dereferences the result of Find, so every one of these child paths must
        // exist under this object or the base's bottom-right anchor.
        _goMainButton = transform.Find("AnchorBottomRight/BottomRight").gameObject;
        _goButtonsUP = transform.Find("AnchorBottomRight/BottomsUP").gameObject;
        _goButtonsLEFT = transform.Find("AnchorBottomRight/BottomsLeft").gameObject;


        _goBloodBtn = transform.Find("AnchorBottomRight/BottomsUP/BottomsUP0").gameObject;
        _goMateBtn = transform.Find("AnchorBottomRight/BottomsUP/BottomsUP1").gameObject;


        _goTaskBtn = _AnchorBottomRightObj.transform.Find("BottomsLeft/TaskBtn").gameObject;
        _goTrialBtn = _AnchorBottomRightObj.transform.Find("BottomsLeft/TrialBtn").gameObject;
        _goPVPBtn = _AnchorBottomRightObj.transform.Find("BottomsLeft/PVPBtn").gameObject;
        _goCaveBtn = _AnchorBottomRightObj.transform.Find("BottomsLeft/CaveBtn").gameObject;
        _goStoryBtn = _AnchorBottomRightObj.transform.Find("BottomsLeft/StoryBtn").gameObject;

        _goFriendBtn = _AnchorBottomRightObj.transform.Find("BottomsUP/FriendBtn").gameObject;
        _goBarBtn = _AnchorBottomRightObj.transform.Find("BottomsUP/BarBtn").gameObject;
        _goPackageBtn = _AnchorBottomRightObj.transform.Find("BottomsUP/PackageBtn").gameObject;
        _goRoleBtn = _AnchorBottomRightObj.transform.Find("BottomsUP/RoleBtn").gameObject;

        _coverBG = transform.Find("Cover/Background").gameObject;
        _goMainTipPoint = transform.Find("AnchorBottomRight/TipPoint").gameObject;

        // The role dot is searched under the role button found above, so that lookup must run
        // first.
        _goRoleTipPoint = _goRoleBtn.transform.Find("TipPoint").gameObject;
        _goEquipTipPoint = transform.Find("AnchorBottomRight/BottomsLeft/EquipBtn/TipPoint").gameObject;


        _SetLeftButtonsPos();
        // The up list must be filled before _SetUpButtonsPos, which puts Friend at y 0, Bar at 85,
        // Package at 170 and Role at 255.
        _InitUpButtonsList();
        _SetUpButtonsPos();
        // On first setup the rows start collapsed; _OnBottomRightFlowEnd later expands them once
        // and sets _isInited.
        if (!_isInited)
        {
            _ContractButtons();
        }

        float factor = cWndManager.GetScaleFactor();

        // Reset so a re-run of setup never starts with a busy flag that would block the main
        // button.
        _isFlowIng = false;
    }

    void _AddEventListener()
    {
        UIEventListener.Get(_goMainButton).onClick = _OnMainButtonClicked;

        // 测试背包
        UIEventListener.Get(_goPackageBtn).onClick = _PackageBtnOnClicked;

        UIEventListener.Get(_goRoleBtn).onClick = _RoleBoardBtnOnClick;
        UIEventListener.Get(_goMateBtn).onClick = _MateBtnOnClick;
        UIEventListener.Get(_goStoryBtn).onClick = _CopyBtnOnClick;
        UIEventListener.Get(_coverBG).onClick = _BackOnClick;

        UIEventListener.Get(_goPVPBtn).onClick = _PvpBtnOnClick;
        UIEventListener.Get(_goBarBtn).onClick = _BarBtnOnClick;
        // The friend button goes to the not-opened notice instead of a window.
        UIEventListener.Get(_goFriendBtn).onClick = _ButtonNotOpenedOnClick;
        UIEventListener.Get(_goTrialBtn).onClick = _TrialBtnOnClick;
        UIEventListener.Get(_goTaskBtn).onClick = _TaskBtnOnClick;


    }
    void _TrialBtnOnClick(GameObject go)
    {
        _TryGoToNPC(NPCTaskWinData.Trial);
    }
    void _TaskBtnOnClick(GameObject go)
    {
        _TryGoToNPC(NPCTaskWinData.Task);
    }
    void _BarBtnOnClick(GameObject go)
    {
        _TryGoToNPC(NPCTaskWinData.Bar);
    }
    void _BackOnClick(GameObject go)
    {
        _ContractButtons();
    }
    void _CopyBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_LevelChapter, 1);
    }
    void _RoleBoardBtnOnClick(GameObject go)
    {
        _TryGoToNPC(NPCTaskWinData.RoleBoard);
    }
    void _PackageBtnOnClicked(GameObject go)
    {
        _TestPackage();
    }
    private void _MateBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_MATE, 1);
    }
    void _ButtonNotOpenedOnClick(GameObject go)
    {
        // The resident notice window is activated before the message, text 74 from _GetTextName,
        // is shown on it.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(74));
    }
    void _PvpBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_PVP, 1);
    }
    void _TryGoToNPC(NPCTaskWinData data)
    {
        LocalPlayerControler.Instance.ShowTaskWin(data);
    }
    void _OnMainButtonClicked(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Clicks during a slide are ignored; the flag is cleared by _OnFlowEnd of the left
        // row.
        if (_isFlowIng) return;

        // Row state is read from the left row's active flag, so open rows contract and closed rows
        // expand.
        if (_IsButtonsActive())
        {
            _ContractButtons();
        }
        else
        {
            _ExpandButtons();
        }
        // Refreshing afterwards hides the main dot once the rows are open and brings it back when
        // they close.
        _RefreshMainBtn();

    }

    void _ExpandButtons()
    {
        // Order matters: _SetButtonsActive switches the up row off, _ExpandUpButtons switches it
        // back on, and _MainButtonRotation reads the left row's new state to pick its angles.
        _SetButtonsActive(true);
        _ExpandLeftButtons();
        _ExpandUpButtons();
        _MainButtonRotation();
    }
    void _ExpandUpButtons()
    {
        _InitUpButtonsList();
        _goButtonsUP.gameObject.SetActive(true);
        List<Vector3> fromPosList = new List<Vector3>();
        List<Vector3> toPosList = new List<Vector3>();
        for (int i = 0; i < _upButtonsList.Count; i++)
        {
            var trans = _upButtonsList[i]; ;
            // Button i ends i*85 above the row origin (i = 3 gives y 255), and every button starts
            // at y -90, below the origin.
            Vector3 toPos = new Vector3(0, i * 85, 0);
            Vector3 fromPos = new Vector3(0, -90, 0);
            Vector3 realFromPos = trans.transform.parent.TransformPoint(fromPos);
            Vector3 realToPos = trans.transform.parent.TransformPoint(toPos);
            _upButtonsList[i].SetActive(true);

            fromPosList.Add(fromPos);
            toPosList.Add(toPos);
        }

        // No end callback is set on the up row, so its slide never touches _isFlowIng.
        UIFlowListBase2 comp = UIFlowListBase2.Get(_goButtonsUP);
        comp.StartFlow(_upButtonsList, fromPosList, toPosList, 0.5f, 0.3f, iTween.EaseType.spring);

    }

    void _ExpandLeftButtons()
    {
        // The busy flag is set before the slide starts; _OnFlowEnd, hooked below, clears it.
        _isFlowIng = true;
        _isExpended = true;

        _InitLeftbuttonList();
        _goButtonsLEFT.gameObject.SetActive(true);


        List<Vector3> fromPosList = new List<Vector3>();
        List<Vector3> toPosList = new List<Vector3>();
        for (int i = 0; i < _leftSideButtonsList.Count; i++)
        {
            var trans = _leftSideButtonsList[i];
            // The offsets are negated, so button i ends 85*i to the left (i = 2 gives x -170) and
            // each button starts at x +85, one step right of the origin.
            Vector3 toPos = -new Vector3(SPLIT_X * i, 0, 0);
            Vector3 fromPos = -new Vector3(-SPLIT_X, 0, 0);
            Vector3 realFromPos = trans.transform.parent.TransformPoint(fromPos);
            Vector3 realToPos = trans.transform.parent.TransformPoint(toPos);
            _leftSideButtonsList[i].SetActive(true);

            fromPosList.Add(fromPos);
            toPosList.Add(toPos);
        }

        UIFlowListBase2 comp = UIFlowListBase2.Get(_goButtonsLEFT);
        comp.OnEnd = _OnFlowEnd;
        comp.StartFlow(_leftSideButtonsList, fromPosList, toPosList, 0.5f, 0.3f, iTween.EaseType.spring);

        // The dots under the row are hidden while it slides and restored by _OnFlowEnd.
        _goRoleTipPoint.SetActive(false);
        _goEquipTipPoint.SetActive(false);
    }
    void _OnFlowEnd()
    {

        _isFlowIng = false;
        // A dot comes back only if its mate or equipment check still passes when the slide ends.
        _goRoleTipPoint.SetActive(AllWndInstance.Instance.MateInstance.CanOperate());
        _goEquipTipPoint.SetActive(AllWndInstance.Instance.EquipInstance.CanStreng());
    }
    void _ContractButtons()
    {

        // Collapsing has no slide: the rows hide at once, then the main button turns back using
        // the now-inactive state.
        _SetButtonsActive(false);
        _MainButtonRotation();
        _isExpended = false;
        // A slide cut off here never ends, so the busy flag is cleared with it.
        _isFlowIng = false;
    }

    void _SetButtonsActive(bool bActive)
    {
        NGUITools.SetActive(_goButtonsUP.gameObject, false);
        NGUITools.SetActive(_goButtonsLEFT.gameObject, bActive);
        // The cover background shows only while the rows are active and the tracked module is
        // open; in every other case it is hidden.
        bool isModel = _IsCurrModuleOpen();
        if (isModel)
        {
            NGUITools.SetActive(_coverBG, bActive);
        }
        else
        {
            NGUITools.SetActive(_coverBG, false);
        }
    }
    bool _IsButtonsActive()
    {
        // Only the left row counts here, because the up row is switched separately during
        // expansion.
        return _goButtonsLEFT.activeSelf;
    }


    void _Show()
    {
        if (Player.LocalPlayer == null) return;
        _RefreshMainBtn();
    }

    void _RefreshMainBtn()
    {
        bool isMateUpLvTipShow = AllWndInstance.Instance.MateInstance.CanOperate();
        //petbook升级提示或者捕捉提示
        bool isPetInfoTipShow = false;
        //当前装备是否可强化的提示
        bool canEquipStren = AllWndInstance.Instance.EquipInstance.CanStreng();
        // The main dot shows when any tip applies and the rows are collapsed. isPetInfoTipShow is
        // fixed at false, so only the mate and equipment checks decide it.
        _goMainTipPoint.SetActive((isMateUpLvTipShow || isPetInfoTipShow || canEquipStren)
            && !_IsButtonsActive());
        // Also updates the per-button dots when no slide is running.
        if (!_isFlowIng)
        {
            _OnFlowEnd();
        }

        // OnStartTime calls back into this method, so each refresh arms the next one on the same
        // node and the dots are polled on that interval.
        ViTimerInstance.SetTime(_tipTimerNode, 2, OnStartTime);
    }

    public void HideSubWin()
    {
        _TryCloseCurrent();
    }

    void OnStartTime(ViTimeNodeInterface node)
    {
        _RefreshMainBtn();
    }

    void _OpenItemUserPackage(ReceiveDataItemProperty data)
    {
    }

    public void OpenWnd(WndModuleDefine.WNDMODULE wndType)
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(wndType, 1);
    }

    void _TryCloseCurrent()
    {

        // Closes the controller's child window and forgets the tracked module, so the cover no
        // longer follows it.
        _GetController().CloseChild();
        _currModule = WndModuleDefine.WNDMODULE.WND_None;
    }



    void _InitUpButtonsList()
    {
        _upButtonsList.Clear();
        _upButtonsList.Add(_goFriendBtn);
        _upButtonsList.Add(_goBarBtn);
        _upButtonsList.Add(_goPackageBtn);
        _upButtonsList.Add(_goRoleBtn);
    }
    void _SetUpButtonsPos()
    {
        for (int i = 0; i < _upButtonsList.Count; i++)
        {
            GameObject button = _upButtonsList[i];
            // The vertical spacing reuses SPLIT_X, so both rows step by 85 units.
            button.transform.localPosition = new Vector3(0, SPLIT_X * i, 0);
        }
    }
    /// <summary>
    /// The spacing between neighbouring buttons in both rows, in the rows' local units.
    /// </summary>
    const int SPLIT_X = 85;
    void _InitLeftbuttonList()
    {

        _leftSideButtonsList.Clear();
        _leftSideButtonsList.Add(_goStoryBtn);
        _leftSideButtonsList.Add(_goTrialBtn);
        _leftSideButtonsList.Add(_goPVPBtn);
        _leftSideButtonsList.Add(_goTaskBtn);
    }
    void _SetLeftButtonsPos()
    {
        for (int i = 0; i < _leftSideButtonsList.Count; i++)
        {
            GameObject button = _leftSideButtonsList[i];
            // Button i sits i*85 left of the row origin; index 3, for example, lands at x -255.
            button.transform.localPosition = new Vector3(-i * SPLIT_X, 0, 0);
        }
    }

    void _MainButtonRotation()
    {
        // This reads the row state, so it must run after the rows are switched. Expanded, it
        // passes (0,0,0) and then (0,0,-45); collapsed, it passes (0,0,-45) and then (0,0,45),
        // both over 0.15.
        UIRotationBase comp = UIRotationBase.Get(_goMainButton);
        Vector3 rotation1 = new Vector3(0, 0, 45);
        Vector3 rotation2 = new Vector3(0, 0, -45);
        if (_IsButtonsActive())
        {
            rotation2 = new Vector3(0, 0, 0);
            rotation1 = new Vector3(0, 0, -45);
        }
        comp.StartRotation(rotation2, rotation1, 0.15f);
    }

    void _TestPackage()
    {
        AllWndInstance.Instance.MainWndInstance.TryOpenWnd(WndModuleDefine.WNDMODULE.WND_Package, 1);
    }
    /// <summary>
    /// Only the first end expands the menu and marks it as inited; every end refreshes the dots.
    /// </summary>
    protected override void _OnBottomRightFlowEnd()
    {
        if (!_isInited)
        {
            _ExpandButtons();
            _isInited = true;
        }

        _RefreshMainBtn();
    }

    /// <summary>
    /// True only when a module is tracked, cWndManager holds it as a resident window, and its
    /// controller reports that it is open.
    /// </summary>
    bool _IsCurrModuleOpen()
    {
        if (_currModule == WndModuleDefine.WNDMODULE.WND_None)
        {
            return false;
        }
        if (cWndManager.Instance.IsContainResidentWnd(_currModule)
            && AllWndInstance.Instance.GetWinController(_currModule).IsOpen())
        {
            return true;
        }

        return false;
    }
}
