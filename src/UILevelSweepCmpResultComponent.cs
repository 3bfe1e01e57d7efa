/*
 * Shows the extra-reward summary for a sweep. init must run first: it finds the child widgets and
 * takes the scroll view and grid passed in. SetData stores the reward list and starts a coroutine.
 * The coroutine waits a delay that grows with the round index, then shrinks the completion sprite
 * into place. It then builds item icons in ItemGrid and asks the main window to check for a team
 * level-up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UILevelSweepCmpResultComponent : MonoBehaviour
{
    private float _delayTime;

    private UIGrid SweepGrid;

    private UIScrollView SweepScrollView;

    private int _round;

    private int _spaceId;

    private List<RewardItems> _ExtraItemList;

    private UIGrid ItemGrid;

    private GameObject TipLabel;

    private GameObject CmpSprite;

    private GameObject Container;

    public virtual void init(UIScrollView SweepScrollView, UIGrid SweepGrid)
    {
        ItemGrid = base.transform.Find("ItemGrid").GetComponent<UIGrid>();
        TipLabel = base.transform.Find("Container/TipLabel").gameObject;
        CmpSprite = base.transform.Find("Container/CmpSprite").gameObject;
        Container = base.transform.Find("Container").gameObject;
        this.SweepGrid = SweepGrid;
        this.SweepScrollView = SweepScrollView;
    }

    public virtual void SetData(int idx, List<RewardItems> ExtraItemList, int spaceId)
    {
        _spaceId = spaceId;
        _ExtraItemList = ExtraItemList;
        _round = idx;
        // The delay grows by 1.3 seconds per index, so idx 3 waits 3.9 seconds before the
        // container appears.
        _delayTime = 1.3f * idx;
        TipLabel.SetActive(false);
        CmpSprite.SetActive(false);
        StartCoroutine(ShowAnimator());
    }

    private void initView()
    {
        // Each reward is copied into a drop record for the icon factory, and ItemCount is cast to
        // ushort on the way.
        List<BattleDropProperty> list = new List<BattleDropProperty>();
        for (int i = 0; i < _ExtraItemList.Count; i++)
        {
            RewardItems rewardItems = _ExtraItemList[i];
            BattleDropProperty battleDropProperty = new BattleDropProperty();
            battleDropProperty.ItemID = rewardItems.ItemID;
            battleDropProperty.ItemCount = (ushort)rewardItems.ItemCount;
            list.Add(battleDropProperty);
        }
        if (list.Count > 0)
        {
            for (int j = 0; j < list.Count; j++)
            {
                BattleDropProperty drop = list[j];
                GameObject itemObj = UICommonItemHeadComponent.CreateItemGameObject(ItemGrid.transform, (GameItemType)drop.ItemType, (int)drop.ItemID, (int)drop.ItemCount, true, true, 0, 0, -1, false, false);
                itemObj.SetActive(true);
                itemObj.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                itemObj.transform.localPosition = new Vector3(0f, 0f, 0f);
                // Each icon gets a pop-in that is staggered by its index j.
                UILevelSweepItemComponent sweepItem = itemObj.AddComponent<UILevelSweepItemComponent>();
                sweepItem.init();
                sweepItem.SetData(j);
            }
            ItemGrid.repositionNow = true;
            ItemGrid.Reposition();
        }
        else
        {
            // With no rewards, only the tip label is shown and the grid stays empty.
            TipLabel.SetActive(true);
        }
        SweepScrollView.enabled = true;
        UIWidget[] componentsInChildren = ItemGrid.GetComponentsInChildren<UIWidget>();
        // Each widget under ItemGrid has its panel cleared and CreatePanel called, so it is bound
        // to a panel again after the icons were added.
        foreach (UIWidget widget in componentsInChildren)
        {
            widget.panel = null;
            widget.CreatePanel();
        }
    }

    private IEnumerator ShowAnimator()
    {
        Container.SetActive(false);
        yield return new WaitForSeconds(_delayTime);
        Container.SetActive(true);
        CmpSprite.SetActive(true);
        CmpSprite.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        iTween.ScaleTo(CmpSprite, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "time", 0.3f, "easetype", iTween.EaseType.easeInCirc, "islocal", true, "oncompletetarget", base.gameObject, "oncomplete", "onCompleteEffect"));
        // This waits a little longer than the 0.3-second scale tween before it fills the grid.
        yield return new WaitForSeconds(0.4f);
        initView();
        AllWndInstance.Instance.MainWndInstance.CheckTeamLevelUp();
        yield return null;
    }
}
