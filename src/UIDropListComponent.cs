/*
 * Drives a dropdown: clicking the BG child shows or hides a tab container, and picking a tab
 * updates the label, flips the container back and passes the choice to the caller's callback. init
 * must run before setData, because setData and the click handlers use the child references init
 * looks up. setData reuses or adds a UITabContainerComponent on the container and sizes its
 * background to the tab count.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIDropListComponent : MonoBehaviour {

    private UIDelegate.Dele<UITabContainerComponent.TabDataStruct> OnTabSelectCallBack;
    private UITabContainerComponent tabContainerComponent;
    private UITabContainerComponent.TabDataStruct currentTabData;
    private GameObject TabContainer;
    private UILabel currentTabNameLabel;
    private GameObject BG;
    private UISprite TabContainerBg;
    public void init() {
        TabContainer = transform.Find("TabContainer").gameObject;
        currentTabNameLabel = transform.Find("Label").GetComponent<UILabel>();
        BG = transform.Find("BG").gameObject;
        TabContainerBg = transform.Find("TabContainer/BG").GetComponent<UISprite>();
        UIEventListener.Get(BG).onClick = _OnClick;
    }
    /// <summary>
    //  初始化内容并且设置回掉函数
    /// </summary>
    /// <param name="tabList">Tab list.</param>
    /// <param name="selectCallBack">Select call back.</param>
    public void setData(List<UITabContainerComponent.TabDataStruct> tabList, UIDelegate.Dele<UITabContainerComponent.TabDataStruct> selectCallBack,int defaultSelectIndex = 0) {
        OnTabSelectCallBack = selectCallBack;
        UITabContainerComponent tabCom = TabContainer.GetComponent<UITabContainerComponent>();
        if (tabCom == null) {
            tabCom = TabContainer.AddComponent<UITabContainerComponent>();
        }
        tabCom.init(_TabOnClick);
        tabCom.SetData(tabList, defaultSelectIndex, false);
        // Reads back the default selection so the label shows it before any click.
        currentTabData = tabCom.GetCurrentData();
        // One grid cell per tab plus 8; for example, three tabs with 30-high cells give 98.
        TabContainerBg.height = (int)tabCom.TabGrid.cellHeight * tabList.Count + 8;
        updateView();

    }

    private void _TabOnClick(UITabContainerComponent Component, UITabContainerComponent.TabDataStruct tabData) {
        Component.UpdateTabSelectView(tabData);
        currentTabData = tabData;
        // Flips visibility, so a tab click closes a list that BG opened.
        TabContainer.SetActive(!TabContainer.activeSelf);
        updateView();
        // The callback is optional; when it is null the selection still updates the view.
        if (OnTabSelectCallBack != null) {
            OnTabSelectCallBack(currentTabData);
        }
    }
    private void updateView() {
        currentTabNameLabel.text = currentTabData.TabName;
    }
    void _OnClick(GameObject go) {
        TabContainer.SetActive(!TabContainer.activeSelf);
    }
}
