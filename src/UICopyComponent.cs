/*
 * Chapter-selection panel. For the current chapter it clones a hidden section template into one
 * item per space, loads the chapter map texture and highlights that chapter in the progress bar.
 * It also shows or hides the arrows and the normal/elite tabs. Every change of chapter or tab goes
 * through _Bind, which destroys the existing items and rebuilds the view from the chapter record.
 * AddReference must run before Show or any handler, since it resolves the child objects and
 * initialises the tabs, banner and progress bar.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICopyComponent : BaseWinPanel
{
    private UICopySectionTemplate _sectionItemTemplate;//章节

    private GameObject _gridRoot;

    private GameObject _backBtn;//返回按钮

    private UICopyProcessComponent _copyProcessBar;//进度条

    private GameObject _tab0;//普通tab页
    private GameObject _tab1;//精英tab页

    private GameObject _selectedTab;

    private GameObject _leftBtn;//上个章节按钮
    private GameObject _rightBtn;//下个章节按钮
    private UILabel _coinLabel;
    private UILabel _yuanBaoLabel;
    private UILabel _chapterTitle;

    /// <summary>
    /// Selected group: 0 for the normal tab, 1 for the elite tab, copied from the tab's data value.
    /// _Bind resets it to 0 when the chapter has no elite spaces.
    /// </summary>
    private int _group0 = 0;

    private UITexture _copyMapTexture;
    private EnitiesComponent _EntitysComponent;

    private ViAsynCallback<ViReceiveDataNode, object> _coinUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> _yuanBaoUpdateCallBack = new ViAsynCallback<ViReceiveDataNode, object>();


    /// <summary>
    /// Live section items keyed by their index in the chapter's space list; emptied by _Destroy at
    /// the start of each _Bind.
    /// </summary>
    Dictionary<long, UICopySectionTemplate> _dic = new Dictionary<long, UICopySectionTemplate>();

    static readonly string mLogoFileName = "cyvovo_logo";

    List<GameObject> _tabList = new List<GameObject>();

    /// <summary>
    /// Chapter ID passed to ViSealedDB&lt;StorySpaceStruct&gt;.Data. The arrow buttons keep it
    /// between 1 and Datas.Count - 1.
    /// </summary>
    private int _currentChapterID = 1;

    TopBannerCommonent _topBannerComp;

    public override void Show()
    {
        base.Show();
        // Rebinding on every Show rebuilds the view from the current chapter and the player's
        // current progress.
        this._Bind();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        _sectionItemTemplate = this.transform.Find("SectionTemplate").GetComponent<UICopySectionTemplate>();
        _copyMapTexture = transform.Find("Board/AnchorTop/Panel/UITexture").GetComponent<UITexture>();
        // The template stays inactive, so only the clones made in _AddItem appear.
        _sectionItemTemplate.gameObject.SetActive(false);

        _gridRoot = this.transform.Find("Board/AnchorTop/Panel/BloodRoot").gameObject;

        _backBtn = this.transform.Find("Buttons/BottomsUP/BackBtn").gameObject;

        this._coinLabel = this.transform.Find("TopInfo/Coin/Label").GetComponent<UILabel>();
        this._yuanBaoLabel = this.transform.Find("TopInfo/Diamond/Label").GetComponent<UILabel>();

        this._copyProcessBar = this.transform.Find("Board/AnchorTop/StatusBar").GetComponent<UICopyProcessComponent>();
        this._copyProcessBar.Init();

        this._topBannerComp = this.transform.Find("TopInfo").GetComponent<TopBannerCommonent>();
        this._topBannerComp.Init();


        this._leftBtn = this.transform.Find("Board/AnchorTop/Ops/Buttons/LeftBtn").gameObject;
        this._rightBtn = this.transform.Find("Board/AnchorTop/Ops/Buttons/RightBtn").gameObject;
        this._chapterTitle = this.transform.Find("Board/AnchorTop/Ops/ChapterTitle/Caption").GetComponent<UILabel>();

        this._tab0 = this.transform.Find("Board/AnchorTop/Ops/Tabs/Tab0").gameObject;
        this._tab0.GetComponent<BaseTab>().Init();
        // Tab0 starts selected and carries data 0 (normal); tab1 carries data 1 (elite), which
        // _TabOnSelected copies into _group0.
        this._tab0.GetComponent<BaseTab>().SetSelected(true);
        this._tab0.GetComponent<BaseTab>().SetData(0);


        this._tab1 = this.transform.Find("Board/AnchorTop/Ops/Tabs/Tab1").gameObject;
        this._tab1.GetComponent<BaseTab>().Init();
        this._tab1.GetComponent<BaseTab>().SetSelected(false);
        this._tab1.GetComponent<BaseTab>().SetData(1);

        // _selectedTab tracks the tab to deselect when another one is chosen.
        this._selectedTab = this._tab0;

        this._tabList.Add(this._tab0);
        this._tabList.Add(this._tab1);

        this._SetTabsCaption();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(this._backBtn).onClick = this._BackBtnOnClick;
        UIEventListener.Get(this._tab0).onSelect = this._TabOnSelected;
        UIEventListener.Get(this._tab1).onSelect = this._TabOnSelected;
        UIEventListener.Get(_rightBtn).onClick = this._RightBtnOnClick;
        UIEventListener.Get(_leftBtn).onClick = this._LeftBtnOnClick;
        this._topBannerComp.RegDelegate();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _topBannerComp.RemoveDelegate();
    }

    private void _OnCoinUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Ignores the event arguments and reads the current value straight from the local player's
        // property.
        _SetCoin(Player.LocalPlayer.Property.JinBi.Value);
    }

    private void _OnYuanBaoUpdateCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        _SetDiamond(Player.LocalPlayer.Property.YuanBao.Value);
    }

    void _SectionOnClick(StorySpaceStruct.SpaceNode data)
    {
        // Spaces with an ID of 0 or less are not travelled to.
        if (data.m_kSpace.Data.ID > 0)
        {
            PlayerCellInvoker.GotoSpace(Player.LocalPlayer, (uint)data.m_kSpace.Data.ID);
        }
    }

    void _BackBtnOnClick(GameObject go)
    {
        // Closes this panel and steps the parent controller back before the main menu is reopened
        // below.
        this._ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);

        // 恢复待机UI
        AllWndInstance.Instance.GetWinController(WndModuleDefine.WNDMODULE.WND_MainMenu).Open();
    }

    void _EasyBtnOnClick(GameObject go)
    {

    }

    void _HardBtnOnClick(GameObject go)
    {

    }

    void _TabOnSelected(GameObject go, bool bSelected)
    {
        // Only selection events act; deselect events are ignored.
        if (bSelected)
        {
            if (_selectedTab != null)
            {
                _selectedTab.GetComponent<BaseTab>().SetSelected(false);
            }

            go.GetComponent<BaseTab>().SetSelected(bSelected);
            _selectedTab = go;
            // The tab's data becomes the group, but _Bind still forces it back to 0 when the
            // chapter has no elite spaces.
            _group0 = (int)(go.GetComponent<BaseTab>().GetData());
            _Bind();
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[25], 150, 1);
        }
    }

    private void _LeftBtnOnClick(GameObject go)
    {
        // Chapter 1 is the lowest; at 1 the click does nothing.
        if (_currentChapterID > 1)
        {
            _currentChapterID--;
            _Bind();
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[25], 150, 1);
        }
    }

    private void _RightBtnOnClick(GameObject go)
    {
        // The last chapter is Datas.Count - 1, matching the bars the progress component creates;
        // e.g. with Count 5 the arrow stops at chapter 4. A step is also refused when the next
        // chapter is not unlocked.
        if (_currentChapterID < ViSealedDB<StorySpaceStruct>.Datas.Count - 1)
        {
            bool isNextChapterOpen = _IsNextChapterOpen();
            if (!isNextChapterOpen)
            {
                return;
            }

            _currentChapterID++;
            _Bind();
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[25], 150, 1);
        }
    }

    bool _IsNextChapterOpen()
    {
        int checkChapterID = _currentChapterID + 1;

        // True only when the next chapter is within the same upper bound used by _RightBtnOnClick
        // and at or below the highest unlocked chapter.
        if (_currentChapterID < ViSealedDB<StorySpaceStruct>.Datas.Count - 1 && _IsTheChapterOpen(checkChapterID))
        {
            return true;
        }
        return false;
    }

    private void _TryLoadCopy(string fileName)
    {
        string pngName = SysInfosVars.GetPNGFileName(fileName);
        UnityEngine.Texture2D texture = ResourceModule.LoadAsset<UnityEngine.Texture2D>(pngName, ResType.T_UIDynamicTexture);
        _copyMapTexture.mainTexture = texture;
        // The shader depends on the unlock state, so it is set again after every texture load.
        _SetChapterMapShater();
    }

    private void _SetChapterName(string chapterName)
    {
        this._chapterTitle.text = chapterName;
    }

    private void _SetChapterMapShater()
    {
        // Picks one of two greyed shaders by whether the current chapter is at or below the
        // highest unlocked chapter.
        if (_IsChapterOpen())
        {
            _copyMapTexture.shader = Shader.Find("Unlit/PushMap Greyed (AlphaClip)");
        }
        else
        {
            _copyMapTexture.shader = Shader.Find("Unlit/Transparent Greyed");
        }
    }

    private bool _IsChapterOpen()
    {
        int openMaxChapterIndex = 0;
        int openMaxSpaceIndex = 0;
        // GetCurSpaceProcess fills the highest unlocked chapter and space indices. Only the
        // chapter index is used, so a chapter is open when its ID does not exceed it.
        LocalPlayerControler.Instance.GetCurSpaceProcess(ref openMaxChapterIndex, ref openMaxSpaceIndex);
        return _currentChapterID <= openMaxChapterIndex;
    }

    private bool _IsTheChapterOpen(int checkChapterID)
    {
        int openMaxChapterIndex = 0;
        int openMaxSpaceIndex = 0;
        LocalPlayerControler.Instance.GetCurSpaceProcess(ref openMaxChapterIndex, ref openMaxSpaceIndex);
        // Same test for any chapter ID; e.g. with progress at chapter 3, ID 3 is open and ID 4 is
        // not.
        return checkChapterID <= openMaxChapterIndex;
    }

    public void SetCurrentChapter()
    {
        int openMaxChapterIndex = 0;
        int openMaxSpaceIndex = 0;

        this._currentChapterID = LocalPlayerControler.Instance.GetCurQuestMapIdx();
        // A zero or negative map index becomes chapter 1; larger values are used as they are.
        this._currentChapterID = this._currentChapterID <= 0 ? 1 : this._currentChapterID;
        this._Bind();
    }

    private void _Bind()
    {
        // Clearing first keeps a rebuild from mixing spaces of two chapters.
        this._Destroy();

        // Without elite spaces the elite group cannot be shown, so the group falls back to normal.
        bool isOpenElite = LocalPlayerControler.Instance.HasEliteSpace((uint)this._currentChapterID);
        if (isOpenElite == false)
        {
            this._group0 = 0;
        }

        if (this._group0 == 0)
        {
            for (int i = 0; i < ViSealedDB<StorySpaceStruct>.Data(this._currentChapterID).m_SpaceList.Length; i++)
            {
                this._AddItem(i, ViSealedDB<StorySpaceStruct>.Data(this._currentChapterID).m_SpaceList[i]);
            }
        }
        else
        {
        }

        string mapTextureFileName = ViSealedDB<StorySpaceStruct>.Data(this._currentChapterID).MapPath;

        this._SetChapterName(ViSealedDB<StorySpaceStruct>.Data(this._currentChapterID).Name);
        this._TryLoadCopy(mapTextureFileName);

        // The ID must be one the progress bar created (1 to Datas.Count - 1), or its dictionary
        // lookup throws.
        this._copyProcessBar.SetData(this._currentChapterID);

        // Arrow and tab visibility are refreshed only after the chapter and group are settled,
        // since both read those values.
        this._SetLeftAndRightButtons();

        this._BindButtons();

        this._topBannerComp.Show();      
    }

    private void _Destroy()
    {
        foreach (int key in this._dic.Keys)
        {
            // The loop only destroys the clones; the entries are removed afterwards by Clear, so
            // the dictionary is not changed while it is being enumerated.
            NGUITools.Destroy(this._dic[key].gameObject);
        }

        this._dic.Clear();
    }

    private bool _IsCurrGroup(int index)
    {
        return true;
    }

    private void _AddItem(int index, StorySpaceStruct.SpaceNode data)
    {
        // After _Destroy the dictionary is empty, so _Bind always takes this create branch; the
        // update branch only handles a repeated index.
        if (this._dic.ContainsKey(index) == false)
        {
            GameObject go = NGUITools.AddChild(this._gridRoot, this._sectionItemTemplate.gameObject);
            go.SetActive(true);
            go.name = index.ToString();
            // Stored positions are scaled by 100; e.g. (1250, -300, 0) places the item at (12.5,
            // -3, 0) under the grid root.
            go.transform.localPosition = new Vector3(data.m_pos.X / 100f, data.m_pos.Y / 100f, data.m_pos.Z / 100f);



            UICopySectionTemplate comp = go.GetComponent<UICopySectionTemplate>();
            comp.Init();
            comp.OnIconClick = this._SectionOnClick;
            comp.SetData(data);
            this._dic[index] = comp;
        }
        else
        {
            this._dic[index].transform.localPosition = new Vector3(data.m_pos.X / 100f, data.m_pos.Y / 100f, data.m_pos.Z / 100f);
            this._dic[index].SetData(data);
        }

        // A space with an all-zero position is kept in the dictionary but hidden, so it does not
        // appear on the map.
        if (MathConvert.Convert(data.m_pos.ToViVector()) == Vector3.zero)
        {
            this._dic[index].gameObject.SetActive(false);
        }
        else
        {
            this._dic[index].gameObject.SetActive(this._IsCurrGroup(index));
        }
    }

    private void _SetCoin(long data)
    {
        this._SetLabelValue(this._coinLabel, data.ToString());
    }

    private void _SetDiamond(long data)
    {
        this._SetLabelValue(this._yuanBaoLabel, data.ToString());
    }

    private void _SetTabsCaption()
    {
        // Tab captions are read from the UI text table.
        _tab0.transform.Find("Caption").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(51).Name.ToString();
        _tab1.transform.Find("Caption").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(52).Name.ToString();
    }

    private void _SetLabelValue(UILabel label, string text)
    {
        // A label that was not found is skipped.
        if (label != null)
        {
            label.text = text;
        }
    }

    private void _SetLeftAndRightButtons()
    {
        // The left arrow is hidden at chapter 1 or below; the right arrow is shown only when
        // _IsNextChapterOpen holds.
        if (_currentChapterID <= 1)
        {
            _leftBtn.SetActive(false);
        }
        else
        {
            _leftBtn.SetActive(true);
        }

        _rightBtn.SetActive(_IsNextChapterOpen());
    }

    private void _BindButtons()
    {
        // Both tabs are hidden for chapters without elite spaces; their selection state still
        // follows _group0.
        bool isOpenElite = LocalPlayerControler.Instance.HasEliteSpace((uint)_currentChapterID);
        _tab0.SetActive(isOpenElite);
        _tab1.SetActive(isOpenElite);

        if (_group0 == 0)
        {
            _tab0.GetComponent<BaseTab>().SetSelected(true);
            _tab1.GetComponent<BaseTab>().SetSelected(false);
        }
        else
        {
            _tab0.GetComponent<BaseTab>().SetSelected(false);
            _tab1.GetComponent<BaseTab>().SetSelected(true);
        }
    }

    private void _SetTabDepth(GameObject go, bool bSelected)
    {
        if(bSelected)
        {
            go.transform.Find("Background").GetComponent<UISprite>().depth = 3;
        }
        else
        {
            go.transform.Find("Background").GetComponent<UISprite>().depth = 3;
        }
    }
}
