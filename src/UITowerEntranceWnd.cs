/*
 * Controller for the tower entrance window: it attaches the UITowerEntranceWndComponent to the
 * Anchors child and offers helpers over the local player's craft battle and space data. The
 * helpers give the total floor count, the highest sweepable floor, and whether the tower is
 * cleared or still playable.
 */
using UnityEngine;
using System.Collections.Generic;

 
 
public class UITowerEntranceWnd : ViewController
{
	private UITowerEntranceWndComponent _comp;
	public List<RewardItems> rewardItemList = new List<RewardItems>();
    public int LastBattleFloor = 0;

	public UITowerEntranceWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{
	}

	public UITowerEntranceWndComponent Comp
	{
		get { return _comp; }
	}

	public override void Open()
	{
		base.Open();
	}

	public override void Close()
	{
		base.Close();
	}

	public override void DeleteEventListener()
	{
		base.DeleteEventListener();
        _comp.DeleteEventListener();
	}

    public override void Back()
    {
        // Returning from the sweep window rebuilds the floor list before the controller goes back.
        if (Child == WndModuleDefine.WNDMODULE.WND_LEVEL_SWEEP)
        {
            AllWndInstance.Instance.TowerEntranceWndInstance.Comp.initFloorView();
        }
        base.Back();
    }
 
	public override void AddReference()
	{
		base.AddReference();
        // Reuses the component on Anchors if it has one and otherwise adds it; either way it is
        // registered as a sub panel.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITowerEntranceWndComponent>();

		if (_comp == null)
		{
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITowerEntranceWndComponent>();
		}

        AddSubPanel(_comp);
	}


    public ReceiveDataCraftBattleProperty GetCraftBattleProperty()
    {
        // Reads key 1 of CraftBattlePropertyList; when that key is absent it returns a new empty
        // property, so callers always receive an object.
        ReceiveDataCraftBattleProperty craftBattleProperty = null;
        LocalPlayerControler.Instance.LocalPlayer.Property.CraftBattlePropertyList.TryGetValue(new ViStreamUInt32(1), out craftBattleProperty);

        if (craftBattleProperty == null)
        {
            craftBattleProperty = new ReceiveDataCraftBattleProperty();

        }

        return craftBattleProperty;
    }


    //  获得锻炉总层数
    public int TowerTotalFloor()
    {
        // One less than the CraftSpace row count; e.g. 31 rows give 30 floors.
        int towerTotalFloor =  ViSealedDB<CraftSpace>.Datas.Count - 1;

        return towerTotalFloor;
    }
    //  获得可扫荡层数
    public int MaxSweepFloor()
    {
        int maxSweepFloor = 0;
        int towerTotalFloor = AllWndInstance.Instance.TowerEntranceWndInstance.TowerTotalFloor();
        // Gives the highest floor number that has a property and skips gaps; e.g. properties for
        // floors 1, 2 and 4 out of 5 give 4, and no properties give 0.
        for (int floorIndex = 0; floorIndex < towerTotalFloor; floorIndex++)
        {
            ReceiveDataCraftSpaceProperty CraftSpaceProperty = null;
            LocalPlayerControler.Instance.LocalPlayer.Property.CraftSpacePropertyList.TryGetValue(new ViStreamUInt32((uint)(floorIndex + 1)), out CraftSpaceProperty);

            if (CraftSpaceProperty == null)
            {
                continue;
            }

            maxSweepFloor = floorIndex + 1;
        }

        return maxSweepFloor;
    }

    //  锻炉是否可操作
    public bool TowerOperateEnable()
    {
        ReceiveDataCraftBattleProperty craftBattleProperty = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty();

        // EnemyIndex 0 or 1 allows operation; 2 or more refuses it.
        int enemyIndex = craftBattleProperty.EnemyIndex.Value;

        //	每日只能挑战1情缘,当前次数是不小于2，则不可操作。
        if (enemyIndex > 1)
        {
            return false;
        }

        return true;
    }
    //  锻炉是否已通关
    public bool IsTowerMax(bool popTip = false)
    {
        int towerTotalFloor = AllWndInstance.Instance.TowerEntranceWndInstance.TowerTotalFloor();
        ReceiveDataCraftBattleProperty craftBattleProperty = AllWndInstance.Instance.TowerEntranceWndInstance.GetCraftBattleProperty();

        // With 30 floors, EnemyIndex 31 counts as cleared; popTip then shows a notice before true
        // is returned.
        int enemyIndex = craftBattleProperty.EnemyIndex.Value;

        //	挑战层数超过锻炉总数，则已通关
        if (enemyIndex > towerTotalFloor)
        {
            if (popTip == true)
            {
                UITextStruct uiTextStruct = ViSealedDB<UITextStruct>.Data(649);

                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, uiTextStruct.Name);
            }

            return true;
        }

        return false;
    }
}
