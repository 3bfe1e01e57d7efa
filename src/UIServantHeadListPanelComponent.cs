/*
 * Fills a reusable drag panel with every servant template that has a nonzero RankID, sorted by a
 * score that depends on the window's current sort mode. SetShow(true) runs init once and then
 * rebuilds the list each time. The panel calls _OnRefreshItemCallback to bind each visible row,
 * and it adds a UIServantHeadComponent the first time a row object is used. Star, rank, level and
 * point updates are forwarded to every head component under the panel's Gc. The selected servant
 * is stored on the servant window, not here.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UIServantHeadListPanelComponent : MonoBehaviour {
    public UIDragPanelOptimise dragPanel;  //拖动面板
    GameObject Grid;  //继承DragPanel组列表   
    GameObject SelectView;  //选中视图  
    /// <summary>
    /// Guards init so that the panel, Grid and SelectView lookups happen only once.
    /// </summary>
    bool isInit = false; //标示UI是否初始化

    List<HeroStruct> servantList = new List<HeroStruct>();

    #region 方法
    //初始化
    public void init() {
        if (isInit) {
            return;
        }
        isInit = true;        
        //得到拖动面板
        dragPanel = transform.GetComponent<UIDragPanelOptimise>();
        Grid = transform.Find("Grid").gameObject;     
        SelectView = transform.Find("SelectView").gameObject;

        ResolutionEnmu screenResolution = AllWndInstance.Instance.MainWndInstance.ScreenResolution();
        // At these two resolutions the panel's initial top position moves to x = -415.
        if (screenResolution ==ResolutionEnmu.Resolution_960_640 || screenResolution == ResolutionEnmu.Resolution_1024_768) {
            dragPanel.InitTopTargetLocalPos = new Vector3(-415, 0, 0);
        }		
    }

	void InitDragPanel(){
		servantList.Clear();
		List<HeroStruct> allHeroStructs = ViSealedDB<HeroStruct>.Datas;
		// Starts at index 1, so the first record in the table is never listed.
		for (int i = 1; i < allHeroStructs.Count; i++){
			HeroStruct heroStruct = allHeroStructs[i];
			if(heroStruct.RankID == 0){
				continue;
			}
			servantList.Add(heroStruct);
		}
        servantList.Sort(SortServantList);
        // Passes the sorted list and the row binder to the panel. The 9 is handed over to Begin as
        // it stands.
        dragPanel.Begin<HeroStruct>(servantList, _OnRefreshItemCallback, 9);
	}

	void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement){
		// Row objects are reused by the panel, so the component is added and init is called only
		// on the first bind, and data is rebound on every call.
		UIServantHeadComponent servantHeadComponent = go.GetComponent<UIServantHeadComponent>();
		if(servantHeadComponent == null){
			servantHeadComponent = go.AddComponent<UIServantHeadComponent>();
			servantHeadComponent.init(this, OnHeadSelectedCallBack);
		}
		go.name = (dataElement as HeroStruct).ID.ToString();
		servantHeadComponent.SetData(dataElement as HeroStruct);
		servantHeadComponent.UpdateSelectedView(SelectView, AllWndInstance.Instance.UIServantWndInstance.Comp.CurrentServantTemplateId);
	}

    public void RemoveEventListener() {
		
    }
    //显示列表
    public void SetShow(bool bShow) {
        gameObject.SetActive(bShow);
        if (bShow) {
            if (!isInit) {
                init();
            }
            initView();
        }
    }

    // 初始化显示
    public void initView() {
		InitDragPanel();
    }
	
	void OnHeadSelectedCallBack(UIServantHeadComponent headComponent, HeroStruct heroStruct){
		// Clicking the servant that is already selected does nothing. Otherwise the window's
		// current id changes and this head redraws its selection marker.
		if (AllWndInstance.Instance.UIServantWndInstance.Comp.CurrentServantTemplateId == heroStruct.ID) {
			return;
		}
		AllWndInstance.Instance.UIServantWndInstance.Comp.CurrentServantTemplateId = heroStruct.ID;
		headComponent.UpdateSelectedView(SelectView, AllWndInstance.Instance.UIServantWndInstance.Comp.CurrentServantTemplateId);
	}

    //星级升级回调
    public void OnStarUpdateCallBack(ReceiveDataServantInPlayerProperty value){
        // Only rows that currently exist under Gc are reached, so rows the panel has not created
        // get no update.
        UIServantHeadComponent[] servantHeadComponentList = dragPanel.Gc.GetComponentsInChildren<UIServantHeadComponent>();
        foreach(UIServantHeadComponent servantHeadComponent in servantHeadComponentList){
            servantHeadComponent.OnStarUpdateCallBack(value);
        }
    }

    //进阶回调
    public void OnRankUpdateCallBack(ReceiveDataServantInPlayerProperty value) {
        UIServantHeadComponent[] servantHeadComponentList = dragPanel.Gc.GetComponentsInChildren<UIServantHeadComponent>();
        foreach (UIServantHeadComponent servantHeadComponent in servantHeadComponentList) {
            servantHeadComponent.OnRankUpdateCallBack(value);
        }
    }

    //等级回调
    public void OnLevelUpdateCallBack(ReceiveDataServantInPlayerProperty value){
        UIServantHeadComponent[] servantHeadComponentList = dragPanel.Gc.GetComponentsInChildren<UIServantHeadComponent>();
        foreach(UIServantHeadComponent servantHeadComponent in servantHeadComponentList){
            servantHeadComponent.OnLevelUpdateCallBack(value);
        }
    }

    //返回当前排序计算后的武将TemplateId列表
    public List<int> CurrentSortServantList(){
        // Keeps the current sort order and drops servants the player does not own.
        List<int> ret = new List<int>();
        for(int i = 0; i < servantList.Count; i++){
            HeroStruct heroStruct = servantList[i];
            ReceiveDataServantInPlayerProperty property = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroStruct.ID);
            if(property != null){ //武将已开启
                ret.Add(heroStruct.ID);
            }            
        }
        return ret;
    }

	//计算排序依据数字
	public int SortServantList(HeroStruct a, HeroStruct b){
		int valueA = SortIndex(a);
		int valueB = SortIndex(b);

		if (valueA > valueB) {
			return -1;
		} else if (valueA < valueB){
			return 1;
		}

		return 0;
	}

    //计算数值依据
    public int SortIndex(HeroStruct heroStruct){
		int currentSortType = AllWndInstance.Instance.UIServantWndInstance.currentSort;
        int ret = 0;
        ReceiveDataServantInPlayerProperty property = LocalPlayerControler.Instance.GetServantInPlayerPropertyByTemplateId(heroStruct.ID);
        if (property != null) { //武将是否已开启
			if(currentSortType == 0){
				ret += 10000 * property.HeroLevel;
			}
			else if(currentSortType == 1){
				ret += 10000 * heroStruct.HeroQulity + property.HeroRank.Value;
			}
			else if(currentSortType == 2){
				ret += 100 * property.FightPower;
			}
			if(AllWndInstance.Instance.UIServantWndInstance.GuideNeedPopToTop(heroStruct.ID)){
				ret += 10000000;
			}
        }
        else {
            int count = LocalPlayerControler.Instance.GetItemCount((uint)heroStruct.ChipID.Value, GameItemType.GAME_ITEM_TYPE_ITEM);
            int needCount = AllWndInstance.Instance.UIServantWndInstance.GetServantNeedChipCount(heroStruct.ID);
            // needCount comes from the window for this servant, and count is the player's stock of
            // the servant's chip item.
            if (count >= needCount) {
                ret += 100000000;
            }
            else if (count > 0) {
                ret += count * 10 - heroStruct.HeroQulity;  //武将开启度 * 10 - 品质
            }
            else {
                ret -= 1000 * heroStruct.HeroQulity;
            }
        }

        return ret;
    }

    //设置显示状态
    public void SetPointState() {
        UIServantHeadComponent[] servantHeadComponentList = dragPanel.Gc.GetComponentsInChildren<UIServantHeadComponent>();
        foreach(UIServantHeadComponent servantHeadComponent in servantHeadComponentList){
            servantHeadComponent.SetPointState();
        }
    }
    #endregion
}
