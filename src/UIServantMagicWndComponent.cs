/*
 * Builds the NGUI panel for one servant's magic item and drives its activate, star-up and rank-up
 * actions. SetData stores the servant's receive-data property, keeps it as the comparison
 * snapshot, attaches a change listener, looks up the magic and hero table rows by the servant's
 * TemplateID, then builds the view and the tab bar. If the magic is not yet activated, the view
 * shows the compose requirement; otherwise it lists rank and star attributes with item-progress
 * sliders. Each button handler first asks UIServantMagicWndInstance whether the action is allowed.
 * A negative code shows a notice or the item-tracking window; otherwise the handler re-snapshots
 * the data, re-attaches the listener and sends a request through PlayerCellInvoker. The listener
 * callback compares the new data with the snapshot to pick the result popup and rebuild the view.
 * Tab switching animates the background and containers with iTween, and the previous and next
 * buttons cycle through the sorted servant list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class UIServantMagicWndComponent: BaseWinPanel
{

    /** name  */
    [SerializeField]
    private UILabel NameLabel;
    /** desc Component */
    [SerializeField]
    private UILabel DescLabel;
    /** ranktip  */
    [SerializeField]
    private GameObject RankContainer;
    /** ranktip  */
    [SerializeField]
    private UILabel RankLabel;
    /** stas  */
    [SerializeField]
    private GameObject Stars;
    /** prebtn  */
    [SerializeField]
    private GameObject PreBtn;
    /** prebtn tip  */
    [SerializeField]
    private GameObject PreBtnTip;
    /** nextbtn  */
    [SerializeField]
    private GameObject NextBtn;
    /** nextbtn tip  */
    [SerializeField]
    private GameObject NextBtnTip;
    /** star up container  */
    [SerializeField]
    private GameObject StarUpContainer;
    /** star up silder  */
    [SerializeField]
    private UISlider StarUpSlider;
    /** star up silder label */
    [SerializeField]
    private UILabel StarUpSliderLabel;
    /** star up btn */
    [SerializeField]
    private GameObject StarUpBtn;
    /** star up btn enabled */
    [SerializeField]
    private GameObject StarUpBtnEnabled;
    /** star up btn label */
    [SerializeField]
    private UILabel StarUpBtnLabel;
    /** star up btn enabled label */
    [SerializeField]
    private UILabel StarUpBtnEnabledLabel;
    /** active container  */
    [SerializeField]
    private GameObject ActiveContainer;
    /** track item btn  */
    [SerializeField]
    private GameObject TrackItemBtn;
    /** active btn  */
    [SerializeField]
    private GameObject ActiveBtn;
    /** active attr value */
    [SerializeField]
    private UILabel ActiveAttrValueLabel;
    /** active tip */
    [SerializeField]
    private UILabel ActiveTipLabel;
    /** rank up container */
    [SerializeField]
    private GameObject RankUpContainer;
    /** rank up silder  */
    [SerializeField]
    private UISlider RankUpSlider;
    /** rank up silder label  */
    [SerializeField]
    private UILabel RankUpSliderLabel;
    /** rank up btn */
    [SerializeField]
    private GameObject RankUpBtn;
    /** rank up btn enabled */
    [SerializeField]
    private GameObject RankUpBtnEnabled;
    /** rank up tip point */
    [SerializeField]
    private GameObject RankUpTipPoint;
    /** star up tip point */
    [SerializeField]
    private GameObject StarUpTipPoint;
    /** attr prefab */
    [SerializeField]
    private GameObject AttrPrefab;
    /** star attr container */
    [SerializeField]
    private GameObject StarAttrContainer;
    /** star up attr grid */
    [SerializeField]
    private UIGrid StarAttrGrid;
    /** rank attr container */
    [SerializeField]
    private GameObject RankAttrContainer;
    /** rank up attr grid */
    [SerializeField]
    private UIGrid RankAttrGrid;
    /** combat power Component */
    [SerializeField]
    private UILabel CombatLabel;
    /** back btn */
    [SerializeField]
    private GameObject BackBtn;
    /** magic icon Component */
    [SerializeField]
    private UITexture IconTexture;
    /** icon container effect  */
    [SerializeField]
    private GameObject IconEffect;
    /** active effect  */
    [SerializeField]
    private GameObject ActiveEffect;
    /** magic show Component */
    [SerializeField]
    private UIServantMagicShowComponent magicShowComponent;
    /** left container  */
    [SerializeField]
    private GameObject LeftContainer;
    /** right container  */
    [SerializeField]
    private GameObject RightContainer;
    /** background Component  */
    [SerializeField]
    private UITexture BackgroundTexture;
    /** background init position  */
    [SerializeField]
    private Vector3 BackgroundInitPos;
    /** background to position  */
    [SerializeField]
    private Vector3 BackgroundToPos;
    /** background init size  */
    [SerializeField]
    private Vector2 BackgroundInitSize;
    /** background to size  */
    [SerializeField]
    private Vector2 BackgroundToSize;

    /// <summary>
    /// Live receive-data node for the shown servant; every refresh reads it again, and it is cast
    /// to ServantInPlayerProperty wherever a snapshot or plain property is needed.
    /// </summary>
    private ReceiveDataServantInPlayerProperty receiveDataServantInPlayerProperty;
    /// <summary>
    /// Row from the magic table, fetched with the servant's TemplateID as key, so the magic and
    /// hero tables share the same id.
    /// </summary>
    private MagicStruct magicStruct;
    /// <summary>
    /// Values captured before each request; the property callback compares MagicID, MagicStar and
    /// MagicUpgrade against it to decide whether activation, a star gain or a rank gain happened.
    /// </summary>
    private ServantInPlayerProperty oldServantProperty;
    private HeroStruct heroStruct;
    /// <summary>
    /// Created once, lazily, by initTabContainer; later SetData calls reuse it.
    /// </summary>
    private UITabContainerComponent tabContainerComponent;
    /// <summary>
    /// Currently selected tab; set only through ShowWndType so that a change starts the transition
    /// coroutine.
    /// </summary>
    private MAGIC_WND_TYPE showWndType;

    /// <summary>
    /// Subscription handle passed to Attach; calling End on it detaches the callback, and
    /// addPropertyListener ends it first so at most one attachment is live.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, System.Object> _MagicPropertyUpDateCallback = new ViAsynCallback<ViReceiveDataNode, System.Object>();

    //===================================
    //          初始化/反初始化
    //===================================


    #region 初始化/反初始化

    public override void Show()
    {
        base.Show();
        // Before the controller is initialised the view is built by SetData instead, so Show
        // refreshes only once the controller reports IsInit.
        if (_GetController().IsInit)
        {
            UpdateView();
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(this.BackBtn).onClick = _BackBtnOnClick;
        // The greyed RankUpBtnEnabled shares the rank-up handler, which re-checks eligibility, so
        // pressing it shows the reason instead of doing nothing.
        UIEventListener.Get(this.RankUpBtn).onClick = _RankUpBtnOnClick;
        UIEventListener.Get(this.RankUpBtnEnabled).onClick = _RankUpBtnOnClick;
        UIEventListener.Get(this.StarUpBtn).onClick = _StarUpBtnOnClick;
        // ActiveBtn and the greyed StarUpBtnEnabled also route to the star-up handler; that
        // handler sends a compose request instead when MagicID is 0.
        UIEventListener.Get(this.ActiveBtn).onClick = _StarUpBtnOnClick;
        UIEventListener.Get(this.TrackItemBtn).onClick = _TrackItemBtnOnClick;
        UIEventListener.Get(this.StarUpBtnEnabled).onClick = _StarUpBtnOnClick;
        UIEventListener.Get(this.PreBtn).onClick = _PreBtnOnClick;
        UIEventListener.Get(this.NextBtn).onClick = _NextBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        // Detaches the property callback so later data changes no longer reach this panel once its
        // listeners are deleted.
        this.removePropertyListener();
    }

    private void addPropertyListener()
    {
        // Ending the previous subscription first keeps repeated calls from SetData and from each
        // button press from stacking duplicate callbacks.
        this.removePropertyListener();
        this.receiveDataServantInPlayerProperty.MagicProperty.CallbackList.Attach(this._MagicPropertyUpDateCallback, new ViAsynCallback<ViReceiveDataNode, object>.Callback(this._OnMagicPropertyUpDateCallback));
    }

    private void removePropertyListener()
    {
        this._MagicPropertyUpDateCallback.End();
    }

    /// <summary>
    /// Handles three outcomes. If the old MagicID was 0 and the new one is positive, it plays the
    /// activation effect. If not, a star increase takes priority over a rank increase, and each
    /// pops the star-up child with type 1 or 2 plus the new and old values. Example: old star 3,
    /// new star 4, gives type 1 even if the rank also rose.
    /// </summary>
    private void _OnMagicPropertyUpDateCallback(uint eventID, ViReceiveDataNode node, System.Object oldValue)
    {
        bool isUpCallback = false;
        MagicProperty propertyData = (MagicProperty)this.receiveDataServantInPlayerProperty.MagicProperty;
        if (this.oldServantProperty.MagicProperty.MagicID == 0 && propertyData.MagicID > 0)
        {
            StartCoroutine(this.PlayActiveMagicEffect());
            // The snapshot is advanced before initView so that any later comparison starts from
            // the activated state.
            this.oldServantProperty = (ServantInPlayerProperty)this.receiveDataServantInPlayerProperty;
            this.removePropertyListener();
            this.initView();
        }
        else {
            if (propertyData.MagicStar > this.oldServantProperty.MagicProperty.MagicStar)
            {
                isUpCallback = true;
                AllWndInstance.Instance.UIServantMagicWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_STAR_UP);
                AllWndInstance.Instance.ColorAttributeUPWndInstance.SetData(1, (ServantInPlayerProperty)this.receiveDataServantInPlayerProperty, this.oldServantProperty);
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[23], 150, 1.0f);
            }
            else if (propertyData.MagicUpgrade > this.oldServantProperty.MagicProperty.MagicUpgrade)
            {
                isUpCallback = true;
                AllWndInstance.Instance.UIServantMagicWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_STAR_UP);
                AllWndInstance.Instance.ColorAttributeUPWndInstance.SetData(2, (ServantInPlayerProperty)this.receiveDataServantInPlayerProperty, this.oldServantProperty);
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[23], 150, 1.0f);
            }
            // The snapshot advances even when no increase was found, so the next update is
            // compared against the latest values.
            this.oldServantProperty = (ServantInPlayerProperty)this.receiveDataServantInPlayerProperty;
            // Only a detected increase detaches the listener; an update with no increase leaves it
            // attached to wait for the next change.
            if (isUpCallback)
            {
                this.initView();
                this.removePropertyListener();
            }
        }
    }

    #endregion

    /// <summary>
    ///  play active magic effect
    /// </summary>
    /// <returns></returns>
    private IEnumerator PlayActiveMagicEffect()
    {
        // Switching off and then on restarts the effect even if it was already showing.
        this.ActiveEffect.SetActive(false);
        this.ActiveEffect.SetActive(true);
        // WaitForSeconds runs on scaled time, so the effect stays visible for five seconds of game
        // time before it is hidden.
        yield return new WaitForSeconds(5f);
        this.ActiveEffect.SetActive(false);
        yield return null;
    }

    //===================================
    //          华丽分界线
    //===================================

    #region 外部调用接口

    /// <summary>
    /// set data and update view;
    /// </summary>
    /// <param name="servantInPlayerProperty"></param>
    public void SetData(ReceiveDataServantInPlayerProperty servantInPlayerProperty)
    {
        this.receiveDataServantInPlayerProperty = servantInPlayerProperty;
        // The first snapshot equals the current data, so the callback reports no gain until a
        // value actually changes.
        this.oldServantProperty = (ServantInPlayerProperty)servantInPlayerProperty;
        this.addPropertyListener();
        // TemplateID keys both table lookups; a servant with no matching magic row is not handled
        // here.
        this.magicStruct = ViSealedDB<MagicStruct>.Data((int)servantInPlayerProperty.TemplateID);
        this.heroStruct = ViSealedDB<HeroStruct>.Data((int)servantInPlayerProperty.TemplateID);
        // Passing true builds the tab bar as well; UpdateView passes false and leaves the tabs
        // alone.
        this.initView(true);
    }

    /// <summary>
    /// init tab container view;
    /// </summary>
    private void initTabContainer()
    {
        // Runs its body only once per panel instance; icon refresh for a new servant is left to
        // initTabView.
        if (this.tabContainerComponent == null)
        {
            List<MAGIC_WND_TYPE> tabDataList = new List<MAGIC_WND_TYPE>() { MAGIC_WND_TYPE.WND_MAGIC, MAGIC_WND_TYPE.WND_EFFECT, };
            List<UITabContainerComponent.TabDataStruct> dataList = new List<UITabContainerComponent.TabDataStruct>();
            for (int index = 0; index < tabDataList.Count; index++)
            {
                UITabContainerComponent.TabDataStruct data = new UITabContainerComponent.TabDataStruct();
                // Sort order and tab index are both the enum value, so tabs appear in enum order,
                // and the first list entry is passed as the initial selection.
                data.SortIndex = (int)tabDataList[index];
                data.TabIndex = (int)tabDataList[index];
                dataList.Add(data);
            }
            // Transform.Find returns null for a missing path, so reading gameObject here throws if
            // the prefab lacks AnchorTopLeft/TabContainer.
            GameObject tabContainerObj = this.transform.Find("AnchorTopLeft/TabContainer").gameObject;
            this.tabContainerComponent = tabContainerObj.AddComponent<UITabContainerComponent>();
            this.tabContainerComponent.init(_TabOnClick);
            this.tabContainerComponent.SetData(dataList, (int)tabDataList[0], true);
        }
    }

    /// <summary>
    /// init tab item view
    /// </summary>
    private void initTabView()
    {
        UITabItemComponent[] tabItemComponents = this.tabContainerComponent.TabGrid.gameObject.GetComponentsInChildren<UITabItemComponent>();
        foreach (UITabItemComponent tabItem in tabItemComponents)
        {
            UITexture iconTexture = tabItem.transform.Find("IconTexture").GetComponent<UITexture>();
            // The tab with index 0 gets the magic icon and the tab with index 1 gets the hero's
            // large portrait; MakePixelPerfect restores native size before the fixed scale of 0.4
            // or 0.9 shrinks it.
            if (tabItem.Data.TabIndex == 0)
            {
                string pngIcon = SysInfosVars.GetPNGFileName(string.Format("Magic_{0}",this.magicStruct.ID));
                iconTexture.textureName = pngIcon;
                iconTexture.MakePixelPerfect();
                iconTexture.transform.localScale = Vector3.one * 0.4f;
            }
            else if (tabItem.Data.TabIndex == 1)
            {
                string pngIcon = SysInfosVars.GetPNGFileName(string.Format("UINPCBIG_{0}", this.heroStruct.IconName));
                iconTexture.textureName = pngIcon;
                iconTexture.MakePixelPerfect();
                iconTexture.transform.localScale = Vector3.one * 0.9f;
            }
        }
    }

    private void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct data)
    {
        MAGIC_WND_TYPE tabType = (MAGIC_WND_TYPE)data.TabIndex;
        Component.UpdateTabSelectView(data);
        // The assignment goes through the property setter, which starts SwitchShow only when the
        // tab actually changes, so tapping the selected tab replays nothing.
        this.ShowWndType = (MAGIC_WND_TYPE)data.TabIndex;
        // The selected tab is drawn at full scale with its mask hidden; every other tab is scaled
        // to 0.9 and masked.
        for (int i = 0; i < this.tabContainerComponent.TabItems.Count; i++)
        {
            if (this.tabContainerComponent.TabItems[i].Data.TabIndex == data.TabIndex)
            {
                this.tabContainerComponent.TabItems[i].transform.localScale = Vector3.one;
                this.tabContainerComponent.TabItems[i].transform.Find("MaskSprite").gameObject.SetActive(false);
            }
            else {
                this.tabContainerComponent.TabItems[i].transform.localScale = Vector3.one * 0.9f;
                this.tabContainerComponent.TabItems[i].transform.Find("MaskSprite").gameObject.SetActive(true);
            }
        }
    }

    public MAGIC_WND_TYPE ShowWndType
    {
        get { return showWndType; }
        set
        {
            // Returning on an equal value prevents a second transition coroutine from running for
            // the same tab.
            if(showWndType == value) { return; }
            this.showWndType = value;
            this.StartCoroutine(this.SwitchShow());
        }
    }

    /// <summary>
    /// Switch show
    /// </summary>
    /// <returns></returns>
    private IEnumerator SwitchShow()
    {
        // Opens the waiting window for 0.8 seconds, which covers the 0.4-second wait below.
        UIWaitingResponseWnd.OpenResponseWnd(0.8f);
        float effectTime = 0.4f;
        if (showWndType == MAGIC_WND_TYPE.WND_EFFECT)
        {
            // Going to the effect tab tweens the background factor from 0 to 1 through
            // OnITweenValueUpdate, slides both containers 500 units outward over 0.5 seconds, and
            // fades the icon out.
            iTween.ValueTo(this.gameObject, iTween.Hash(
                "from", 0f,
                "to", 1f,
                "time", effectTime,
                "easetype", iTween.EaseType.easeInCirc,
                "onupdatetarget", gameObject,
                "onupdate", "OnITweenValueUpdate",
                "ignoretimescale", false
            ));
            iTween.MoveTo(this.LeftContainer, iTween.Hash(
                "position", new Vector3(-500, 0, 0),
                "time", 0.5f,
                "easetype", iTween.EaseType.easeInCubic,
                "islocal", true
                ));
            iTween.MoveTo(this.RightContainer, iTween.Hash(
                "position", new Vector3(500, 0, 0),
                "time", 0.5f,
                "easetype", iTween.EaseType.easeInCubic,
                "islocal", true
                ));
            TweenAlpha.Begin(this.IconTexture.gameObject, effectTime, 0);
            this.IconEffect.SetActive(false);
        }
        if (showWndType == MAGIC_WND_TYPE.WND_MAGIC)
        {
            // Returning to the magic tab runs the reverse: factor 1 to 0, containers back to the
            // local origin, and the avatar model destroyed straight away.
            iTween.ValueTo(this.gameObject, iTween.Hash(
                "from", 1f,
                "to", 0f,
                "time", effectTime,
                "easetype", iTween.EaseType.easeInCirc,
                "onupdatetarget", gameObject,
                "onupdate", "OnITweenValueUpdate",
                "ignoretimescale", false
            ));
            iTween.MoveTo(this.LeftContainer, iTween.Hash(
                "position", new Vector3(0, 0, 0),
                "time", 0.5f,
                "easetype", iTween.EaseType.easeInCubic,
                "islocal", true
                ));
            iTween.MoveTo(this.RightContainer, iTween.Hash(
                "position", new Vector3(0, 0, 0),
                "time", 0.5f,
                "easetype", iTween.EaseType.easeInCubic,
                "islocal", true
                ));
            this.magicShowComponent.DestoryAvatarObj();
        }
        // Waits only the 0.4-second fade time, so the 0.5-second container moves may still be
        // finishing when the content swaps.
        yield return new WaitForSeconds(effectTime);
        if (showWndType == MAGIC_WND_TYPE.WND_EFFECT)
        {
            // On the effect tab the show component receives the current property and is displayed,
            // while the icon and its effect stay hidden.
            this.magicShowComponent.SetData((ServantInPlayerProperty)this.receiveDataServantInPlayerProperty);
            this.magicShowComponent.Show(true);
            this.IconTexture.gameObject.SetActive(false);
            this.IconEffect.SetActive(false);
        }
        if (showWndType == MAGIC_WND_TYPE.WND_MAGIC)
        {
            // On the magic tab the model view is hidden and the icon is re-enabled and faded back
            // to full alpha.
            this.magicShowComponent.Show(false);
            this.IconTexture.gameObject.SetActive(true);
            TweenAlpha.Begin(this.IconTexture.gameObject, 0.4f, 1f);
            this.IconEffect.SetActive(true);
        }
    }

    private void OnITweenValueUpdate(float value)
    {
        // Interpolates linearly between the init and target values. Example: init width 800,
        // target 1200, value 0.5 gives 800 + 200 = 1000; the width and height parts are truncated
        // to int separately.
        this.BackgroundTexture.transform.localPosition = this.BackgroundInitPos + (this.BackgroundToPos - this.BackgroundInitPos) * value;
        this.BackgroundTexture.width = (int)this.BackgroundInitSize.x + (int)((this.BackgroundToSize.x - this.BackgroundInitSize.x) * value);
        this.BackgroundTexture.height = (int)this.BackgroundInitSize.y + (int)((this.BackgroundToSize.y - this.BackgroundInitSize.y) * value);
    }

    private void ShowWnd(bool value)
    {
        // Toggles both side containers and the icon together.
        this.LeftContainer.SetActive(value);
        this.RightContainer.SetActive(value);
        this.IconTexture.gameObject.SetActive(value);
    }

    /// <summary>
    /// upate page view;
    /// </summary>
    public void UpdateView()
    {
        // Rebuilds the content with isInit false, so the tab bar and its icons are not touched.
        this.initView();
    }

    #endregion

    //===================================
    //          华丽分界线
    //===================================

    #region 视图刷新

    /// <summary>
    /// init magic view;
    /// </summary>
    /// <param name="isInit"></param>
    private void initView(bool isInit = false)
    {
        uint mageicID = this.receiveDataServantInPlayerProperty.MagicProperty.MagicID.Value;
        // Every section container is hidden first and then re-enabled by activation state, so no
        // section from a previous servant stays visible.
        this.ActiveContainer.SetActive(false);
        this.RankAttrContainer.SetActive(false);
        this.StarAttrContainer.SetActive(false);
        this.RankUpContainer.gameObject.SetActive(false);
        if (mageicID == 0)
        {
            this.ActiveContainer.SetActive(true);
            this.initActiveView();
            // Without rank and star sections, the star-up block is placed higher (y -414) than in
            // the activated layout (y -461).
            this.StarUpContainer.transform.localPosition = new Vector3(39f, -414f, 0);
        }
        else {
            this.RankAttrContainer.SetActive(true);
            this.initRankView();
            this.RankUpContainer.gameObject.SetActive(true);
            this.StarAttrContainer.SetActive(true);
            this.initStarView();
            this.StarUpContainer.transform.localPosition = new Vector3(39f, -461f, 0);
        }
        // The info area is refreshed in both states; tab construction follows only on the first
        // build from SetData.
        this.initInfoView();
        if (isInit)
        {
            this.initTabContainer();
            this.initTabView();
        }
    }

    /// <summary>
    /// init info view
    /// </summary>
    private void initInfoView()
    {
        this.NameLabel.text = this.magicStruct.Name;
        this.DescLabel.text = this.magicStruct.Note;
        uint mageicID = this.receiveDataServantInPlayerProperty.MagicProperty.MagicID.Value;
        int star = this.receiveDataServantInPlayerProperty.MagicProperty.MagicStar.Value;
        if (mageicID == 0)
        {
            // An unactivated magic always shows zero lit stars, whatever MagicStar holds.
            star = 0;
        }
        int coverStar = 0;
        if (star > 0)
        {
            // Stars fill rows of five, and each full row moves the sprite to the next tier,
            // starting at tier 4. Example: star 7 gives coverStar (6 % 5) + 1 = 2 and coverTimers
            // 6 / 5 + 4 = 5, so two "xing_5" stars; star 5 gives five "xing_4" stars.
            coverStar = (star - 1) % 5 + 1;
        }
        int coverTimers = 0;
        if (star > 0)
        {
            coverTimers = (star - 1) / 5 + 4;
        }
        for (int i = 0; i < 5; i++)
        {
            // Expects children named Star0 to Star4 under Stars; unlit slots use the XingQuSe
            // sprite.
            UISprite iconSprite = this.Stars.transform.Find("Star" + i.ToString()).GetComponent<UISprite>();
            if (i < coverStar)
            {
                iconSprite.spriteName = string.Format("xing_{0}", coverTimers);
            }
            else
            {
                iconSprite.spriteName = "XingQuSe";
            }
        }
        if (mageicID == 0)
        {
            this.RankContainer.SetActive(false);
        }
        else
        {
            this.RankContainer.SetActive(true);
            int upgrade = this.receiveDataServantInPlayerProperty.MagicProperty.MagicUpgrade.Value;
            this.RankLabel.text = upgrade.ToString();
            // Places the rank container just below the name label, using the label's height so it
            // follows a wrapped name.
            this.RankContainer.transform.localPosition = new Vector3(this.RankContainer.transform.localPosition.x, this.NameLabel.transform.localPosition.y - this.NameLabel.height, this.RankContainer.transform.localPosition.z);
        }
        this.CombatLabel.text = this.receiveDataServantInPlayerProperty.FightPower.Value.ToString();
        string pngIcon = SysInfosVars.GetPNGFileName(string.Format("Magic_{0}", this.magicStruct.ID));
        this.IconTexture.textureName = pngIcon;
   ; }

    /// <summary>
    /// init rank view 
    /// </summary>
    private void initRankView()
    {
        int magicRank = this.receiveDataServantInPlayerProperty.MagicProperty.MagicUpgrade.Value;
        uint mageicID = this.receiveDataServantInPlayerProperty.MagicProperty.MagicID.Value;
        // Upgrade rows are keyed as TemplateID * 1000 + rank. Example: template 12 at rank 3 reads
        // row 12003, so the scheme assumes a rank below 1000.
        MagicUpgradeStruct magicUpgrade = ViSealedDB<MagicUpgradeStruct>.Data((int)this.receiveDataServantInPlayerProperty.TemplateID * 1000 + magicRank);
        int count = this.RankAttrGrid.transform.childCount;
        // Removes the old attribute rows from last to first before new ones are added from the
        // prefab.
        for (int i = this.RankAttrGrid.transform.childCount - 1; i > -1; i--)
        {
            GameObject attrObj = this.RankAttrGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(attrObj);
        }
        for (int i = 0; i < magicUpgrade.UpgradePropertyNodeList.Length; i++)
        {
            MagicUpgradeStruct.UpgradePropertyNode node = magicUpgrade.UpgradePropertyNodeList[i];
            int type = node.PropertyID;
            int value = node.PropertyValue;
            // A property ID of 0 or less marks an empty slot and produces no row.
            if (type > 0)
            {
                GameObject attrObj = NGUITools.AddChild(this.RankAttrGrid.gameObject, this.AttrPrefab);
                attrObj.SetActive(true);
                UILabel attrNameLabel = attrObj.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                attrNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(type);
                UILabel attrValueLabel = attrObj.transform.Find("AttrValueLabel").GetComponent<UILabel>();
                attrValueLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(type, value);
                // Puts the value label 10 units to the right of the name label's measured width,
                // so long attribute names push the value along.
                attrValueLabel.transform.localPosition = new Vector3(attrNameLabel.transform.localPosition.x + attrNameLabel.width + 10, attrValueLabel.transform.localPosition.y, attrValueLabel.transform.localPosition.z);
            }
        }
        this.RankAttrGrid.repositionNow = true;
        // Setting repositionNow and then calling Reposition lays out the new children in this
        // frame.
        this.RankAttrGrid.Reposition();
        bool upgradeMax = false;
        if(magicRank >= ConstValue.ServantMagicRankUpMax.Value)
        {
            upgradeMax = true;
        }
        // At or above the configured maximum rank, only the greyed button shows and the slider is
        // full, with a fixed text in place of a count.
        if (upgradeMax)
        {
            this.RankUpBtn.SetActive(false);
            this.RankUpBtnEnabled.SetActive(true);
            this.RankUpSliderLabel.text = ViSealedDB<UITextStruct>.Data(1503).Name;
            this.RankUpSlider.value = 1f;
        }
        else {
            // Only the first requirement node drives the slider and the buttons.
            int itemID = magicUpgrade.UpgradeNeedNodeList[0].ItemID;
            int heldCount= LocalPlayerControler.Instance.GetItemCount((uint)itemID, GameItemType.GAME_ITEM_TYPE_ITEM);
            int needCount = magicUpgrade.UpgradeNeedNodeList[0].ItemCount;
            this.RankUpSliderLabel.text = string.Format("{0}/{1}", heldCount, needCount);
            // Float division gives the fill ratio. Example: 3 held of 5 needed gives 0.6, and the
            // active button shows only once held reaches need.
            this.RankUpSlider.value = heldCount / (float)needCount;
            this.RankUpBtn.SetActive(heldCount >= needCount);
            this.RankUpBtnEnabled.SetActive(heldCount < needCount);
        }
        // The red tip point shows when the shared eligibility check returns a positive code.
        this.RankUpTipPoint.SetActive(AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicRankUpEnable(this.receiveDataServantInPlayerProperty, false) > 0);
    }

    /// <summary>
    /// init star view 
    /// </summary>
    private void initStarView()
    {
        int magicStarLevel = this.receiveDataServantInPlayerProperty.MagicProperty.MagicStar.Value;
        uint mageicID = this.receiveDataServantInPlayerProperty.MagicProperty.MagicID.Value;
        // With no activated magic, level 1 is used so that the first star row is read.
        if(mageicID == 0) { magicStarLevel = 1; }
        // Star rows use the same TemplateID * 1000 + level key as the upgrade rows.
        MagicStarStruct magicStarStruct = ViSealedDB<MagicStarStruct>.Data((int)this.receiveDataServantInPlayerProperty.TemplateID * 1000 + magicStarLevel);
        int count = this.StarAttrGrid.transform.childCount;
        for(int i = this.StarAttrGrid.transform.childCount - 1; i > -1; i--)
        {
            GameObject attrObj = this.StarAttrGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(attrObj);
        }
        for (int i = 0; i < magicStarStruct.MagicStarNodeList.Length; i++)
        {
            MagicStarStruct.MagicStarNode node = magicStarStruct.MagicStarNodeList[i];
            int type = node.PropertyID;
            int value = node.PropertyValue;
            if (type > 0)
            {
                GameObject attrObj = NGUITools.AddChild(this.StarAttrGrid.gameObject, this.AttrPrefab);
                attrObj.SetActive(true);
                UILabel attrNameLabel = attrObj.transform.Find("AttrNameLabel").GetComponent<UILabel>();
                attrNameLabel.text = AllWndInstance.Instance.UIServantWndInstance.GetAttributeNameByType(type);
                UILabel attrValueLabel = attrObj.transform.Find("AttrValueLabel").GetComponent<UILabel>();
                attrValueLabel.text = AllWndInstance.Instance.UIServantWndInstance.FormatAttrValueString(type, value);
                attrValueLabel.transform.localPosition = new Vector3(attrNameLabel.transform.localPosition.x + attrNameLabel.width + 10, attrValueLabel.transform.localPosition.y, attrValueLabel.transform.localPosition.z);
            }
        }
        this.StarAttrGrid.repositionNow = true;
        this.StarAttrGrid.Reposition();

        bool upgradeMax = false;
        if (magicStarLevel >= ConstValue.ServantMagicStarUpMax.Value)
        {
            upgradeMax = true;
        }
        // At or above the configured maximum star level, the activate and track buttons are hidden
        // along with the active star-up button, and the slider is shown full.
        if (upgradeMax)
        {
            this.StarUpBtn.SetActive(false);
            this.StarUpBtnEnabled.SetActive(true);
            this.ActiveBtn.SetActive(false);
            this.TrackItemBtn.SetActive(false);
            this.StarUpSliderLabel.text = ViSealedDB<UITextStruct>.Data(1503).Name;
            this.StarUpSlider.value = 1f;
        }
        else {
            int itemID = magicStarStruct.UpgradeNeedNodeList[0].ItemID;
            int heldCount = LocalPlayerControler.Instance.GetItemCount((uint)itemID, GameItemType.GAME_ITEM_TYPE_ITEM);
            int needCount = magicStarStruct.UpgradeNeedNodeList[0].ItemCount;
            // Both star-up button variants get the same label text, and only one of them is
            // visible at a time.
            this.StarUpBtnEnabledLabel.text = ViSealedDB<UITextStruct>.Data(3088).Name;
            this.StarUpBtnLabel.text = ViSealedDB<UITextStruct>.Data(3088).Name;
            this.StarUpBtn.SetActive(heldCount >= needCount);
            // Reads activeInHierarchy of the button just set, which is also false whenever one of
            // its parents is inactive.
            this.StarUpBtnEnabled.SetActive(!this.StarUpBtn.activeInHierarchy);
            this.ActiveBtn.SetActive(false);
            this.TrackItemBtn.SetActive(false);
            this.StarUpSliderLabel.text = string.Format("{0}/{1}", heldCount, needCount);
            this.StarUpSlider.value = heldCount / (float)needCount;
        }
        // The star tip point uses the same positive-code rule as the rank tip point.
        this.StarUpTipPoint.SetActive(AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicStarUpEnable(this.receiveDataServantInPlayerProperty, false) > 0);
    }

    /// <summary>
    /// init active view
    /// </summary>
    private void initActiveView()
    {
        int itemId = 0;
        int needCount = 0;
        int heldCount = 0;
        // The activation view uses only the first compose requirement for its item id and count.
        itemId = this.magicStruct.ComposeNeedList[0].ItemID.Value;
        heldCount = LocalPlayerControler.Instance.GetItemCount((uint)itemId, GameItemType.GAME_ITEM_TYPE_ITEM);
        needCount = magicStruct.ComposeNeedList[0].NeedCount;
        // The star-up labels are set here even though both star-up buttons are hidden below;
        // ActiveBtn and TrackItemBtn take their place.
        this.StarUpBtnEnabledLabel.text = ViSealedDB<UITextStruct>.Data(3087).Name;
        this.StarUpBtnLabel.text = ViSealedDB<UITextStruct>.Data(3087).Name;
        this.StarUpBtn.SetActive(false);
        this.StarUpBtnEnabled.SetActive(false);
        this.ActiveBtn.SetActive(true);
        this.TrackItemBtn.SetActive(true);
        this.StarUpSliderLabel.text = string.Format("{0}/{1}", heldCount, needCount);
        this.StarUpSlider.value = heldCount / (float)needCount;
        // Shows the magic's base fight power as the value gained on activation.
        this.ActiveAttrValueLabel.text = magicStruct.FightPower.ToString();
        // The tip appears while the hero's star is below the configured activation requirement.
        if (this.receiveDataServantInPlayerProperty.HeroStar.Value < ConstValue.ServantMagicActiveNeedStar.Value)
        {
            this.ActiveTipLabel.gameObject.SetActive(true);
        }
        else
        {
            this.ActiveTipLabel.gameObject.SetActive(false);
        }
    }

    #endregion

    //===================================
    //          华丽分界线
    //===================================

    #region 按钮监听方法

    /// <summary>
    /// backbtn on click listener
    /// </summary>
    /// <param name="go"></param>
    private void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1.0f);
    }

    /// <summary>
    /// rankup btn on click listener
    /// </summary>
    /// <param name="go"></param>
    private void _RankUpBtnOnClick(GameObject go)
    {
        // Codes below zero block the request. Code -2 shows a notice, code -3 opens item tracking
        // for the missing material, and any other negative code returns silently.
        int upResult = AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicRankUpEnable(this.receiveDataServantInPlayerProperty, false);
        if (upResult < 0)
        {
            if (upResult == -2)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3089).Name);
            }
            else if (upResult == -3)
            {
                int magicUpRank = (int)this.receiveDataServantInPlayerProperty.MagicProperty.MagicUpgrade;
                // Rebuilds the same upgrade-row key as initRankView so that the tracked item
                // matches the slider.
                MagicUpgradeStruct MagicUpStruct = ViSealedDB<MagicUpgradeStruct>.Data((int)this.receiveDataServantInPlayerProperty.TemplateID * 1000 + magicUpRank);
                int itemID = MagicUpStruct.UpgradeNeedNodeList[0].ItemID;
                int heldCount = LocalPlayerControler.Instance.GetItemCount((uint)itemID, GameItemType.GAME_ITEM_TYPE_ITEM);
                int needCount = MagicUpStruct.UpgradeNeedNodeList[0].ItemCount;
                AllWndInstance.Instance.UIServantMagicWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
                RewardItems headItems = new RewardItems();
                headItems.ItemID = (uint)itemID;
                // Every tracking request in this panel uses item type 1 and asks for the full
                // needed count, not the shortfall.
                headItems.ItemType = 1;
                headItems.ItemCount = (uint)needCount;
                AllWndInstance.Instance.UIItemTrackWndInstance.SetData(headItems);
            }
            return;
        }
        UIWaitingResponseWnd.OpenResponseWnd(1f);
        // The snapshot and listener are renewed before the request so that the callback compares
        // against the values from before it.
        this.oldServantProperty = (ServantInPlayerProperty)this.receiveDataServantInPlayerProperty;
        this.addPropertyListener();
        PlayerCellInvoker.PlayerRequestUpgradeMagic(Player.LocalPlayer, (uint)this.magicStruct.ID);
        // Fight-power watching starts after the rank request is sent.
        AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
    }

    private void _TrackItemBtnOnClick(GameObject go)
    {
        // Always tracks the first compose requirement, since this button is shown only in the
        // unactivated view.
        int itemId = this.magicStruct.ComposeNeedList[0].ItemID.Value;
        int needCount = magicStruct.ComposeNeedList[0].NeedCount;
        AllWndInstance.Instance.UIServantMagicWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
        RewardItems headItems = new RewardItems();
        headItems.ItemID = (uint)itemId;
        headItems.ItemType = 1;
        headItems.ItemCount = (uint)needCount;
        AllWndInstance.Instance.UIItemTrackWndInstance.SetData(headItems);
    }

    private void _StarUpBtnOnClick(GameObject go)
    {
        // Same code convention as rank-up, with -1 and -2 each showing a different notice and -3
        // opening item tracking.
        int starUpResult = AllWndInstance.Instance.UIServantMagicWndInstance.ServantMagicStarUpEnable(this.receiveDataServantInPlayerProperty, false);
        if (starUpResult < 0)
        {
            if (starUpResult == -1)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(3092).Name);
            }
            else if (starUpResult == -2)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(319).Name);
            }
            else if (starUpResult == -3)
            {
                int magicStar = (int)this.receiveDataServantInPlayerProperty.MagicProperty.MagicStar;
                uint magicID = (uint)this.receiveDataServantInPlayerProperty.MagicProperty.MagicID;
                int itemID = 0;
                int needCount = 0;
                // Code -3 on an unactivated magic tracks the compose material; otherwise it tracks
                // the material for the current star row.
                if(magicID == 0)
                {
                    itemID = this.magicStruct.ComposeNeedList[0].ItemID.Value;
                    needCount = magicStruct.ComposeNeedList[0].NeedCount;
                }
                else
                {
                    MagicStarStruct magicStarStruct = ViSealedDB<MagicStarStruct>.Data((int)this.receiveDataServantInPlayerProperty.TemplateID * 1000 + magicStar);
                    itemID = magicStarStruct.UpgradeNeedNodeList[0].ItemID;   
                    needCount = magicStarStruct.UpgradeNeedNodeList[0].ItemCount;
                }
                AllWndInstance.Instance.UIServantMagicWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_ITEM_TRACK_WND);
                RewardItems headItems = new RewardItems();
                headItems.ItemID = (uint)itemID;
                headItems.ItemType = 1;
                headItems.ItemCount = (uint)needCount;
                AllWndInstance.Instance.UIItemTrackWndInstance.SetData(headItems);
            }
            return;
        }
        UIWaitingResponseWnd.OpenResponseWnd(1f);
        this.oldServantProperty = (ServantInPlayerProperty)this.receiveDataServantInPlayerProperty;
        this.addPropertyListener();
        // MagicID 0 means the request is a compose (activation); otherwise it is a star-up, and
        // only that path starts fight-power watching.
        if (this.receiveDataServantInPlayerProperty.MagicProperty.MagicID == 0)
        {
            PlayerCellInvoker.PlayerRequestComposeMagic(Player.LocalPlayer, (uint)this.magicStruct.ID);
        }
        else
        {
            AllWndInstance.Instance.FightPowerUpWnd.WatchProperty();
            PlayerCellInvoker.PlayerRequestStarMagic(Player.LocalPlayer, (uint)this.magicStruct.ID);
        }
    }

    /// <summary>
    /// The parameter defaults to null so that other code can call this without a button object.
    /// </summary>
    public void _PreBtnOnClick(GameObject go = null)
    {
        this.SwitchToAdjacentServant(false);
    }

    public void _NextBtnOnClick(GameObject go = null)
    {
        this.SwitchToAdjacentServant(true);
    }

    /// <summary>
    /// 切换servant
    /// </summary>
    /// <param name="forward">true 往后一个  false 往前一个</param>
    private void SwitchToAdjacentServant(bool forward)
    {
        // Finds the current servant by matching each listed id's HeroStruct ID to TemplateID; if
        // none matches, the index stays 0.
        int currentIndex = 0;
        List<int> servantIdList = AllWndInstance.Instance.UIServantWndInstance.Comp.servantListPanelComponent.CurrentSortServantList();
        int servantCount = servantIdList.Count;
        // With a single servant there is nowhere to move, so nothing changes.
        if (servantCount == 1)
        {
            return;
        }
        for (int i = 0; i < servantCount; i++)
        {
            HeroStruct data = ViSealedDB<HeroStruct>.Data(servantIdList[i]);
            if (data.ID == this.receiveDataServantInPlayerProperty.TemplateID.Value)
            {
                currentIndex = i;
                break;
            }
        }
        int dex = currentIndex;
        int tryCnt = servantCount;
        // Steps at most servantCount times, wrapping at both ends and skipping ids the player does
        // not own. Example: 4 servants at index 0 moving back goes to -1 and wraps to 3.
        while (tryCnt-- > 0)
        {
            if (forward) dex ++;   else dex--;
            if (dex < 0)
            {
                dex = servantCount - 1;
            }
            else if (dex >= servantCount)
            {
                dex = 0;
            }
            var index = servantIdList[dex];

            var dataAdj = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(index);
            if (dataAdj != null)
            {
                // Both the servant window and this panel are re-pointed, and this panel's SetData
                // rebuilds the whole view for the new servant.
                AllWndInstance.Instance.UIServantWndInstance.SetData((int)dataAdj.TemplateID);
                AllWndInstance.Instance.UIServantMagicWndInstance.SetData(dataAdj);
                break;
            }
        }
    }

    #endregion
}
