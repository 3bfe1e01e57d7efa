/*
 * Draws one guild dungeon level entry: a progress bar with a percent label, a flag icon picked by
 * difficulty, and a reward box once NowComplete equals TotalValue. Init sets all of this from a
 * FactionSpaceProperty, and the box state comes from the player's FactionSpaceRewardList, where a
 * value of 1 means the reward was taken. Clicking the icon opens the detail panel on the guild
 * dungeon window. Clicking an untaken box registers this item with that window and asks the server
 * for the reward. showRewardBoxGeted shows the opened box.
 */
using UnityEngine;

public class UnionLevelItem : MonoBehaviour
{
    private FactionSpaceProperty _data;

    public uint SpaceId
    {
        get { return _data.SpaceID; }
    }

    public GameObject LevelIconObj;
    public GameObject RewardBoxObj;


    public UISprite ProgressFrontBg;
    public UISprite ProgressBackgrountBg;
    public UILabel ProgressValueLb;
    public UILabel TheLastShotManNameLb;


    public GameObject ParticleSystemObj;

    public TweenPosition tweenPosRewardBox;

    private string EasyIconSpriteName = "lanqi";
    private string HardIconSpriteName = "hongqi";

    private void Awake()
    {
        UIEventListener.Get(LevelIconObj).onClick = LevelIconOnClick;
        UIEventListener.Get(RewardBoxObj).onClick = RewardBtnOnClick;
    }

    /// <summary>
    /// 加载时初始化
    /// </summary>
    public void Init(FactionSpaceProperty spaceProperty)
    {
        _data = spaceProperty;

        //boss打死时，奖励箱出现,并且把打死的同志的ID保存下来
        bool theBossIsDie = spaceProperty.NowComplete == spaceProperty.TotalValue;

        // A beaten boss shows the reward box and the last hitter's name in place of the level
        // icon.
        RewardBoxObj.SetActive(theBossIsDie);
        LevelIconObj.SetActive(!theBossIsDie);

        TheLastShotManNameLb.gameObject.SetActive(theBossIsDie);
        TheLastShotManNameLb.text = _data.LastHitName;

        //计算百分比
        theRatioLabelHandle();

        //地图图标切换
        UISprite ItemBg = LevelIconObj.GetComponent<UISprite>();

        // When SpaceID is 0 an error is logged and an id is built from this object's name, which
        // must be numeric: e.g. name "3" gives 3 % 2 = 1, so 40100 + 1 + 1 = 40102.
        if (spaceProperty.SpaceID == 0)
        {
            Debug.LogError("the SpaceID is Zero!!!!");
            uint tempNum = uint.Parse(this.gameObject.name) % 2;
            spaceProperty.SpaceID = 40100 + tempNum + 1;
        }

        // The flag sprite follows the space type from the template: "lanqi" for easy and "hongqi"
        // for any other type.
        ViEnum32<FactionSpaceType> theType = ViSealedDB<FactionSpaceStruct>.GetData(spaceProperty.SpaceID).SpaceType;

        if (theType.Value == (int)FactionSpaceType.FACTION_SPACE_TYPE_EASY)
        {
            ItemBg.spriteName = EasyIconSpriteName;
        }
        else
        {
            ItemBg.spriteName = HardIconSpriteName;
        }

        //初始化需要判断奖励是否已经领取，否则在拖动列表时，会朗读累计之前的计算数据
        if (theBossIsDie && theRewardBoxHasAlreadyOpened)
        {
            // An opened box shows the empty shell; an unopened one shows particles and runs its
            // position tween.
            showRewardBoxGeted();
        }
        else if (theBossIsDie && !theRewardBoxHasAlreadyOpened) //执行缓动动画
        {
            ParticleSystemObj.SetActive(true);
            tweenPosRewardBox.enabled = true;
        }
    }

