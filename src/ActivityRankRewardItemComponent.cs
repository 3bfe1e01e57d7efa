/*
 * Shows one reward tier of a leaderboard. SetData writes the tier text and picks a label gradient
 * from a separate colour index. CreateReward clears earlier reward panels, clones the scroll panel
 * template next to it, and fills the clone's grid with item icons for the reward's non-empty
 * nodes. ClearReward finds those earlier panels by the name "ScrollPanel" under the child
 * "Reward". The template therefore has to sit directly under that child for the clones to be
 * cleaned up.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActivityRankRewardItemComponent : MonoBehaviour
{
    /// <summary>
    /// These widget references are assigned in the inspector; init does nothing.
    /// </summary>
    public UILabel RankLabel;
    public GameObject scrollPanelTemp;
    public UIDragPanelOptimise uiDragPanel;

    public void init()
    {
    }

    /// <summary>
    /// The displayed text and the colour choice are independent, so "1-10" could be shown with
    /// colour index "1".
    /// </summary>
    public void SetData(string rank, string rankcolorIndex)
    {
        RankLabel.text = rank;

        titleColorSystle(rankcolorIndex);
    }

	// 排行榜组件左上角的色阶
    void titleColorSystle(string rankStr)
    {
        // Only "1" to "4" get their own gradients, and any other string falls to the default
        // pale-gold pair. rankStr must not be null, since Equals is called on it.
        if (rankStr.Equals("1"))
        {
			RankLabel.gradientTop = new Color(1f, 0.92156863f, 0.38039216f);
			RankLabel.gradientBottom = new Color(0.8235294f, 0.4f, 0.09019608f);
        }
		else if (rankStr.Equals("2"))
        {
			RankLabel.gradientTop = new Color(0.91764706f, 0.4509804f, 1f);
			RankLabel.gradientBottom = new Color(0.49019608f, 0.19215687f, 0.77254903f);
		}
		else if (rankStr.Equals("3"))
        {
			RankLabel.gradientTop = new Color(0.5254902f, 0.75686276f, 0.99215686f);
			RankLabel.gradientBottom = new Color(0.24705882f, 0.34901962f, 0.7921569f);
		}
		else if (rankStr.Equals("4"))
        {
			RankLabel.gradientTop = new Color(0.63529414f, 0.99215686f, 0.5254902f);
			RankLabel.gradientBottom = new Color(0.15294118f, 0.6117647f, 0.19607843f);
		}
        else
        {
			RankLabel.gradientTop = new Color(0.99607843f, 0.99607843f, 0.8392157f);
			RankLabel.gradientBottom = new Color(0.972549f, 0.8666667f, 0.49803922f);
        }
    }

    

    public void CreateReward(RewardStruct RewardItem)
    {
        // Clearing first means repeated calls leave one reward panel instead of stacking clones.
        ClearReward();

		// The clone becomes a sibling of the template with the same position and scale, so it
		// appears exactly where the template sits.
		GameObject scrollPanel = GameObject.Instantiate(scrollPanelTemp.gameObject) as GameObject;
        // ClearReward depends on this exact name to find the clone later.
        scrollPanel.name = "ScrollPanel";
		scrollPanel.transform.parent = scrollPanelTemp.transform.parent;
		scrollPanel.transform.localPosition = scrollPanelTemp.transform.localPosition;
		scrollPanel.transform.localScale = scrollPanelTemp.transform.localScale;
        // The clone must contain a child "UIGrid" with a UIGrid component, or this line throws.
        UIGrid grid = scrollPanel.transform.Find("UIGrid").GetComponent<UIGrid>();

		List<GameObject> itemlist = CreateItemList(grid.transform, RewardItem);                //创建物品列表

        for (int i = 0; i < itemlist.Count; i++)
        {
            GameObject itemObj = itemlist[i];
            // Icons are named by their index in the filtered list, not by their index in the
            // reward's node list.
            itemObj.name = i.ToString();
            itemObj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
            itemObj.transform.localPosition = new Vector3(0f, 0f, 0f);
            itemObj.SetActive(true);
        }
        scrollPanel.SetActive(true);
    }

    public void ClearReward()
    {
        List<GameObject> pgs = new List<GameObject>();
        // Matching children are gathered into a list first, so destruction does not happen while
        // the child list is being enumerated.
        foreach (Transform tform in this.transform.Find("Reward"))
        {
            if (tform.name == "ScrollPanel")
            {
                pgs.Add(tform.gameObject);
            }
        }
        for (int i = 0; i < pgs.Count; i++)
        {
            // Destroy is deferred to the end of the frame, but CreateReward keeps a direct
            // reference to its new clone, so the old same-named panel does not get in the way.
            GameObject.Destroy(pgs[i]);
        }
    }

    private List<GameObject> CreateItemList(Transform parentTransform, RewardStruct rewardStruct, bool hasTips = true)
    {
        List<GameObject> itemlist = new List<GameObject>();
        for (int i = 0; i < rewardStruct.RewardNodeList.Length; i++)
        {
            RewardStruct.RewardNode node = rewardStruct.RewardNodeList[i];
            // Nodes with a count of zero or less, or an ItemID of 0, are skipped. For example,
            // three nodes where one has a count of 0 yield two icons, named "0" and "1".
            if (node.ItemCount <= 0 || node.ItemID == 0)
                continue;

            GameObject itemObj = UICommonItemHeadComponent.CreateItemGameObject(parentTransform, (GameItemType)node.ItemType.Value, node.ItemID, node.ItemCount, hasTips);
            // Each icon is given a content component that points at the shared uiDragPanel.
            UIDragPanelOptimiseContent content = itemObj.AddComponent<UIDragPanelOptimiseContent>();
            content.uiDragPanelOptimise = uiDragPanel;

            itemlist.Add(itemObj);
        }
        return itemlist;
    }
}
