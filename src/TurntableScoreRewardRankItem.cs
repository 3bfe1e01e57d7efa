/*
 * Fills one row of the score ranking list. SetData writes the score and name, shows a medal sprite
 * for ranks 1 to 3 or formatted text for lower ranks, and rebuilds the row's reward icons. The
 * icons come from the window's scoreRankRewardList entry whose range contains the rank. Each icon
 * gets a UIDragPanelOptimiseContent that points at dragPanel, so InitDragPanel has to run before
 * SetData. The detail button requests the data of the row's player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TurntableScoreRewardRankItem : MonoBehaviour
{
    public UIGrid RewardGrid; 
    public GameObject PlayerHerosDetailBtnObj;

    public UISprite PlayerRankSprite;
    public UILabel PlayerRankLb;
    public UILabel PlayerScoreLb;
    public UILabel PlayerNameLb;

    public UIDragPanelOptimise dragPanel;

    private TurntableRankProperty mData;
     
    void Start()
    {
        UIEventListener.Get(PlayerHerosDetailBtnObj).onClick = PlayerHeroDetailBtnOnClick;
    }

    /// <summary>
    /// Keeps the first panel it is given; later calls with another panel are ignored.
    /// </summary>
    public void InitDragPanel(UIDragPanelOptimise _dragPanel)
    {
        if (dragPanel == null)
        {
            dragPanel = _dragPanel;
        }
    }

    public void SetData(TurntableRankProperty data, int indexForRank)
    {
        mData = data;
        //积分
        PlayerScoreLb.text = mData.Score.ToString();
        //玩家名字
        PlayerNameLb.text = mData.PlayerName.ToString();

        //显示排名
        int theDispalyRank = indexForRank + 1;
        // indexForRank is zero-based: index 0 gives rank 1 and sprite "DiYiMing", while index 3
        // gives rank 4, written into text 100740.
        if (theDispalyRank < 4)
        {
            PlayerRankSprite.spriteName = RankSpriteName(theDispalyRank);
            PlayerRankSprite.MakePixelPerfect();
            // MakePixelPerfect resets the sprite to its native size before the fixed 0.8 scale is
            // applied.
            PlayerRankSprite.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            PlayerRankLb.enabled = false;
            PlayerRankSprite.enabled = true;
        }
        else
        {
            PlayerRankLb.text = string.Format(ViSealedDB<UITextStruct>.Data(100740).Name, theDispalyRank);
            PlayerRankSprite.enabled = false;
            PlayerRankLb.enabled = true;
        }
         
        RefreshMyRankReward(theDispalyRank);
      
    }


    void RefreshMyRankReward(int myRank)
    {
        // Unity defers Destroy to the end of the frame, so the old icons still count as children
        // for now. The delayed Reposition below runs after they are gone.
        if (this.RewardGrid.transform.childCount > 0)
        {
            foreach (Transform item in RewardGrid.transform)
            {
                Destroy(item.gameObject);
            }
        }
        List<RankRewardStruct> rankList = AllWndInstance.Instance.ActivityTurnTableWndInstance.scoreRankRewardList;
        RewardStruct myRankRewardStruct = null;
        // The first range containing the rank wins. If none matches, the grid stays empty and no
        // reposition is started.
        foreach (var item in rankList)
        {
            //找到只有个人的结构
            if (item.RangeValue.IsIn(myRank))
            {
                myRankRewardStruct = item.RewardItem;
                break;
            }
        }
        if (myRankRewardStruct != null)
        {
            for (int j = 0; j < myRankRewardStruct.RewardNodeList.Length; j++)
            {
                RewardStruct.RewardNode node = myRankRewardStruct.RewardNodeList.Array[j];
                // Nodes with ItemID 0 are skipped and produce no icon.
                if (node.ItemID != 0)
                {
                    GameObject rewardItemObj = UICommonItemHeadComponent.CreateItemGameObject(RewardGrid.transform);

                    UICommonItemHeadComponent comp = rewardItemObj.GetComponent<UICommonItemHeadComponent>();
                    comp.SetEnableTips(true);
                    comp.SetData((GameItemType)node.ItemType.Value, node.ItemID, true, -1, node.ItemCount, 0, 0);
                    UIDragPanelOptimiseContent con = rewardItemObj.GetComponent<UIDragPanelOptimiseContent>();
                    if (con == null)
                    {
                        con = rewardItemObj.AddComponent<UIDragPanelOptimiseContent>();
                    }
                    con.uiDragPanelOptimise = dragPanel;
                }
            }
            // StartCoroutine needs an active object, so an inactive row skips the reposition.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(delayReposition());
            }
        }
    }

    IEnumerator delayReposition()
    {
        yield return new WaitForSeconds(0.01f);
        RewardGrid.Reposition();
    }

    void PlayerHeroDetailBtnOnClick(GameObject go)
    {
        List<uint> IDlist = new List<uint>();
        // Asks for the row player's detail data with an empty id list.
        PlayerCellInvoker.PlayerRequestTargetPlayerDetailData(Player.LocalPlayer, mData.PlayerID, IDlist);
    }

    /// <summary>
    /// Returns an empty name for any rank other than 1 to 3; SetData only calls it for those three.
    /// </summary>
    string RankSpriteName(int rank)
    {
        switch (rank)
        {
            case 1:
                return "DiYiMing";
            case 2:
                return "DiErMing";
            case 3:
                return "DiSanMing";
            default:
                return string.Empty;
        }
    }

}
