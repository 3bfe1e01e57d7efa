/*
 * Shows one stage reward box of the Cornucopia draw counter, where the stage ID doubles as the
 * draw count needed to unlock it. SetData reads the player's CornucopiaRewardList to choose a
 * closed, full or empty box icon and whether to show the "can open" effect. Clicking a locked or
 * already claimed box opens a reward preview window. Clicking an unlocked, unclaimed box sends a
 * claim request through the main Cornucopia window. The click handler relies on SetData having
 * stored theData first.
 */
using System.Collections;
using UnityEngine;

public class CornucopiaStageBox : BaseWinCompBehavior
{
    public UILabel ReachNumLb;

    public UISprite BoxIcon;
    public GameObject CanOpenEffectObj;

    CornucopiaTimesStageStruct theData;

    public void SetData(CornucopiaTimesStageStruct theStruct, BoxStyle theBoxStyle)
    {
        theData = theStruct;
        #region Basic Info
        ReachNumLb.text = theStruct.ID.ToString();
        CanOpenEffectObj.SetActive(false);
        #endregion

        BoxOpenStyle theOpenStyle = BoxOpenStyle.close;
        ViStreamUInt32 rewardID = new ViStreamUInt32((uint)theStruct.ID);
        ReceiveDataInt8Property theTa;
        // A missing entry means the box is closed, and it glows once the draw count reaches the
        // ID. An entry of 0 shows a full, openable box with the effect. Any other value shows an
        // empty box.
        bool needBreak = !Player.LocalPlayer.Property.CornucopiaRewardList.TryGetValue(rewardID, out theTa);

        if (needBreak)
        {
            theOpenStyle = BoxOpenStyle.close;
            if (AllWndInstance.Instance.UICornucopiaWndInstance.CurrCornucopiaDrawCount >= theStruct.ID)
            {
                CanOpenEffectObj.SetActive(true);
            }
        }
        else if (theTa.Value == 0)
        {
            theOpenStyle = BoxOpenStyle.full;
            CanOpenEffectObj.SetActive(true);
        }
        else
        {
            theOpenStyle = BoxOpenStyle.empty;
        }

        BoxIconHandle(theBoxStyle, theOpenStyle, BoxIcon);
    }

    void Awake()
    {
        UIEventListener.Get(MyGameObj).onClick = delegate (GameObject go)
        {
            bool needToOpen = (AllWndInstance.Instance.UICornucopiaWndInstance.CurrCornucopiaDrawCount >= theData.ID);
            bool gotTheReward = IsTheBoxGeted(theData.ID);
            // Both a locked box and a claimed box show a preview; the box style sent is 2 when
            // claimed and 0 otherwise. Only an unlocked box without a value of 1 sends the claim
            // request.
            if (!needToOpen || gotTheReward)
            {
                int theBoxStyle = (gotTheReward == true) ? 2 : 0;
                System.Collections.ArrayList LeipinList = new System.Collections.ArrayList();
                LeipinList.Add(theData.ID);
                AllWndInstance.Instance.UICornucopiaWndInstance.PopChild(WndModuleDefine.WNDMODULE.WND_LEVEL_REWARD);
                RewardStruct rewardStruct = ViSealedDB<RewardStruct>.GetData(theData.TimesStageRewardID.Value);
                AllWndInstance.Instance.LevelRewardWndInstance.SetData(UILevelRewardWnd.RewardWndType.REWARD_CORNUCOPIA, theBoxStyle, rewardStruct, null, LeipinList);
            }
            else
            {
                AllWndInstance.Instance.UICornucopiaWndInstance.ReuqestCornucopiaStageRewardBox((uint)theData.ID);
            }
        };
    }

    /// <summary>
    /// True only when the player's reward list has an entry for this ID with value 1; a missing
    /// entry or a value of 0 counts as not yet claimed.
    /// </summary>
    bool IsTheBoxGeted(int targetPassRewardId)
    {
        ViStreamUInt32 rewardID = new ViStreamUInt32((uint)targetPassRewardId);
        ReceiveDataInt8Property theTa;
        bool needBreak = !Player.LocalPlayer.Property.CornucopiaRewardList.TryGetValue(rewardID, out theTa);
        if (needBreak)
        {
            return false;
        }
        return theTa.Value == 1 ? true : false;
    }
}
