/*
 * Drives one row of the feature-unlock reward list. SetData takes a FeatureOpenReward and checks
 * its unlock conditions against the local player's level and stage stars. It also looks up whether
 * the reward was already claimed, then sets labels, masks, badges and the claim effect to match
 * one of three states. A click forwards the row and its record to the owning window component,
 * which must be supplied through init first. LateUpdate re-places the row every frame so
 * alternating rows sit at two heights.
 */
using UnityEngine;

public class NewSystemGuideItem : MonoBehaviour
{
    /// <summary>
    /// Display states worked out in SetData; None is only the value before SetData first runs.
    /// </summary>
    private enum NewSystemOpenItemState
    {
        None = -1,
        UnCompleteed = 0,
        AlreadyCompleted = 1,
        AlreadyGeted = 2,
    }

    /// <summary>
    /// 0 for even record IDs and 1 for odd ones, set at the start of SetData.
    /// </summary>
    public float theRatio = 0f;

    public GameObject CanGetEffectObj;


    //这几个文本放上面来
    public bool isGeted;      //领取状态 false表示未领取过 true表示已领取过
    public bool isCompleted;     // 完成状态

    //先定义默认文本 上面UI的文本
    public UILabel ArriveLvLb;

    public UILabel CanGetLb;   //等级提示文本
    public UILabel GetedLb;    //已经领取提示文本
    public UILabel NameLb;

    public UILabel NameLbForGray;

    //图片
    public UISprite ContentIcon;

    //置灰遮罩
    public GameObject DarkIconObj;

    //可领取标志样式
    public GameObject CanGetStyleObj;
    //已领取标志样式
    public GameObject GetedStyleObj;

    //完成宣告过的遮罩文本
    public UILabel ConditionLb;

    //未完成的遮罩文本
    public UILabel ConditionLbUnCompleted;

    /// <summary>
    /// Record last passed to SetData; null until then, so refreshData does nothing before the first
    /// SetData.
    /// </summary>
    public FeatureOpenReward mStruct { get; private set; }

    private UINewSytstemGuidanceWndComponent wndComponent;

    private NewSystemOpenItemState CurItemState = NewSystemOpenItemState.None;

    /// <summary>
    /// Condition text rebuilt by IsCompleted during SetData; the window shows it in its bottom
    /// panel when this row is clicked.
    /// </summary>
    public string ConditionStr { get; private set; }

    private GameObject mGameObj;
    /// <summary>
    /// Caches this.gameObject on the first read and returns the cached object afterwards.
    /// </summary>
    public GameObject MyGameObj 
	{
        get
        {
            if (mGameObj == null)
            {
                mGameObj = this.gameObject;
            }
            return mGameObj;
        }
    }

    void Awake()
    {
        // Assigning onClick replaces any earlier handler on this object, so every click on the row
        // goes through _OnItemClick.
        UIEventListener.Get(gameObject).onClick = _OnItemClick;
    }

    /// <summary>
    /// Must run before any click or UpdateSelectedView, since both dereference wndComponent; the
    /// list refresh callback calls it right before SetData.
    /// </summary>
    public void init(UINewSytstemGuidanceWndComponent guideComponent)
    {
        wndComponent = guideComponent;
    }

    public void _OnItemClick(GameObject go)
    {
        // The component decides whether to request the reward or open the reward detail popup.
        wndComponent.OnItemClick(this, mStruct);
    }

    /// <summary>
    /// Same flow as the component's OnItemClick but without the popup: it refreshes the bottom
    /// panel and rewards, marks this row as selected, and requests the reward only when the feature
    /// is unlocked and unclaimed.
    /// </summary>
    private void FeatureOpenSystemItemOnClick(GameObject go)
    {
        wndComponent.RefreshBottom(mStruct.Name, ConditionStr);
        wndComponent.RefreshCurrRewards((int)mStruct.RewardID);
        wndComponent.CurrSelectedGuideItem=this;
        if (!isGeted && isCompleted)
        {
            AllWndInstance.Instance.UINewSystemGuidanceWndInstance.RequestGetNewSystemOpenedReward((uint)mStruct.ID);
        }
    }
 
    /// <summary>
    /// Replays SetData with the stored record so a new claim entry or player level shows; the
    /// component calls it when the server reports a claim for this ID.
    /// </summary>
    public void refreshData()
    {
        if (mStruct != null)
        {
            SetData(mStruct);
        }
    }