    //进度条计算处理
    private void theRatioLabelHandle()
    {
        // Percent text keeps at most two decimals, cut off rather than rounded: 2/3 gives
        // floor(6666.67) = 6666, shown "66.66%"; 1/8 gives 1250, which ends in 0, so "12.5%"; 0
        // and 1 give "0%" and "100%".
        float ratio = _data.NowComplete / (float)_data.TotalValue;

        float remainder = (ratio * 100) % 100;
        if (remainder != 0)
        {
            // ratio * 10000 taken modulo 10000 holds the percent in hundredths, so the last digit
            // is the second decimal.
            float tempValue = Mathf.Floor(ratio * 100 * 100 % 10000);
            //判断小数点后尾是不是为0
            if (tempValue % 10 == 0)
            {
                ProgressValueLb.text = string.Format("{0:f1}%", (tempValue) / 100f);
            }
            else
            {
                ProgressValueLb.text = string.Format("{0:f2}%", (tempValue) / 100f);
            }
        }
        else
        {
            ProgressValueLb.text = ratio * 100 + "%";
        }

        // An empty bar hides the front sprite; otherwise its width is rounded up, e.g. ratio 0.3
        // on a 101 wide background gives 31.
        if (ratio == 0)
        {
            ProgressFrontBg.enabled = false;
        }
        else
        {
            ProgressFrontBg.enabled = true;
            ProgressFrontBg.width = Mathf.CeilToInt(ratio * ProgressBackgrountBg.width);
        }
    }

    /// <summary>
    /// 按下弹出详细信息组件
    /// </summary>
    /// <param name="go"></param>
    private void LevelIconOnClick(GameObject go)
    {
        // Stores the space id on the copy window before the detail panel opens, using the label's
        // percent text.
        AllWndInstance.Instance.UIUnionCopyWndInstance.theFactionSpaceId = _data.SpaceID;
        AllWndInstance.Instance.UIUnionCopyWndInstance.Comp.LevelItemDetailMgr.Refresh(_data, ProgressValueLb.text);
    }

    /// <summary>
    /// 点击奖励箱：未领取则请求领取，已领取则弹出详细信息
    /// </summary>
    /// <param name="go"></param>
    private void RewardBtnOnClick(GameObject go)
    {
        if (!theRewardBoxHasAlreadyOpened)
        {
            // This item is registered with the window component before the request, so the window
            // can find it when the server answers.
            AllWndInstance.Instance.UIUnionCopyWndInstance.Comp.SetCurrLevelItemComp(this);
            AllWndInstance.Instance.UIUnionCopyWndInstance.RequestReceiveFactionSpaceReward(_data.SpaceID);
        }
        else
        {
            LevelIconOnClick(go);
        }
    }

    /// <summary>
    /// 刚进来打开时，判断奖励是否已经领取；领取了，则显示空壳
    /// </summary>
    private bool theRewardBoxHasAlreadyOpened
    {
        get
        {
            // A space with no entry counts as not opened; only a stored value of 1 counts as
            // opened.
            var allSpaceAwardBoxIdDic = Player.LocalPlayer.Property.FactionSpaceRewardList;
            ViStreamUInt32 tempId = new ViStreamUInt32(SpaceId);
            ReceiveDataInt8Property receiveDataInt8Property;
            bool hasBox = Player.LocalPlayer.Property.FactionSpaceRewardList.TryGetValue(tempId, out receiveDataInt8Property);
            //表示没有箱子
            if (hasBox == false)
            {
                return false;
            }
            if (receiveDataInt8Property.Value == 1)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    ///  从服务器拿到数据，判断箱子是否已经领取，领取了则显示为空壳
    /// </summary>
    public void showRewardBoxGeted()
    {
        //  开了箱子，显示空壳
        string tempBoxSpriteName = "box_2_2";
        // "box_2_2" is the sprite of the opened box.
        RewardBoxObj.transform.FindChild("BoxIcon").GetComponent<UISprite>().spriteName = tempBoxSpriteName;

        //关闭箱子的NGUI Shine
        ParticleSystemObj.SetActive(false);



        //关闭缓动动画，并设置箱子在缓动结束前的位置
        tweenPosRewardBox.transform.localPosition = new Vector3(0, -10, 0);
        // The tween is stopped and the box pinned at (0, -10, 0), so it stays put instead of
        // moving.
        tweenPosRewardBox.enabled = false;

        RewardBoxObj.SetActive(true);
        LevelIconObj.SetActive(false);
    }
}
