/*
 * Sets up the main-screen entry button for feature unlocks, in either its normal look or a preview
 * of an upcoming feature. The preview shows the feature's icon and name and can add one reward
 * item with its level requirement. The guidance window chooses the look by calling showNormal or
 * SetFutureOpenStyle, and sets the red-dot hint separately.
 */
using HutongGames.PlayMaker;
using UnityEngine;

public class NewSystemUIMainBtnComp : BaseWinCompBehavior
{
    //正常显示的容器游戏对象
    public GameObject normalStyleRootObj;
    public GameObject TipRedDotObj;

    //剩余空位显示的容器游戏对象
    public GameObject futureOpenRootObj;
    public UISprite futureOpenIcon;
    public UILabel futureOpenName;

    //如果有具体数量奖励的容器游戏对象
    public GameObject rewardRootObj;
    public UILabel rewardNameLb;
    public GameObject rewardBg;
    /// <summary>
    /// The created reward icon; it is destroyed and recreated on each SetFutureOpenStyle call that
    /// has a reward, so at most one exists.
    /// </summary>
    private GameObject rewardItemObj;

    public FeatureOpenReward mStruct { get; private set; }

    private void showFutureOpen()
    {
        futureOpenRootObj.SetActive(true);
        normalStyleRootObj.SetActive(false);
        
    }

    public void showNormal()
    {
        futureOpenRootObj.SetActive(false);
        normalStyleRootObj.SetActive(true);
    }

    public void ShowTipsReadRot(bool active)
    {
        if (TipRedDotObj != null)
        {
            TipRedDotObj.SetActive(active);
        }
    }

    public void SetFutureOpenStyle(string iconName, string openName, GameItemType itemType = GameItemType.GAME_ITEM_TYPE_ITEM, int rewardId = 0, int rewardCount = 0,FeatureOpenReward theData=null)
    {
        showFutureOpen();
        futureOpenIcon.spriteName = iconName;
        futureOpenName.text = openName;
        // With rewardId 0 the reward area is hidden and theData is never read, so callers pass
        // null there.
        if (rewardId == 0)
        {
            rewardBg.SetActive(false);
        }
        else
        {
            rewardBg.SetActive(true);
            if (rewardItemObj!=null)
            {
                DestroyImmediate(rewardItemObj);
            }
            rewardItemObj = UICommonItemHeadComponent.CreateItemGameObject(rewardRootObj.transform);
            rewardItemObj.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            var theRewarditemComp = rewardItemObj.GetComponent<UICommonItemHeadComponent>();
            theRewarditemComp.SetEnableTips(true);
            theRewarditemComp.SetData(itemType, rewardId, true, -1, rewardCount , 0, 0);

            // theData must be non-null in this branch because its conditions fill the reward
            // label.
            mStruct = theData;
            rewardNameLb.text=ConditionTextShow(mStruct.ConditionNodeList);
            rewardNameLb.spacingX = 0;
            rewardNameLb.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Returns the ConditionValue of the last level-type node as plain text, or an empty string
    /// when there is none; other node types are skipped. Example: a stage node followed by a
    /// level-25 node gives "25".
    /// </summary>
    private string  ConditionTextShow(ViStaticArray<FeatureOpenReward.ConditionNode> nodeList)
    {
        string  theLvStr="";
        foreach (var node in nodeList.Array)
        {
            if (node.ConditionType.Value == 0)
            {
                continue;
            }
            else if (node.ConditionType.Value == 1)
            {
                theLvStr = "" + node.ConditionValue.ToString();

            }
            else if (node.ConditionType.Value == 2 || node.ConditionType.Value == 3)
            {
                continue;
            }
        }
        return theLvStr;

    }


}
