/*
 * Reward popup panel that shows one reward set with a header chosen by reward type and a claim
 * state chosen by a status value. SetData stores the type, status, RewardStruct, callback and
 * callback data, then initView hides every header container, shows the one for the type, fills its
 * labels, builds item heads for the rewards into the grid and sets the buttons and background
 * height. AddReference must have run first so the widget fields are set. Item heads are kept in
 * itemHeads and returned to the pool in DeleteEventListener; the claim button hands the stored
 * data back through the callback.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UILevelRewardComponent : BaseWinPanel
{
    /// <summary>
    /// Called with _callBackData when the claim button is clicked; may be null.
    /// </summary>
    private UIDelegate.Dele<ArrayList> _rewardCallBack;
    /// <summary>
    /// Caller data; for the level, union tech, new system, union copy and cornucopia types its
    /// element 0 is shown as text, so it must be non-null with at least one element for those.
    /// </summary>
    private ArrayList _callBackData;
    private UILevelRewardWnd.RewardWndType _rewardWndType;
    /// <summary>
    /// Negative hides all three button states and uses the shorter background; 0 shows the lock, 1
    /// the claim button, any higher value the done mark.
    /// </summary>
    private int _rewardStatus;
    private RewardStruct _rewardStruct;

    private GameObject LevelRewardContainer           = null;
    private UILabel _reqStarLabel                     = null;


    private GameObject _closeBtn                      = null;
    private GameObject _rewardBtn                     = null;
    private GameObject _rewardLock                    = null;
    private GameObject _rewardOK                      = null;

    private UIGrid _itemGrid;

    private GameObject P_UITitleContainer             = null;
    private UILabel _titleLabel                       = null;

    private GameObject P_UnionTechContributeRewardContainer = null;
    private UILabel _Lb1                            = null;
    private UILabel _reqUnionTechLabel              = null;
    private UILabel _Lb2                            = null;

    private GameObject P_NewSystemOpenRewardContainer       = null;
    private UILabel _reqNewSystemOpenLabel                  = null;
    private GameObject P_FactionCopyLevelPassContainer      = null;
    private UILabel _reqFactionCopyLabel                    = null;

    /// <summary>
    /// Unlike the other containers these cornucopia widgets are public and not looked up in
    /// AddReference; the reset in initView allows the container to be null.
    /// </summary>
    public GameObject P_CornucopiaContainer                  = null;
    public UILabel CornucopiaLb1                     = null;
    public UILabel _reqCornucopiaLb                  = null;
    public UILabel CorncopiaLb2                      = null;


    private UISprite BgSprite;

    /// <summary>
    /// Item heads created by initView; they stay here until DeleteEventListener returns them to the
    /// pool.
    /// </summary>
    List<GameObject> itemHeads = new List<GameObject>();
    public UILevelRewardComponent()
    {
    }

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
        // Each path must exist in the prefab; Find returns null for a missing child and the
        // chained call would throw.
        LevelRewardContainer = transform.Find("AnchorCenter/LevelRewardContainer").gameObject;
        _reqStarLabel = transform.Find("AnchorCenter/LevelRewardContainer/ReqStarLabel").GetComponent<UILabel>();

        P_UITitleContainer = transform.Find("AnchorCenter/P_UITitleContainer").gameObject;
        _titleLabel = transform.Find("AnchorCenter/P_UITitleContainer/Label").GetComponent<UILabel>();

        P_UnionTechContributeRewardContainer = transform.Find("AnchorCenter/UnionTechContributeRewardContainer").gameObject;
        _reqUnionTechLabel = transform.Find("AnchorCenter/UnionTechContributeRewardContainer/ReqUnionTechLabel").GetComponent<UILabel>();
        _Lb1 = transform.Find("AnchorCenter/UnionTechContributeRewardContainer/Label1").GetComponent<UILabel>();
        _Lb2 = transform.Find("AnchorCenter/UnionTechContributeRewardContainer/Label2").GetComponent<UILabel>();

        P_NewSystemOpenRewardContainer      = transform.Find("AnchorCenter/P_NewSystemOpenRewardContainer").gameObject;
        _reqNewSystemOpenLabel              = P_NewSystemOpenRewardContainer.transform.Find("_reqNewSystemOpenLabel").GetComponent<UILabel>();

        P_FactionCopyLevelPassContainer     = transform.Find("AnchorCenter/UnionCopySpaceRewardContainer").gameObject;
        _reqFactionCopyLabel                = P_FactionCopyLevelPassContainer.transform.Find("ReqUnionTechLabel").GetComponent<UILabel>();

        _closeBtn = transform.Find("AnchorCenter/P_UIPanel/CloseBtn").gameObject;
        _itemGrid = transform.Find("AnchorCenter/Panel/UIGrid").GetComponent<UIGrid>();
        _rewardBtn = transform.Find("AnchorCenter/btns/RewardBtn").gameObject;
        _rewardLock = transform.Find("AnchorCenter/btns/RewardLock").gameObject;
        _rewardOK = transform.Find("AnchorCenter/btns/RewardOK").gameObject;

        BgSprite = transform.Find("AnchorCenter/P_UIPanel/bg").GetComponent<UISprite>();
        // Pushes the panel to local z -1000.
        this.transform.localPosition = new Vector3(0f, 0f, -1000f);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        // Only the close and claim buttons get handlers; the lock and done marks are display only.
        UIEventListener.Get(_closeBtn).onClick = _CloseBtnOnClick;
        UIEventListener.Get(_rewardBtn).onClick = _RewardBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();

        // Returns every created item head to the shared pool and empties the list, so the next
        // SetData starts from an empty grid.
        for (int i = 0; i < itemHeads.Count; i++)
        {
            UICommonItemHeadComponent.AddObjPools(itemHeads[i]);
        }

        itemHeads.Clear();
    }

    private void initView()
    {
        // Hide every header container first so only the one for the current type ends up visible.
        LevelRewardContainer.SetActive(false);
        P_UITitleContainer.SetActive(false);
        P_UnionTechContributeRewardContainer.SetActive(false);
        P_NewSystemOpenRewardContainer.SetActive(false);
        P_FactionCopyLevelPassContainer.SetActive(false);
        if (P_CornucopiaContainer != null)
        {
            P_CornucopiaContainer.SetActive(false);
        }
        switch (_rewardWndType)
        {
            case UILevelRewardWnd.RewardWndType.REWARD_LEVEL:
                {
                    LevelRewardContainer.SetActive(true);
                    // The level type writes callBackData element 0 into ReqStarLabel.
                    _reqStarLabel.text = _callBackData[0].ToString();
                }
                break;
            case UILevelRewardWnd.RewardWndType.REWARD_TASK:
                {
                    P_UITitleContainer.SetActive(true);
                    // The title types differ only in which UI text id fills the shared title
                    // label.
                    _titleLabel.text = _GetTextName(1266);
                }
                break;
            case UILevelRewardWnd.RewardWndType.REWARD_MONTHBOX:
                {
                    P_UITitleContainer.SetActive(true);
                    _titleLabel.text = _GetTextName(1267);
                }
                break;
            case UILevelRewardWnd.RewardWndType.REWARD_TOWER_LEVEL:
                {
                    P_UITitleContainer.SetActive(true);
                    _titleLabel.text = _GetTextName(1269);
                }
                break;
            case UILevelRewardWnd.RewardWndType.REWARD_TOWER_LEVEL2:
                {
                    P_UITitleContainer.SetActive(true);
                    _titleLabel.text = _GetTextName(1268);
                }
                break;
            case UILevelRewardWnd.RewardWndType.REWARD_WUDAOHUI:
                {
                    P_UITitleContainer.SetActive(true);
                    _titleLabel.text = _GetTextName(1270);
                }
                break;
            case UILevelRewardWnd.RewardWndType.REWARD_MENTAL_ROB:
                {
                    P_UITitleContainer.SetActive(true);
					_titleLabel.text = _GetTextName(1264);
                }
                break;
            case UILevelRewardWnd.RewardWndType.REWARD_UNIOIN_TECH:
                {
                    P_UnionTechContributeRewardContainer.SetActive(true);
                    _Lb1.text = ViSealedDB<UITextStruct>.GetData(104280).Name;
                    _reqUnionTechLabel.text = _callBackData[0].ToString();
                    _Lb2.text = ViSealedDB<UITextStruct>.GetData(434).Name;
                }
                break;
            case UILevelRewardWnd.RewardWndType.REWARD_NEWSYSTEM_OPEN:
                {
                    P_NewSystemOpenRewardContainer.SetActive(true);
                    _reqNewSystemOpenLabel.text = _callBackData[0].ToString();
                }
                break;
            case UILevelRewardWnd.RewardWndType.REWARD_UNION_COPY_PASS:
                {
                    P_FactionCopyLevelPassContainer.SetActive(true);
                    _reqFactionCopyLabel.text = _callBackData[0].ToString();
                }
                break;
            case UILevelRewardWnd.RewardWndType.REWARD_CORNUCOPIA:
                {
                    P_CornucopiaContainer.SetActive(true);
                    CornucopiaLb1.text = _GetTextName(60022);
                    _reqCornucopiaLb.text = _callBackData[0].ToString();
                    // Text 60010 is formatted with an empty string as its only argument.
                    CorncopiaLb2.text = String.Format(_GetTextName(60010), string.Empty);
                }
                break;
            default:
                break;
        }

        // Builds the item head objects for _rewardStruct under the grid transform.
        List<GameObject> commonItems = UICommonItemHeadComponent.createItemList(_itemGrid.transform, _rewardStruct, true, false);

        for (int i = 0; i < commonItems.Count; i++)
        {
            GameObject go = commonItems[i];
            // Each head is activated, reset to unit scale and zero position so the grid can lay it
            // out, and given UIDragScrollView so dragging on an item scrolls the surrounding
            // scroll view.
            go.SetActive(true);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(0, 0, 0);
			go.AddComponent<UIDragScrollView>();
            itemHeads.Add(go);
        }

        // Reposition lays the grid out at once; repositionNow also asks it to lay out again on its
        // next update.
        _itemGrid.repositionNow = true;
        _itemGrid.Reposition();

        _rewardBtn.SetActive(false);
        _rewardLock.SetActive(false);
        _rewardOK.SetActive(false);
        // E.g. status 1 shows only the claim button with background height 332; status -1 shows
        // none and uses 300.
        if (_rewardStatus >= 0)
        {
            if (_rewardStatus == 0)
            {
                _rewardLock.SetActive(true);
            }
            else if (_rewardStatus == 1)
            {
                _rewardBtn.SetActive(true);
            }
            else
            {
                _rewardOK.SetActive(true);
            }
            BgSprite.height = 332;
        }
        else
        {
            BgSprite.height = 300;
        }
    }

    public void SetData(UILevelRewardWnd.RewardWndType rewardType, int rewardStatus, RewardStruct rewardStruct, UIDelegate.Dele<ArrayList> callBack = null, ArrayList callBackData = null)
    {
        _rewardWndType = rewardType;
        _rewardStatus = rewardStatus;
        _rewardCallBack = callBack;
        _callBackData = callBackData;
        _rewardStruct = rewardStruct;
        initView();
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        // Closing backs out through the parent of this panel's controller, then plays a UI sound.
        this._GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1f);
    }

    private void _RewardBtnOnClick(GameObject go)
    {
        // For every type except REWARD_LEVEL the popup closes before the callback runs; the level
        // popup stays open.
        if (_rewardWndType != UILevelRewardWnd.RewardWndType.REWARD_LEVEL)
        {
            //奖励领取成功后隐藏奖励        //奖励只能领取一次
            _CloseBtnOnClick(null);
        }

        // The callback receives the same data object that SetData stored.
        if (_rewardCallBack != null)
        {
            _rewardCallBack(_callBackData);
        }
    }
}
