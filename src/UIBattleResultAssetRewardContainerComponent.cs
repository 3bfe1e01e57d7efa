/*
 * Fills the battle result reward grid with one row per positive reward field of the battle result
 * window's rewardStruct. SetData starts a coroutine that builds the rows at once, and init must
 * run first so the grid and prefab are cached. Each row is a clone of AssetPrefab with a
 * UILevelSweepAssetComponent that gets a type number and the amount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIBattleResultAssetRewardContainerComponent:UnityEngine.MonoBehaviour
{
    UIGrid AssetGrid;
    UnityEngine.GameObject AssetPrefab;
    /// <summary>
    /// Must run before SetData; initAssetView uses AssetGrid and AssetPrefab.
    /// </summary>
    public virtual void init()
    {
        AssetGrid = transform.Find("AssetGrid").GetComponent<UIGrid>();
        AssetPrefab = transform.Find("AssetPrefab").gameObject;
    }

    public virtual void SetData()
    {
        this.StartCoroutine(ShowAnimator());
    }

    /// <summary>
    /// The rows are built synchronously on the coroutine's first step; the yield after that only
    /// ends it.
    /// </summary>
    System.Collections.IEnumerator ShowAnimator()
    {
        

        initAssetView();
        yield return null;

    }


    /// <summary>
    /// Rows are added in a fixed order: tower stars (8), tower shop score (7), exp (6), Jinbi (1),
    /// XianYu (3), ZhenQi (9). The number in brackets is the first argument given to SetData.
    /// </summary>
    void initAssetView()
    {
        // With a null rewardStruct no rows are added, but the grid is still repositioned below.
        if (AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct != null)
        {
            // Fields that are zero or negative get no row. For example, Exp 120 with every other
            // field 0 gives exactly one row.
            if (AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.TowerStar > 0)
            {
                UnityEngine.GameObject childTransform1 = NGUITools.AddChild(AssetGrid.gameObject, AssetPrefab);
                childTransform1.SetActive(true);
                // The asset component is added at runtime to each clone, then init is called
                // before SetData.
                UILevelSweepAssetComponent assetComponent1 = childTransform1.AddComponent<UILevelSweepAssetComponent>();
                assetComponent1.init();
                assetComponent1.SetData(8, AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.TowerStar);
            }
            if (AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.TowerShopScore > 0)
            {
                UnityEngine.GameObject childTransform1 = NGUITools.AddChild(AssetGrid.gameObject, AssetPrefab);
                childTransform1.SetActive(true);
                UILevelSweepAssetComponent assetComponent1 = childTransform1.AddComponent<UILevelSweepAssetComponent>();
                assetComponent1.init();
                assetComponent1.SetData(7, AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.TowerShopScore);
            }
            if (AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.Exp > 0)
            {
                UnityEngine.GameObject childTransform1 = NGUITools.AddChild(AssetGrid.gameObject, AssetPrefab);
                childTransform1.SetActive(true);
                UILevelSweepAssetComponent assetComponent1 = childTransform1.AddComponent<UILevelSweepAssetComponent>();
                assetComponent1.init();
                assetComponent1.SetData(6, AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.Exp);
            }
            if (AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.Jinbi > 0)
            {
                UnityEngine.GameObject childTransform1 = NGUITools.AddChild(AssetGrid.gameObject, AssetPrefab);
                childTransform1.SetActive(true);
                UILevelSweepAssetComponent assetComponent1 = childTransform1.AddComponent<UILevelSweepAssetComponent>();
                assetComponent1.init();
                assetComponent1.SetData(1, AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.Jinbi);
            }

            if (AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.XianYu > 0)
            {
                UnityEngine.GameObject childTransform1 = NGUITools.AddChild(AssetGrid.gameObject, AssetPrefab);
                childTransform1.SetActive(true);
                UILevelSweepAssetComponent assetComponent1 = childTransform1.AddComponent<UILevelSweepAssetComponent>();
                assetComponent1.init();
                assetComponent1.SetData(3, AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.XianYu);
            }
            if (AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.ZhenQi > 0)
            {
                UnityEngine.GameObject childTransform1 = NGUITools.AddChild(AssetGrid.gameObject, AssetPrefab);
                childTransform1.SetActive(true);
                UILevelSweepAssetComponent assetComponent1 = childTransform1.AddComponent<UILevelSweepAssetComponent>();
                assetComponent1.init();
                assetComponent1.SetData(9, AllWndInstance.Instance.BattleResultWndWndInstance.rewardStruct.ZhenQi);
            }
        }
        // Forces the grid to lay out the rows added during this call.
        AssetGrid.repositionNow = true;
        AssetGrid.Reposition();
    }
}
