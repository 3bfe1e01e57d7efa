/*
 * Fills one rank-reward row, with the rank or rank range on one side and a grid of reward icons.
 * SetData turns the zero-based index into a rank and lets RankNumHandle choose between the sprite
 * and the label. RewardsHandle then syncs the grid's children with the reward nodes and reuses
 * existing icons, so a row can be refilled with a different reward list.
 */
using System.Linq;
using UnityEngine;

public class RewardEscortRankItem : BaseWinCompBehavior
{
    public UISprite RankNumSprite;
    public UILabel RankNumLb;
    public UIGrid RewardsGrid;

    void Awake()
    {

    }

    public void SetData(RankRewardStruct theStruct, int index)
    {
        // The increment makes row 0 show rank 1.
        index++;
        RankNumHandle(index, RankNumSprite, RankNumLb);
        if (RankNumSprite.gameObject.activeInHierarchy)
        {
            RankNumSprite.MakePixelPerfect();
            RankNumSprite.transform.localScale = new Vector3(0.6f, 0.6f, 1); 
            RankNumLb.gameObject.SetActive(false);

        }
        else
        {
            // When no sprite is shown, the label's rank text is replaced by the reward's range.
            // For example, Inf 4 and Sup 10 give "4 - 10".
            RankNumLb.gameObject.SetActive(true);
            RankNumLb.text = theStruct.RangeValue.Inf.ToString() + " - " + theStruct.RangeValue.Sup;
        }

        RewardsHandle(theStruct);
    }

    private void RewardsHandle(RankRewardStruct theStruct)
    {
        RewardStruct rewards = theStruct.RewardItem;
        // An empty grid is filled straight from the node list. Nodes with ItemID 0 are skipped, so
        // the child count equals the number of nonzero nodes, which the reuse branch below relies
        // on.
        if (RewardsGrid.transform.childCount == 0)
        {
            for (int i = 0; i < rewards.RewardNodeList.Length; i++)
            {
                var theNode = rewards.RewardNodeList.Array[i];

                if (theNode.ItemID == 0)
                    continue;
                var headItem = UICommonItemHeadComponent.CreateItemGameObject(RewardsGrid.transform).GetComponent<UICommonItemHeadComponent>();
                headItem.SetEnableTips(true);

                headItem.SetData(
                  (GameItemType)theNode.ItemType.Value,
                  theNode.ItemID,
                  true,
                  -1,
                  theNode.ItemCount);

            }
        }
        else
        {
            // On a refill, the nonzero nodes are matched against the existing icons. With 5 icons
            // and 3 items, indices 4 and 3 are destroyed and 2, 1 and 0 are updated. With 2 icons
            // and 4 items, 0 and 1 are updated and 2 and 3 are created.
            var itemID = rewards.RewardNodeList.Array.Where((n) => n.ItemID != 0).ToList();
            if (itemID.Count < RewardsGrid.transform.childCount)
            {
                // Walking backward keeps the lower child indices valid while DestroyImmediate
                // removes the higher children at once.
                for (int index = RewardsGrid.transform.childCount - 1; index >= 0; index--)
                {
                    var child = RewardsGrid.transform.GetChild(index).gameObject;
                    if (index < itemID.Count)
                    {
                        var theNode = itemID[index];
                        var item = child.GetComponent<UICommonItemHeadComponent>();
                        item.SetEnableTips(true);
                        item.SetData((GameItemType)theNode.ItemType.Value, theNode.ItemID, true, -1, theNode.ItemCount);
                    }
                    else
                    {
                        child.SetActive(false);
                        Object.DestroyImmediate(child);
                    }
                }
            }
            else if (itemID.Count >= RewardsGrid.transform.childCount)
            {
                for (int index = 0; index < itemID.Count; index++)
                {
                    var theNode = itemID[index];
                    // Each created icon raises childCount, so every later index also falls into
                    // the create branch.
                    if (index < RewardsGrid.transform.childCount)
                    {

                        var child = RewardsGrid.transform.GetChild(index).gameObject;
                        var item = child.GetComponent<UICommonItemHeadComponent>();
                        item.SetEnableTips(true);
                        item.SetData((GameItemType)theNode.ItemType.Value, theNode.ItemID, true, -1, theNode.ItemCount);
                    }
                    else
                    {
                        var headItem = UICommonItemHeadComponent.CreateItemGameObject(RewardsGrid.transform).GetComponent<UICommonItemHeadComponent>();
                        headItem.SetEnableTips(true);

                        headItem.SetData(
                          (GameItemType)theNode.ItemType.Value,
                          theNode.ItemID,
                          true,
                          -1,
                          theNode.ItemCount);
                    }
                }
            }
        }

        // Runs after any add or removal so the grid lays out only the children it has now.
        RewardsGrid.Reposition();
    }
}
