/*
 * Tower battle HUD container that owns the buff grid, the star counter and one task row.
 * UpdateBuffView rebuilds the grid from the local player's buff list, merging buffs of the same
 * type. CmpTask, updateTaskView and initTaskView pass straight to the task row component, which
 * TowerBattleTaskManager reaches through the battle HUD. init must run before any of these,
 * because they use the references it caches.
 */
using UnityEngine;
using System.Collections.Generic;


public class UITowerBattleContainerComponent : MonoBehaviour
{
    private UILabel StarLabel;
    private GameObject DownBtn;

    private GameObject BuffTipPanel;
    private GameObject BuffPrefab;
    private UIGrid BuffGrid;


    private UITowerBattleTaskItemComponent taskComponent = null;
    public virtual void init()
    {
        StarLabel = transform.Find("AssetStar/StarLabel").GetComponent<UILabel>();
        DownBtn = transform.Find("DownBtn").gameObject;
        BuffPrefab = transform.Find("BuffContainer/BuffPrefab").gameObject;
        BuffGrid = transform.Find("BuffContainer/BuffGrid").GetComponent<UIGrid>();
        BuffTipPanel = transform.Find("BuffContainer/BuffTipPanel").gameObject;
        BuffTipPanel.SetActive(false);
        taskComponent = transform.Find("Task").gameObject.GetComponent<UITowerBattleTaskItemComponent>();
        // The task row's own init runs only when the component had to be added here.
        if (taskComponent == null)
        {
            taskComponent = transform.Find("Task").gameObject.AddComponent<UITowerBattleTaskItemComponent>();
            taskComponent.init();
        }
        AddEventListener();
    }
    public void AddEventListener()
    {
        UIEventListener.Get(DownBtn).onClick = OnDownBtnClick;
    }
    public void RemoveEventListener()
    {
    }
    public void initView()
    {
        UpdateBuffView();
        UpdateStarLabel();
    }
    public void UpdateStarLabel(int rewardTask = 0)
    {
        // The label shows the player's remaining stars plus an optional extra amount.
        StarLabel.text = (rewardTask + AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty().LeftStarCount.Value).ToString();
    }
    public void UpdateBuffView()
    {
        BuffTipPanel.SetActive(false);
        //清空
        for (int i = BuffGrid.transform.childCount - 1; i > -1; i--)
        {
            GameObject go = BuffGrid.transform.GetChild(i).gameObject;
            NGUITools.Destroy(go);
        }

        // Buffs sharing a BufferType are merged into one item. Two type-1 buffs worth 500 and 300
        // show as one item worth 800, using the first buff's ShowBufferID for icon and note.
        Dictionary<int, CraftHaveBuffer> BufferCache = new Dictionary<int, CraftHaveBuffer>();
        foreach (var buffer in LocalPlayerControler.Instance.LocalPlayer.Property.CraftHaveBufferList.Array)
        {
            var buffInfo = buffer.Value.Property;
            if (!BufferCache.ContainsKey((int)buffInfo.BufferType.Value))
            {
                // A fresh copy is made so that summing never writes into the player's property
                // objects.
                CraftHaveBuffer info = new CraftHaveBuffer();
                info.BufferType = buffInfo.BufferType.Value;
                info.BufferValue = buffInfo.BufferValue.Value;
                info.ShowBufferID = buffInfo.ShowBufferID.Value;
                BufferCache.Add((int)buffInfo.BufferType.Value, info);
            }
            else
            {
                BufferCache[(int)buffInfo.BufferType.Value].BufferValue += buffInfo.BufferValue.Value;
            }
        }

        foreach (var cache in BufferCache)
        {
            GameObject GOBuff = NGUITools.AddChild(BuffGrid.gameObject, BuffPrefab);
            GOBuff.SetActive(true);
            UITowerBattleBuffItemComponent itemComp = GOBuff.GetComponent<UITowerBattleBuffItemComponent>();
            if (itemComp == null) {
                itemComp = GOBuff.AddComponent<UITowerBattleBuffItemComponent>();
                itemComp.init(BuffTipPanel);
            }
            itemComp.SetData(cache.Value);
        }

        BuffGrid.repositionNow = true;
        BuffGrid.Reposition();
    }

    void OnDownBtnClick(GameObject go)
    {
    }

    public void CmpTask(bool rewardStar) {
        taskComponent.CmpTask(rewardStar);
    }

    public void updateTaskView(ConditionStruct conditionStruct, int count)
    {
        taskComponent.updateTaskView(conditionStruct, count);
    }
    public void initTaskView()
    {
        taskComponent.initTaskView();
        taskComponent.gameObject.SetActive(true);
        this.gameObject.SetActive(true);
        BuffTipPanel.SetActive(false);
    }
    public void hideTaskView()
    {
        // Hides the whole container, including the buff grid, not just the task row.
        this.gameObject.SetActive(false);
    }
}