    /// <summary>
    /// Every toggle below is written for both true and false, so calling SetData again on the same
    /// row fully replaces its previous look.
    /// </summary>
    public void SetData(FeatureOpenReward data, int Index = 0)
    {
        //让中间线路整体右移
        theRatio = data.ID % 2;

        mStruct = data;

        NameLb.text = data.Name;
        NameLbForGray.text = data.Name;
        ContentIcon.spriteName = data.strIconName;
        ReceiveDataInt8Property theRewardProperty = null;
        ViStreamUInt32 theFeatureId = new ViStreamUInt32((uint)data.ID);
        // Any entry keyed by this ID in FeatureRewardList counts as claimed, whatever value it
        // holds.
        Player.LocalPlayer.Property.FeatureRewardList.TryGetValue(theFeatureId, out theRewardProperty);
        isGeted = theRewardProperty == null ? false : true;

        //新增显示等级的文本提示 需要判断该系统中 条件配置是什么类型的 如果是等级类型则显示等级文本 否则不显示该文本
        if (ArriveLvLb != null)
        {
            ArriveLvLb.gameObject.SetActive(false);
        }
        // Must precede the label writes: IsCompleted rebuilds ConditionStr and may re-show
        // ArriveLvLb, which was hidden just above so it reappears only for a level condition.
        isCompleted = IsCompleted(mStruct.ConditionNodeList);

        //内部可以根据开启条件类型，系统类型，以及是否满足开启条件（isComplete） 分配文本,和设置深浅度sprite的透明度
        GetedLb.text = ViSealedDB<UITextStruct>.GetData(5004).Name;
        ConditionLb.text = ConditionStr;
        ConditionLbUnCompleted.text = ConditionStr;
        //新需求 
        // 1：未开启的可以达到的功能系统，需要显示一个白字的系统简介
        // 2：可以开启但是还没有领取的 和 已经领取过的显示零用宝石显示一个简介

        if (isCompleted == false)
        {
            // Locked takes priority over the claim flag: a claim entry for a feature whose
            // conditions now fail still gives UnCompleteed.
            CurItemState = NewSystemOpenItemState.UnCompleteed;
        }
        else
        {
            if (!isGeted)
            {
                CurItemState = NewSystemOpenItemState.AlreadyCompleted;
            }
            else
            {
                CurItemState = NewSystemOpenItemState.AlreadyGeted;
            }
        }
        // The effect is cleared first so only the AlreadyCompleted branch turns it back on.
        hideEffect();
        switch (CurItemState)
        {
            case NewSystemOpenItemState.UnCompleteed:
                {
                    ConditionLbUnCompleted.gameObject.SetActive(true);
                    ConditionLb.gameObject.SetActive(false);
                    GetedLb.gameObject.SetActive(false);

                }
                break;
            case NewSystemOpenItemState.AlreadyCompleted:
                {
                    ConditionLbUnCompleted.gameObject.SetActive(false);
                    ConditionLb.gameObject.SetActive(true);
                    GetedLb.gameObject.SetActive(false);
                    showEffect();
                }
                break;
            case NewSystemOpenItemState.AlreadyGeted:
                {
                    ConditionLbUnCompleted.gameObject.SetActive(false);
                    ConditionLb.gameObject.SetActive(false);
                    GetedLb.gameObject.SetActive(true);

                }
                break;
            default:
                break;
        }

        // The can-claim badge follows completion here and is turned off again below when claimed,
        // so it ends up visible only when unlocked and unclaimed.
        if (CanGetStyleObj != null)
        {
            CanGetStyleObj.SetActive(isCompleted);
        }
        if (DarkIconObj != null)
        {
            DarkIconObj.SetActive(!isCompleted);
        }
        if (ArriveLvLb != null)
        {
            // IsCompleted may have shown the level label; it stays visible only while the feature
            // is locked.
            if (isCompleted && ArriveLvLb.gameObject.activeInHierarchy)
            {
                ArriveLvLb.gameObject.SetActive(false);
            }
        }
        if (isGeted)
        {
            if (CanGetStyleObj != null)
            {
                CanGetStyleObj.SetActive(false);
            }
            if (GetedStyleObj != null)
            {
                GetedStyleObj.SetActive(true);
            }
        }
        else
        {
            if (GetedStyleObj != null)
            {
                GetedStyleObj.SetActive(false);
            }
        }

        // Gray and normal name labels never show together: gray while locked, normal once
        // unlocked.
        if (NameLbForGray != null)
        {
            NameLbForGray.gameObject.SetActive(!isCompleted);
        }
        if (NameLb!=null)
        {
            NameLb.gameObject.SetActive(isCompleted);
        }
        #region 当前已经开启了的显示领取状态  未开启的关闭领取状态显示
        // GetedStyleObj is written here without a null check and set again after the guarded block
        // above, so this final state wins: shown when unlocked and claimed, hidden otherwise.
        if (isCompleted)
        {
            GetedStyleObj.SetActive(isGeted);
            // Tints every non-label widget under the row, inactive ones included: white when
            // unlocked, green while locked; labels keep their own colors.
            var theWidgetList = gameObject.transform.GetComponentsInChildren<UIWidget>(true);
            foreach (var theWidget in theWidgetList)
            {
                var theLabel = theWidget.GetComponent<UILabel>();
                if (theLabel != null)
                {
                    continue;
                }
                theWidget.color = Color.white;
            }
        }
        else
        {
            GetedStyleObj.SetActive(false);
            var theWidgetList = gameObject.transform.GetComponentsInChildren<UIWidget>(true);
            foreach (var theWidget in theWidgetList)
            {
                var theLabel = theWidget.GetComponent<UILabel>();
                if (theLabel != null)
                {
                    continue;
                }
                theWidget.color = Color.green;
            }
        }
        #endregion
        // Even record IDs are moved to y = -260 here, but LateUpdate overwrites the y position
        // after this using indexForRank parity.
        if (mStruct.ID % 2 == 0)
        {
            float theX = transform.localPosition.x;
            float theY = -260;
            transform.localPosition = new Vector3(theX, theY, 0);
        }

    }

