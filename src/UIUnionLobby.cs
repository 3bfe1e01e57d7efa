/*
 * Drives the guild lobby panel: it builds six entry buttons from a text table, shows the guild
 * name, id, member count and notice, and routes entry clicks to the guild window's child screens
 * or to notice pop-ups. InitLobbyConfig must run before the lobby is used, because it fills the
 * name strings that SetEnterIcon, CheckTipsRedPoint and EnterBtnOnClick compare each button's
 * label against. ShowPanel fills the labels from the guild window's LocalProperty and picks which
 * collider takes notice clicks by the player's rank. HidePanel copies the edited notice back into
 * the info panel and restores the bottom title. Red dots are read from the guild, casino, tech and
 * copy window instances on each refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIUnionLobby : MonoBehaviour
{
    public UITexture theTexturePerson;
    public UIPanel SelfPanel;
    #region ---帮派大厅---
    //入口管理器
    private List<UnionEnterBtnItemForLobby> enterMgrList = new List<UnionEnterBtnItemForLobby>();
    public UILabel UnionNameLb;
    public UILabel UnionIdTitileLb;
    public UILabel UnionIdLb;
    public UILabel UnionMemberLb;
    public UILabel UnionPublicNoticeLb;
    public UIInput UnionPublicNoticeInput;
    public UIGrid UnionEnterGrid;
    //入口
    public GameObject EnterTemplateObj;
    //消息背景
    public GameObject NoticeBgObj;
    /// <summary>
    /// Set true by ShowPanel and false by HidePanel, so other code can tell whether the lobby is
    /// the visible view.
    /// </summary>
    public bool IsEnterLobby = false;
    #endregion
    private GameObject mGameObj;
    /// <summary>
    /// Caches gameObject on first access and returns the cached reference afterwards.
    /// </summary>
    public GameObject MyGameObj
    {
        get
        {
            if (mGameObj == null)
            {
                mGameObj = gameObject;
            }
            return mGameObj;
        }
    }
    
    //大厅入口文字
    private string UnionInfoNameStr = string.Empty;
    /// <summary>
    /// These name strings start empty and are filled from the text table by InitLobbyConfig; until
    /// then no real button label matches them.
    /// </summary>
    private string UnionCasinoNameStr = string.Empty;
    private string UnionTechNameStr = string.Empty;
    private string UnionShopNameStr = string.Empty;
    private string UnionFightNameStr = string.Empty;
    private string UnionMazeNameStr = string.Empty;
    //大厅入口图标
    private string UnionInfoSpriteName = "bangpaixinxi";
    private string UnionCasinoSpriteName = "bangpaibaoku";
    private string UnionTechSpriteName = "bangpaikeji";
    private string UnionShopSpriteNmae = "bangpaishangdian";
    private string UnionFightSpriteName = "bangpaizhan";
    private string UnionMazeSpriteName = "bangpaimigong";

    public enum UnionLobbyEnterType
    { 
        Union_Type_Info = 0,
        Union_Type_Casion=1,
        Union_Type_Tech=2,
        Union_Type_Shop =3,
        Union_Type_Fight = 4,
        Union_Type_Maze = 5
        
    }


    #region //帮派初始化
    /// <summary>
    /// 帮派大厅等配置文件初始化
    /// </summary>
    public void InitLobbyConfig()
    {
        // Entry names are reloaded on every call, but buttons are only built while enterMgrList is
        // still empty, which in practice means the first successful call.
        UnionInfoNameStr = ViSealedDB<UITextStruct>.Data(106100).Name;
        UnionCasinoNameStr = ViSealedDB<UITextStruct>.Data(106110).Name;
        UnionTechNameStr = ViSealedDB<UITextStruct>.Data(106120).Name;
        UnionShopNameStr = ViSealedDB<UITextStruct>.Data(106130).Name;
        UnionFightNameStr = ViSealedDB<UITextStruct>.Data(106140).Name;
        UnionMazeNameStr = ViSealedDB<UITextStruct>.Data(106150).Name;
        if (enterMgrList.Count == 0)
        {
            // The button labels come from one table entry whose text is split on '-'. Each part
            // must equal one of the six names above, character for character, to get its icon, red
            // dot and click action.
            string[] arrEnterNameStr = ViSealedDB<UITextStruct>.Data(1869).Name.Split('-');
            // Exactly six parts are required. Any other count builds no buttons, registers no
            // notice handlers, leaves the template visible and leaves enterMgrList empty, so the
            // next call tries again.
            if (arrEnterNameStr.Length == 6)
            {
                for (int i = 0; i < arrEnterNameStr.Length; i++)
                {
                    // Clones take the template's local position and unit scale under the grid;
                    // Reposition below then lays them out.
                    GameObject item = Instantiate(EnterTemplateObj) as GameObject;
                    item.transform.parent = UnionEnterGrid.transform;
                    item.transform.localPosition = EnterTemplateObj.transform.localPosition;
                    item.transform.localScale = Vector3.one;
                    UnionEnterBtnItemForLobby enterItem = item.GetComponent<UnionEnterBtnItemForLobby>();
                    // Falls back to adding the item component when the template does not carry
                    // one.
                    if (enterItem == null)
                    {
                        enterItem = item.gameObject.AddComponent<UnionEnterBtnItemForLobby>();
                    }
                    enterItem.Index = i;
                    enterItem.EnterNameStr = arrEnterNameStr[i];
                    enterItem.UnionEnterNameLb.text = arrEnterNameStr[i];
                    enterMgrList.Add(enterItem);
                    // SetEnterIcon is called after EnterNameStr is set, because it chooses the
                    // icon by matching that name.
                    SetEnterIcon(enterItem);
                    // The '=' assignment replaces any earlier click handler on this clone rather
                    // than adding another.
                    UIEventListener.Get(item).onClick = EnterBtnOnClick;

                }
                UnionEnterGrid.Reposition();
                // The template is hidden only after the loop. Instantiate copies its active state,
                // so hiding it first would produce inactive clones.
                EnterTemplateObj.SetActive(false);
                // Registered inside the first-build branch, so the submit handler is added once;
                // registering it on every call would send the notice request several times per
                // submit.
                EventDelegate.Add(UnionPublicNoticeInput.onSubmit, () =>
                {
                    AllWndInstance.Instance.UIUnionWndInstance.PlayerRequestSetUnionNotice(UnionPublicNoticeInput.value);
                });
                // Clicks on the notice background reach UnionInfoForPublicNoticeOnClick only while
                // its collider is enabled, which ShowPanel decides by rank.
                UIEventListener.Get(NoticeBgObj).onClick = UnionInfoForPublicNoticeOnClick;
            }
            // Runs even when no buttons were built; with an empty list it does nothing.
            CheckTipsRedPoint();
        }
    }
    /// <summary>
    /// Waits half a second of scaled game time before refreshing the red dots.
    /// </summary>
    IEnumerator DelayCheckTipsRedPoint()
    {
        yield return new WaitForSeconds(0.5f);
        CheckTipsRedPoint();
    }
    /// <summary>
    /// 设置帮派大厅入口Icon
    /// </summary>
    private void SetEnterIcon(UnionEnterBtnItemForLobby enterItem)
    {
        // Sets the icon and, for four of the six entries, the initial red dot state; the shop and
        // fight entries get only an icon.
        string _EnterName = enterItem.EnterNameStr;
        if (_EnterName.Equals(UnionInfoNameStr))
        {
            enterItem.UnionEnterSprite.spriteName = UnionInfoSpriteName;  
            enterItem.RefreshRedPointTips(AllWndInstance.Instance.UIUnionWndInstance.CheckUnionTips());
        }
        else if (_EnterName.Equals(UnionCasinoNameStr))
        {
            enterItem.UnionEnterSprite.spriteName = UnionCasinoSpriteName;
            enterItem.RefreshRedPointTips(AllWndInstance.Instance.UIUnionCasinoWndInstance.CheckReaminResetCount());
        }
        else if (_EnterName.Equals(UnionTechNameStr))
        {
            enterItem.UnionEnterSprite.spriteName = UnionTechSpriteName;
            enterItem.RefreshRedPointTips(AllWndInstance.Instance.UIUnionTechWndInstance.CheckUnionTechRedDot());
        }
        else if (_EnterName.Equals(UnionShopNameStr))
        {
            enterItem.UnionEnterSprite.spriteName = UnionShopSpriteNmae;
        }
        else if (_EnterName.Equals(UnionFightNameStr))
        {
            enterItem.UnionEnterSprite.spriteName = UnionFightSpriteName;  
        }
        else if (_EnterName.Equals(UnionMazeNameStr))
        {
            enterItem.UnionEnterSprite.spriteName = UnionMazeSpriteName;
            enterItem.RefreshRedPointTips(AllWndInstance.Instance.UIUnionCopyWndInstance.RedDotRefresh());
        }
        else
        {
            enterItem.UnionEnterSprite.spriteName = "LobbyClosed";
        }
    }
    /// <summary>
    /// 检查大厅小红点是否提示
    /// </summary>
    public void CheckTipsRedPoint()
    {
        // Only the info, casino, tech and maze entries are refreshed; shop, fight and unmatched
        // entries keep whatever red dot state they already had.
        if (enterMgrList.Count > 0)
        {
            for (int i = 0; i < enterMgrList.Count; i++)
            {
                UnionEnterBtnItemForLobby enterItem = enterMgrList[i];
                if (enterItem.EnterNameStr.Equals(UnionInfoNameStr))
                {
                    enterItem.RefreshRedPointTips(AllWndInstance.Instance.UIUnionWndInstance.CheckUnionTips());
                }
                else if (enterItem.EnterNameStr.Equals(UnionCasinoNameStr))
                {
                    enterItem.RefreshRedPointTips(AllWndInstance.Instance.UIUnionCasinoWndInstance.CheckReaminResetCount());
                }
                else if (enterItem.EnterNameStr.Equals(UnionTechNameStr))
                {
                    enterItem.RefreshRedPointTips(AllWndInstance.Instance.UIUnionTechWndInstance.CheckUnionTechRedDot());
                }
                else if (enterItem.EnterNameStr.Equals(UnionMazeNameStr))
                {
                    enterItem.RefreshRedPointTips(AllWndInstance.Instance.UIUnionCopyWndInstance.RedDotRefresh());
                    
                }

            }
                
        }
    }

    #endregion


    #region //帮派事件处理
    /// <summary>
    /// Dispatches on the clicked button's label text, not on its Index, so the order of the parts
    /// in the table entry does not matter.
    /// </summary>
    private void EnterBtnOnClick(GameObject go)
    {        
        //点击入口功能按钮        
        UnionEnterBtnItemForLobby enter = go.GetComponent<UnionEnterBtnItemForLobby>();
        string EnterName = enter.EnterNameStr;
        if (EnterName.Equals(UnionInfoNameStr))
        {
            UnionInfoEnterEventResponse();
        }
        else if (EnterName.Equals(UnionCasinoNameStr))
        {
            UnionCasionEventResponse();
        }
        else if (EnterName.Equals(UnionTechNameStr))
        {
            UnionTechEventResponse();
        }
        else if (EnterName.Equals(UnionShopNameStr))
        {
            UnionShopEventResponse();
        }
        else if (EnterName.Equals(UnionFightNameStr))
        {
            // The fight entry always shows the not-open notice, the same as an unmatched label.
            NotOpenEventResponse();
            return;
        }
        else if (EnterName.Equals(UnionMazeNameStr))
        {
            UnionMazeEventResponse();
        }
        else 
        {
            NotOpenEventResponse();
        }
    }
    /// <summary>
    /// 帮派公告Input的点击事件
    /// </summary>
    /// <param name="go"></param>
    private void UnionInfoForPublicNoticeOnClick(GameObject go)
    {
        //帮派大厅显示时
        if (AllWndInstance.Instance.UIUnionWndInstance.UnionPosition < 1)//UnionPosition=0普通弟子，UnionPosition=1副帮主 UnionPosition=2帮主
        {
            //非副帮主和帮主时再做提示
            AllWndInstance.Instance.UIUnionWndInstance.OnlyDeputyOrDeputyHelpTips();
            // Ranks 1 and above fall through and do nothing here. For rank 2, ShowPanel disables
            // this background's collider so that the input takes the click instead.
            return;
        }

    }
    /// <summary>
    /// 进入帮派详情界面
    /// </summary>
    private void UnionInfoEnterEventResponse()
    {
        // The lobby is hidden first; if the guild window component is null, the click only hides
        // the lobby.
        HidePanel();
        UIUnionWndComponent _comp = AllWndInstance.Instance.UIUnionWndInstance.comp;
        if(_comp != null)
        {
            _comp.UnionBasePanel.SetActive(true);
            _comp.RefreshTabBtns();
        }
    }
    /// <summary>
    /// 进入帮派赌场界面
    /// </summary>
    private void UnionCasionEventResponse()
    {
        // The casino is gated on the tech casino level: at level 0 a notice pops up and the screen
        // does not switch.
        if (AllWndInstance.Instance.UIUnionTechWndInstance.TechCasinoLevel()<1)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(106160).Name);
            return;
        }
        AllWndInstance.Instance.UIUnionWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UNION_CASINO);
    }
    /// <summary>
    /// 进入帮派科技界面
    /// </summary>
    private void UnionTechEventResponse()
    {
        AllWndInstance.Instance.UIUnionWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UNION_TECH);
    }
    /// <summary>
    /// 进入帮派商店界面
    /// </summary>
    private void UnionShopEventResponse()
    {
        AllWndInstance.Instance.UIUnionWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UNION_SHOP);
    }
    /// <summary>
    /// 进入帮派迷宫界面
    /// </summary>
    private void UnionMazeEventResponse()
    {

        // Three gates run in order, and the first one that fails shows a notice and returns: a
        // lobby level below 2, then a new guild before its refresh time, then an old guild whose
        // maze data has not arrived.
        if (AllWndInstance.Instance.UIUnionTechWndInstance.TechUnionLobbyLevel() < 2)
        {
            string strOpenCondition = ViSealedDB<UITextStruct>.GetData(51523).Name;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, strOpenCondition);
            return;
        }

        // Shared by both checks below; either may write it through ref before its notice text is
        // built.
        int positionID = 0;
        // A newly created guild that has not reached its refresh time gets a notice instead. The
        // ref value positionID is a text id that gets formatted into that notice.
        if (AllWndInstance.Instance.UIUnionCopyWndInstance.IsNewCreateFactionAndNotAriveRefreshTime(ref positionID))
        {
            string tips = string.Format(ViSealedDB<UITextStruct>.GetData(51531).Name, ViSealedDB<UITextStruct>.GetData(positionID).Name);

            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice); 
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tips);
            return;
        }
        //旧帮会升级为新帮会---需要等待迷宫数据SpacePropertyList.Element0.SpaceID == 0
        FactionProperty factionProperty = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty;
        // The old-guild wait is only consulted when the first space entry still has SpaceID 0.
        if (factionProperty.SpacePropertyList.Element0.SpaceID == 0)
        {
            if (AllWndInstance.Instance.UIUnionCopyWndInstance.IsOldFactionAndHasnotCopyDataWaitForRefresh(ref positionID))
            {
                string tips = string.Format(ViSealedDB<UITextStruct>.GetData(51531).Name, ViSealedDB<UITextStruct>.GetData(positionID).Name);

                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, tips);
                return;
            }
        }

        if (AllWndInstance.Instance.UIUnionTechWndInstance.TechUnionLobbyLevel() >= 2)
        {            
            AllWndInstance.Instance.UIUnionWndInstance.SwitchToChild(WndModuleDefine.WNDMODULE.WND_UNION_COPY);
        }
    }
    /// <summary>
    /// 功能暂未开放响应
    /// </summary>
    private void NotOpenEventResponse()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(106070).Name);
    }

    #endregion
    /// <summary>
    /// 刷新人数
    /// </summary>
    public void RefreshMemberCount()
    {
        // Builds the prefix text, then the current member count, then '/', then the capacity for
        // the lobby level. For example, 18 members and a capacity of 30 give the prefix followed
        // by 18/30.
        UnionMemberLb.text = ViSealedDB<UITextStruct>.Data(106080).Name + AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.MemberCount
        + "/" + AllWndInstance.Instance.UIUnionTechWndInstance.UnionMemberCountOfLobbyLevel();
    }
    public void ShowPanel()
    {
       
        // The portrait texture is optional and is shown together with the panel when it is
        // assigned.
        if (theTexturePerson != null)
        {
            theTexturePerson.gameObject.SetActive(true);
        }
        MyGameObj.SetActive(true);
        IsEnterLobby = true;
        UnionNameLb.text = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.FactionName;
        // The id title joins two text entries and a full-width colon.
        UnionIdTitileLb.text = ViSealedDB<UITextStruct>.GetData(51900).Name + ViSealedDB<UITextStruct>.GetData(51901).Name + "：";
        UnionIdLb.text = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.FactionID.ToString();
        RefreshMemberCount();
        
        string Notice = AllWndInstance.Instance.UIUnionWndInstance.LocalProperty.NoticeMessage;
        // A null or empty notice falls back to a placeholder text. Either way only defaultText is
        // set, so the input's typed value is left as it is.
        if (string.IsNullOrEmpty(Notice))
        {
            UnionPublicNoticeInput.defaultText = ViSealedDB<UITextStruct>.Data(52000).Name;
        }
        else
        {
            UnionPublicNoticeInput.defaultText = Notice;
        }
        // Red dots are re-read every time the panel is shown.
        CheckTipsRedPoint();
        // Only rank 2 gets an editable notice input. Lower ranks get the background collider
        // instead, so a click there shows the permission tip for rank 0 and does nothing for rank
        // 1.
        if (AllWndInstance.Instance.UIUnionWndInstance.UnionPosition >= 2)
        {
            NoticeBgObj.GetComponent<BoxCollider>().enabled = false;
            UnionPublicNoticeInput.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            NoticeBgObj.GetComponent<BoxCollider>().enabled = true;
            UnionPublicNoticeInput.GetComponent<BoxCollider>().enabled = false;
        }
        AllWndInstance.Instance.MainBottomWndInstance.SetTitle(ViSealedDB<UITextStruct>.GetData(52007).Name);
    }
    public void HidePanel()
    {
        if (theTexturePerson != null)
        {
            theTexturePerson.gameObject.SetActive(false);
        }

        // The notice copy-back runs only if the lobby was active, so a second HidePanel call does
        // not overwrite the info panel again.
        if (MyGameObj.activeInHierarchy)
        {
            MyGameObj.SetActive(false);


            if (AllWndInstance.Instance.UIUnionWndInstance.comp != null && AllWndInstance.Instance.UIUnionWndInstance.comp.InfoPanel.activeInHierarchy)
            {
                // Passes the lobby input's current value to the info panel's bulletin input, so
                // both views show the same notice text.
                AllWndInstance.Instance.UIUnionWndInstance.comp.InfoPanel.GetComponent<UIUnionInfoComponent>().lblBulletin.GetComponent<UIInput>().value = UnionPublicNoticeInput.value;
            }
        }
        IsEnterLobby = false;
        // The bottom title depends on whether the player still has a guild.
        if (AllWndInstance.Instance.UIUnionWndInstance.hasUnion)
        {
            AllWndInstance.Instance.MainBottomWndInstance.SetTitle(ViSealedDB<UITextStruct>.GetData(52011).Name);
        }
        else
        {
            AllWndInstance.Instance.MainBottomWndInstance.SetTitle(ViSealedDB<UITextStruct>.GetData(191).Name);
        }
    }
}
