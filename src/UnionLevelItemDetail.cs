/*
 * Shows the detail panel of one guild dungeon level and handles its back, rank and challenge
 * buttons. Refresh fills titles, description, the map texture, the completion count and a progress
 * bar, and takes the percent text from the caller, then opens the panel and picks the normal or
 * grey challenge button by whether the boss is beaten. showNowIsInFighting marks the level as
 * taken by another member and starts a once-a-second countdown against the server time. When that
 * time passes, the normal button returns. Rank and challenge clicks go to the guild dungeon window
 * with LevelId.
 */
using System;
using UnityEngine;
using System.Collections;

public class UnionLevelItemDetail : BaseWinCompBehavior
{
    public UILabel MainTitleLb;
    public UILabel SubTitleLb;
    public UILabel DescribleLb;
    public UILabel CondtionTitleLb;
    public UILabel ConditionContentLb;
    public UILabel CompletedTileLb;
    public UILabel CompletedPercentLb;
    public UILabel CompletedValue;
    public UISprite ProgressFrontBg;
    public UISprite ProgressBackgroundBg;
    public GameObject backBtnObj;
    public GameObject rankBtnObj;
    public GameObject challengeBtnObj;
    public GameObject challengeBtnObjForGray;
    public UILabel rankBtnLb;
    public UILabel challengeBtnLb;
    public UILabel challengeBtnLbForGray;
    public UITexture _mapTexture;
    /// <summary>
    /// Set by Refresh; the click handlers and the grey-button handler read it, so Refresh must run
    /// before any click.
    /// </summary>
    public FactionSpaceProperty _data { get; private set; }
    public UILabel _theOtherMemberNameLb;

    public uint LevelId { get; private set; }

    private IEnumerator _cdRoutine;