    public void showEffect()
    {
        CanGetEffectObj.SetActive(true);
    }

    public void hideEffect()
    {
        CanGetEffectObj.SetActive(false);
    }

    /// <summary>
    /// Needs SetData to have stored mStruct. Even indexForRank rows go to y = -260 and odd ones to
    /// y = 0, keeping x, which zigzags the list by sort position; for example rank 4 goes to -260
    /// and rank 5 to 0.
    /// </summary>
    private void LateUpdate()
    {
        if (mStruct.indexForRank % 2 == 0)
        {
            float theX = transform.localPosition.x;
            float theY = -260;
            transform.localPosition = new Vector3(theX, theY, 0);
        }
        else
        {
            float theX = transform.localPosition.x;
            int theY = 0;
            transform.localPosition = new Vector3(theX, theY, 0);
        }
    }

    /// <summary>
    /// The marker is one shared object, so calling this on a non-matching row after the matching
    /// one hides it again.
    /// </summary>
    public void UpdateSelectedView(GameObject TitleSelectView)
    {
        if (mStruct.ID == wndComponent.CurrSelectedGuideItemId)
        {
            TitleSelectView.SetActive(true);
            TitleSelectView.transform.parent = transform;
            TitleSelectView.transform.localPosition = Vector3.zero;
            TitleSelectView.transform.localScale = Vector3.one;
        }
        else
        {
            TitleSelectView.SetActive(false);
        }
    }

    /// <summary>
    /// All condition nodes must pass, and an empty list counts as completed. Type 0 is skipped and
    /// type 1 compares the player level with ConditionValue. Types 2 and 3 need at least one star
    /// on the stage whose ID is ConditionValue, and any other type is ignored.
    /// </summary>
    private bool IsCompleted(ViStaticArray<FeatureOpenReward.ConditionNode> nodeList)
    {
        bool isCompleted = true;
        // Reset so text from a previously shown record never carries over.
        ConditionStr = string.Empty;
        foreach (var node in nodeList.Array)
        {
            if (node.ConditionType.Value == 0)
            {
               
            }
            else if (node.ConditionType.Value == 1)
            {
                if (ArriveLvLb != null)
                {
                    ArriveLvLb.gameObject.SetActive(true);
                    ArriveLvLb.text = "Lv." + node.ConditionValue.ToString();
                }

                //基础条件文本赋值
                ConditionStr = string.Format(mStruct.Note, node.ConditionValue);
                if (Player.LocalPlayer.Level < node.ConditionValue)
                {
                    isCompleted = false;
                }

            }
            else if (node.ConditionType.Value == 2 || node.ConditionType.Value == 3)
            {
                ReceiveDataSpaceProperty theSpaceProperty = null;
                ViStreamUInt32 theStageId = new ViStreamUInt32((uint)node.ConditionValue);
                Player.LocalPlayer.Property.SpaceRecordList.TryGetValue(theStageId, out theSpaceProperty);

                // A stage condition uses the raw Note only when no earlier level node already set
                // text.
                if (string.IsNullOrEmpty(ConditionStr))
                {
                    ConditionStr = mStruct.Note;

                }
                // A missing stage record and a record with zero stars both count as not cleared.
                if (theSpaceProperty == null ||  (int)theSpaceProperty.Star < 1)
                {
                    isCompleted = false;
                }
            }
        }
        return isCompleted;
    }

}
