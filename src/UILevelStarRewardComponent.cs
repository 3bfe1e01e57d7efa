/*
 * Runs one chapter star-reward box. init stores the reward node and box index and hooks the click;
 * SetData then stores star count, chapter and mode, classifies the box and refreshes the view. The
 * box is 0 not reachable, 1 claimable or 2 already claimed. Clicking a claimable box sends the
 * claim request at once; otherwise the reward window opens with the same request as its callback.
 * _OnRewardUpdate reclassifies and redraws after a claim.
 */
using System.Collections;
using UnityEngine;

public class UILevelStarRewardComponent : MonoBehaviour
{
    //章号
    private int _currentChapterID;

    //章是否是精英模式
    private bool _isEitleMode;

    //星级奖励数据
    private StorySpaceStruct.RewardNode _rewardData;

    //章当前已经获得的星数
    private int _gotStarCount;

    /// <summary>
    /// The box index is used as a bit position in the claimed mask, in the sprite name and in the
    /// claim request.
    /// </summary>
    private int boxType;
    private int rewardType;

    private UILabel starLabel;
    private UISprite BoxIcon;

    private GameObject KeDianJiBaoXiang;
    

    //初始化
    public virtual void init(StorySpaceStruct.RewardNode data, int index)
    {
        boxType = index;
        _rewardData = data;

        starLabel = this.transform.Find("Label").GetComponent<UILabel>();
        BoxIcon = this.transform.Find("BoxIcon").GetComponent<UISprite>();

        UIEventListener.Get(this.gameObject).onClick = _OnClick;

        KeDianJiBaoXiang = this.transform.Find("KeDianJiBaoXiang").gameObject;
    }

    //设置星级奖励数据
    public virtual void SetData(int starCount, int chapterID, bool IsEitleMode)
    {
        _currentChapterID = chapterID;
        _gotStarCount = starCount;
        _isEitleMode = IsEitleMode;
        
        updateRewardType();
        initView();
    }

    //判断奖励类型 1，可点击 2，已被领取 0，不可点击
    private void updateRewardType()
    {
        rewardType = 0;

        ViStreamUInt32 key = new ViStreamUInt32((uint) _currentChapterID);

        if (Player.LocalPlayer.Property.ChapterRewardPropertyList.Contain(key))
        {
            ReceiveDataChapterRewardProperty data = new ReceiveDataChapterRewardProperty();
            // Runs only after Contain confirms the key, so data is filled from the stored entry.
            Player.LocalPlayer.Property.ChapterRewardPropertyList.TryGetValue(key, out data);


            int chapterRewardMask = 0; 
            if (_isEitleMode)
            {
                chapterRewardMask = (int)data.EliteRewardMask;
            }
            else
            {
                chapterRewardMask = (int)data.NomalRewardMask;
            }

            // Example: boxType 2 tests 1<<2 = 4, and a mask of 5 (binary 101) has that bit set, so
            // the box counts as claimed.
            if ((chapterRewardMask & (1 << boxType)) > 0)
            {
                rewardType = 2;
            }
        }

        // Claimed wins over star count; otherwise reaching ReqStar makes the box claimable, e.g.
        // 12 stars against ReqStar 10.
        if (rewardType != 2 && this._gotStarCount >= _rewardData.ReqStar)
        {
            rewardType = 1;
        }
    }

    //初始化UI显示，并更新本类状态信息
    private void initView()
    {
        if(KeDianJiBaoXiang != null)
        {
            KeDianJiBaoXiang.SetActive(false);
        }

        starLabel.text = _rewardData.ReqStar.ToString();
        // Example: box 1 already claimed uses sprite "box_1_2".
        BoxIcon.spriteName = "box_" + boxType + "_" + rewardType;

        if (rewardType == 1)
        {
            KeDianJiBaoXiang.SetActive(true);
        }
    }

    private void _OnClick(GameObject go)
    {
        if (rewardType == 1)
        {
            //直接领取
            OnRewardBtnClickCallBack();
        }
        else
        {
            //弹出窗口
            AllWndInstance.Instance.LevelChapterWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_LEVEL_REWARD);
            // ReqStar goes to the window as extra display data, and the callback lets a claim from
            // the window send the same request.
            RewardStruct rewardStruct = ViSealedDB<RewardStruct>.Data(_rewardData.RewardItem.Value);
            ArrayList showArray = new ArrayList();
            showArray.Add(_rewardData.ReqStar);
            AllWndInstance.Instance.LevelRewardWndInstance.SetData(UILevelRewardWnd.RewardWndType.REWARD_LEVEL, rewardType, rewardStruct, OnRewardBtnClickCallBack, showArray);
            SoundManager.Instance.PlayButtonClickSound();
        }
    }

    //领取奖励回调函数
    private void OnRewardBtnClickCallBack(ArrayList callBackData = null)
    {
        // The waiting window opens before the request goes out; the last request argument is 2 in
        // elite mode and 1 otherwise.
        UIWaitingResponseWnd.OpenResponseWnd(1f, false, string.Empty);

        if (_isEitleMode)
        {
            PlayerCellInvoker.ReqChapterReward(Player.LocalPlayer, (uint)_currentChapterID, (uint)boxType, 2);
        }
        else
        {
            PlayerCellInvoker.ReqChapterReward(Player.LocalPlayer, (uint)_currentChapterID, (uint)boxType, 1);
        }
    }

    //领取奖励成功后，刷新显示状态
    public void _OnRewardUpdate()
    {
        updateRewardType();
        initView();
    }

    /// <summary>
    /// Hiding always works; showing turns the highlight on only for a claimable box.
    /// </summary>
    public void switchShowNpc(bool value)
    {
        if(value)
        {
            if(rewardType == 1)
            {
                KeDianJiBaoXiang.SetActive(true);
            }
            else
            {
                KeDianJiBaoXiang.SetActive(false);
            }
        }
        else
        {
            KeDianJiBaoXiang.SetActive(false);
        }
    }

}
