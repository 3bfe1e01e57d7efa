/*
 * Shows the result of one sweep round. init finds the child widgets by path and must run first.
 * SetData stores the round data and restarts a coroutine. After 0.05 seconds the coroutine sets
 * the heading, shows Root, rebuilds the asset row and fills the item grid. Item icons are pooled
 * and reused between calls, while asset entries are destroyed and recreated every time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UILevelSweepRoundResultComponent : MonoBehaviour
{
    /// <summary>
    /// This pool holds the item icons created under ItemGrid; icons past the shown count are
    /// hidden, not destroyed.
    /// </summary>
    private List<UICommonItemHeadComponent> itemHeadComponentList = new List<UICommonItemHeadComponent>();

    private int currentRound;

    private int maxRound;

    private int _round;

    private ClearSpaceResultProperty _roundData;

    private UILabel RoundLabel;

    private UIGrid AssetGrid;

    private UIGrid ItemGrid;

    private GameObject AssetPrefab;

    private GameObject TipLabel;

    private float _delayTime;

    private UIGrid SweepGrid;

    private GameObject RoundContainer;

    private GameObject CmpContainer;

    private GameObject Root;

    private GameObject ItemScrollView;

    private GameObject CmpTipLabel;

    private UILevelSweepWnd.SweepType sweepType;

    public virtual void init()
    {
        Root = base.transform.Find("Root").gameObject;
        RoundLabel = base.transform.Find("Root/RoundContainer/RoundLabel").GetComponent<UILabel>();
        AssetGrid = base.transform.Find("Root/AssetGrid").GetComponent<UIGrid>();
        ItemGrid = base.transform.Find("Root/ItemScrollView/ItemGrid").GetComponent<UIGrid>();
        AssetPrefab = base.transform.Find("Root/AssetPrefab").gameObject;
        ItemScrollView = base.transform.Find("Root/ItemScrollView").gameObject;
        TipLabel = base.transform.Find("Root/RoundContainer/TipLabel").gameObject;
        CmpTipLabel = base.transform.Find("Root/CmpContainer/TipLabel").gameObject;
        RoundContainer = base.transform.Find("Root/RoundContainer").gameObject;
        CmpContainer = base.transform.Find("Root/CmpContainer").gameObject;
    }

    public void SetData(int idx, ClearSpaceResultProperty data, int currentRound, int maxRound, UILevelSweepWnd.SweepType sweepType)
    {
        this.currentRound = currentRound;
        this.maxRound = maxRound;
        _round = idx;
        _roundData = data;
        this.sweepType = sweepType;
        // Stopping a pending animation from an earlier SetData means only the latest data gets
        // drawn.
        StopAllCoroutines();
        StartCoroutine(ShowAnimator());
    }

    private void initView()
    {
        // The last round of a non-tower sweep shows the completion container and moves the item
        // list lower; with maxRound 5, round index 4 takes this branch.
        if (_round == maxRound - 1 && sweepType != UILevelSweepWnd.SweepType.SWEEP_TOWER)
        {
            CmpContainer.SetActive(true);
            RoundContainer.SetActive(false);
            ItemScrollView.transform.localPosition = new Vector3(-121f, 31f, 0f);
        }
        else
        {
            RoundContainer.SetActive(true);
            CmpContainer.SetActive(false);
            ItemScrollView.transform.localPosition = new Vector3(-121f, 60f, 0f);
        }
        // Both tip labels follow the raw drop list, so they show only when the list has no
        // entries, even if its zero-count drops are skipped later.
        TipLabel.SetActive(_roundData.BattleDropPropertyList.Count == 0);
        CmpTipLabel.SetActive(_roundData.BattleDropPropertyList.Count == 0);
        if (sweepType == UILevelSweepWnd.SweepType.SWEEP_TOWER)
        {
            // The tower heading shows the index plus the tower window's LastBattleFloor; the level
            // heading shows index + 1, so index 0 reads as 1.
            RoundLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(103040).Name, _round + AllWndInstance.Instance.TowerEntranceWndInstance.LastBattleFloor);
        }
        else
        {
            RoundLabel.text = string.Format(ViSealedDB<UITextStruct>.GetData(103050).Name, _round + 1);
        }
    }

    private void initItemView()
    {
        // Drops are merged under the key type × 100000 + id, so type 1 with id 2001 gives key
        // 102001; drops with a count of zero or less are skipped.
        Dictionary<int, BattleDropProperty> mergedDrops = new Dictionary<int, BattleDropProperty>();
        for (int i = 0; i < _roundData.BattleDropPropertyList.Count; i++)
        {
            BattleDropProperty drop = _roundData.BattleDropPropertyList[i];
            if (drop.ItemCount <= 0)
            {
                continue;
            }
            int dropKey = drop.ItemType * 100000 + (int)drop.ItemID;
            if (mergedDrops.ContainsKey(dropKey))
            {
                // The stored total is added to this drop's count, and this drop becomes the entry
                // stored under the key.
                drop.ItemCount += mergedDrops[dropKey].ItemCount;
                mergedDrops[dropKey] = drop;
            }
            else
            {
                mergedDrops[dropKey] = drop;
            }
        }
        // Every pooled icon is hidden first, so leftovers from a round with more drops disappear.
        for (int j = 0; j < itemHeadComponentList.Count; j++)
        {
            itemHeadComponentList[j].gameObject.SetActive(false);
        }
        if (mergedDrops.Count <= 0)
        {
            return;
        }
        int shownCount = 0;
        foreach (KeyValuePair<int, BattleDropProperty> item in mergedDrops)
        {
            // At most five merged drops are shown, and which five depends on the dictionary's
            // enumeration order.
            if (shownCount >= 5)
            {
                break;
            }
            BattleDropProperty value = item.Value;
            UICommonItemHeadComponent itemHead = null;
            // A pooled icon at this position is reused if one exists; otherwise a new one is
            // created at 0.7 scale and added to the pool.
            if (shownCount < itemHeadComponentList.Count)
            {
                itemHead = itemHeadComponentList[shownCount];
            }
            else
            {
                GameObject itemObject = UICommonItemHeadComponent.CreateItemGameObject(ItemGrid.transform);
                itemObject.SetActive(true);
                itemObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                itemObject.transform.localPosition = new Vector3(0f, 0f, 0f);
                itemHead = itemObject.GetComponent<UICommonItemHeadComponent>();
                itemHeadComponentList.Add(itemHead);
            }
            itemHead.gameObject.SetActive(true);
            itemHead.SetAsynLoadItemIcon(false);
            itemHead.SetData((GameItemType)value.ItemType, (int)value.ItemID, true, -1, (int)value.ItemCount, 0, 0, false, false);
            shownCount++;
        }
        ItemGrid.repositionNow = true;
        ItemGrid.Reposition();
    }

    private void initAssetView()
    {
        // Children are destroyed from last to first, so no index still to be visited shifts.
        int childCount = AssetGrid.transform.childCount;
        for (int childIndex = childCount - 1; childIndex > -1; childIndex--)
        {
            GameObject child = AssetGrid.transform.GetChild(childIndex).gameObject;
            NGUITools.Destroy(child);
        }
        // One entry is added per positive amount, in the order Star, PlayerExp, RewaredMoney,
        // RewaredZhenqi, with item ids 8, 6, 1 and 9; a zero amount adds nothing.
        if (_roundData.Star > 0)
        {
            GameObject starObject = NGUITools.AddChild(AssetGrid.gameObject, AssetPrefab);
            starObject.SetActive(true);
            UILevelSweepAssetComponent starAsset = starObject.AddComponent<UILevelSweepAssetComponent>();
            starAsset.init();
            starAsset.SetData(8, _roundData.Star);
        }
        if (_roundData.PlayerExp > 0)
        {
            GameObject expObject = NGUITools.AddChild(AssetGrid.gameObject, AssetPrefab);
            expObject.SetActive(true);
            UILevelSweepAssetComponent expAsset = expObject.AddComponent<UILevelSweepAssetComponent>();
            expAsset.init();
            expAsset.SetData(6, _roundData.PlayerExp);
        }
        if (_roundData.RewaredMoney > 0)
        {
            GameObject moneyObject = NGUITools.AddChild(AssetGrid.gameObject, AssetPrefab);
            moneyObject.SetActive(true);
            UILevelSweepAssetComponent moneyAsset = moneyObject.AddComponent<UILevelSweepAssetComponent>();
            moneyAsset.init();
            moneyAsset.SetData(1, _roundData.RewaredMoney);
        }
        if (_roundData.RewaredZhenqi > 0)
        {
            GameObject zhenqiObject = NGUITools.AddChild(AssetGrid.gameObject, AssetPrefab);
            zhenqiObject.SetActive(true);
            UILevelSweepAssetComponent zhenqiAsset = zhenqiObject.AddComponent<UILevelSweepAssetComponent>();
            zhenqiAsset.init();
            zhenqiAsset.SetData(9, _roundData.RewaredZhenqi);
        }
        AssetGrid.repositionNow = true;
        AssetGrid.Reposition();
    }

    private IEnumerator ShowAnimator()
    {
        // After the wait the heading is set, then Root is shown, then the assets and items are
        // rebuilt.
        yield return new WaitForSeconds(0.05f);
        initView();
        Root.SetActive(true);
        initAssetView();
        initItemView();
        yield return null;
    }
}