    private void Awake()
    {
        UIEventListener.Get(backBtnObj).onClick = backBtnOnClick;
        UIEventListener.Get(rankBtnObj).onClick = rankBtnOnClick;
        UIEventListener.Get(challengeBtnObj).onClick = challengeBtnOnClick;
        // The grey button only reacts when the boss is beaten, with tip 1317; greyed while another
        // member fights, it does nothing.
        UIEventListener.Get(challengeBtnObjForGray).onClick = (GameObject go) =>
        {
            if (_data.NowComplete == _data.TotalValue)
            {
                string tempTipString = _GetTextName(1317);
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tempTipString);
                return;
            }
        };
        // The fixed labels are set once from the text table when the object wakes.
        CondtionTitleLb.text = ViSealedDB<UITextStruct>.GetData(51505).Name;
        CompletedTileLb.text = ViSealedDB<UITextStruct>.GetData(51506).Name;
        rankBtnLb.text = ViSealedDB<UITextStruct>.GetData(51507).Name;
        challengeBtnLb.text = ViSealedDB<UITextStruct>.GetData(50006).Name;
        challengeBtnLbForGray.text = _GetTextName(50006);
    }

    /// <summary>
    /// thePercentStr is shown as given, so the panel shows the same text as the list entry that
    /// opened it.
    /// </summary>
    public void Refresh(FactionSpaceProperty spaceProperty, string thePercentStr)
    {
        _data = spaceProperty;
        uint SpaceId = spaceProperty.SpaceID;
        FactionSpaceStruct factionSpacedata = ViSealedDB<FactionSpaceStruct>.GetData(SpaceId);
        SpaceStruct spaceStruct = ViSealedDB<SpaceStruct>.GetData(SpaceId);
        string LevelTextureName = spaceStruct.BeforeFightBackground;

        string realmapImagePath = SysInfosVars.GetPNGFileName(LevelTextureName);
        Texture2D screenTexture = ResourceModule.LoadAsset<Texture2D>(realmapImagePath, ResType.T_UIDynamicTexture);
        _mapTexture.mainTexture = screenTexture;
        //主标题
        MainTitleLb.text = factionSpacedata.Name;

        string SubLevelStr = string.Empty;
        // Easy uses text 51 and hard text 52; any other type leaves the brackets empty.
        if (factionSpacedata.SpaceType.Value == (int)FactionSpaceType.FACTION_SPACE_TYPE_EASY)
        {
            SubLevelStr = ViSealedDB<UITextStruct>.GetData(51).Name;
        }
        else if (factionSpacedata.SpaceType.Value == (int)FactionSpaceType.FACTION_SPACE_TYPE_HARD)
        {

            SubLevelStr = ViSealedDB<UITextStruct>.GetData(52).Name;
        }
        SubTitleLb.text = "【" + SubLevelStr + "】";

        DescribleLb.text = factionSpacedata.Note;
        ConditionContentLb.text = factionSpacedata.ConditionStr;

        int tempCompleteValue = spaceProperty.NowComplete;

        CompletedValue.text = tempCompleteValue + "/" + factionSpacedata.TotalComplete;

        // The bar uses the template's TotalComplete, while the boss check below compares with the
        // property's TotalValue.
        float ratio = (tempCompleteValue / (float)factionSpacedata.TotalComplete);
        CompletedPercentLb.text = thePercentStr;

        // An empty bar hides the front sprite; otherwise its width is the background width times
        // the ratio, rounded up.
        if (ratio == 0)
        {
            ProgressFrontBg.enabled = false;
        }
        else
        {
            ProgressFrontBg.enabled = true;
            ProgressFrontBg.width = Mathf.CeilToInt(ProgressBackgroundBg.width * ratio);
        }

        LevelId = SpaceId;
        // The panel is shown before the buttons are set and the fight label is hidden, so a
        // reopened panel drops any earlier fight message.
        Show();

        bool theBossIsDie = _data.NowComplete == _data.TotalValue;

        challengeBtnObj.SetActive(!theBossIsDie);
        challengeBtnObjForGray.SetActive(theBossIsDie);
        _theOtherMemberNameLb.gameObject.SetActive(false);
    }

    /// <summary>
    /// 返回
    /// </summary>
    /// <param name="go"></param>
    private void backBtnOnClick(GameObject go)
    {
        Hide();
    }

    /// <summary>
    /// 排行榜
    /// </summary>
    /// <param name="go"></param>
    private void rankBtnOnClick(GameObject go)
    {
        AllWndInstance.Instance.UIUnionCopyWndInstance.RequestFactionSpaceRankList(LevelId);
    }

    //挑战按钮
    private void challengeBtnOnClick(GameObject go)
    {

        // Checks run in order: settlement in progress shows tip 51525; no challenges left opens
        // the add-challenges action even when the boss is beaten; a beaten boss shows tip 1317.
        if (AllWndInstance.Instance.UIUnionCopyWndInstance.Comp.IsInCaculateNotFight)
        {
            string tempTipString = _GetTextName(51525);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tempTipString);
            return;
        }

        if (Player.LocalPlayer.Property.FactionLeftCount.Value == 0)
        {
            AllWndInstance.Instance.UIUnionCopyWndInstance.Comp.AddChallengeTimesBtnOnClick(null);
            return;
        }

        bool theBossIsDie = _data.NowComplete == _data.TotalValue;

        if (theBossIsDie)
        {
            string tempTipString = _GetTextName(1317);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tempTipString);
            return;
        }

        uint theId = LevelId;

        // The chosen space id is stored on the window before the prepare request, which sends no
        // id of its own.
        AllWndInstance.Instance.UIUnionCopyWndInstance.theFactionSpaceId = theId;
        AllWndInstance.Instance.UIUnionCopyWndInstance.RequestPrepareFactionSpace();
    }

    //正在与某某战斗
    public void showNowIsInFighting(string theMemberName, long EndFightTime)
    {
        // Text 51528 gets the member's name; the challenge button turns grey before the countdown
        // starts.
        _theOtherMemberNameLb.text = string.Format(_GetTextName(51528), theMemberName);
        challengeBtnObj.SetActive(false);
        challengeBtnObjForGray.SetActive(true);

        MyOnEnableHandle(EndFightTime);
    }

    private void MyOnEnableHandle(long EndFightTime)
    {
        // The countdown only starts when this object is active in the hierarchy; otherwise any
        // running countdown is stopped and dropped.
        if (this.gameObject.activeInHierarchy && _theOtherMemberNameLb != null)
        {
            _theOtherMemberNameLb.gameObject.SetActive(true);
            // A running countdown is stopped first, so only one ever updates the label.
            if (_cdRoutine != null)
            {
                StopCoroutine(_cdRoutine);
            }
            _cdRoutine = CdCoroutine(EndFightTime);
            StartCoroutine(_cdRoutine);
        }
        else
        {
            if (_cdRoutine != null)
            {
                StopCoroutine(_cdRoutine);
                _cdRoutine = null;
            }
        }
    }

    IEnumerator CdCoroutine(long EndFightTime)
    {
        // The loop never ends by itself: it keeps checking every second until StopCoroutine is
        // called, and after the end time it resets the buttons on every pass.
        while (true)
        {

            // Server time in whole seconds, the same unit as EndFightTime.
            long currentTime = (long)(ViTimerInstance.ServerTime / 100UL);

            // Both dates sit on the same epoch, so this is EndFightTime minus the current second,
            // e.g. 1005 - 1000 gives 5 seconds left.
            TimeSpan tsCDTime = new System.DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(EndFightTime) - new System.DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(currentTime);
            if (tsCDTime.TotalSeconds <= 0)
            {
                _theOtherMemberNameLb.gameObject.SetActive(false);
                challengeBtnObj.SetActive(true);
                challengeBtnObjForGray.SetActive(false);
            }
            yield return new WaitForSeconds(1.0f);
        }
    }

    private void OnDisabel()
    {
        // Stops and clears the countdown so a later call starts a fresh one.
        if (_cdRoutine != null)
        {
            StopCoroutine(_cdRoutine);
            _cdRoutine = null;
        }
    }
}
