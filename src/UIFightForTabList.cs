/*
 * A row of type tabs, one per fight type from FightForDAL, bound in order to children Tab0, Tab1
 * and so on. A user click clears the four saved status entries and then selects the tab. SelectTab
 * raises the change callback only when a callback is set and the type differs, and then updates
 * every tab's highlight. Tabs can also reach SelectTab through their own selected delegate.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFightForTabList : BaseSubPanelComp
{
    private UIDelegate.Dele<int> _OnSelectedChanged;
    private int _selectedType;
    private List<UIFightForTypeTab> _tabList = new List<UIFightForTypeTab>();

    #region API

    #region 重写基础函数

    public override void AddReference()
    {
        base.AddReference();
        _InitTabs();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        _AddEvents();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _DelDevents();
    }

    #endregion


    // 事件：点击某个tab，而非通过updataData引起的
    public void SetDele(UIDelegate.Dele<int> selectedChangedDele)
    {
        _OnSelectedChanged = selectedChangedDele;
    }
   
    public void SelectTab(int selectedType)
    {
        // Example: with type 2 current, SelectTab(2) only re-highlights, while SelectTab(3) stores
        // 3 and calls back with 3 before the highlights are updated.
        if (_OnSelectedChanged != null && _selectedType!=selectedType)
        {
            _selectedType = selectedType;
            _OnSelectedChanged(selectedType);
        }

        // Stores the type even when no callback is set.
        _selectedType = selectedType;

        for (int i = 0; i < _tabList.Count; i++)
        {
            _tabList[i].SelectType(selectedType);
        }
    }

    public int GetSelectedType()
    {
        return _selectedType; 
    }

    /// <summary>
    /// Stores the type only; no highlight changes and no callback.
    /// </summary>
    public void SetselectdType(int type)
    {
        _selectedType = type;
    }

    #endregion

    #region 辅助函数
    private void _InitTabs()
    {
        // The guard keeps a repeated AddReference from adding the same tabs twice.
        if (_tabList.Count == 0)
        {
            List<FightType> list = FightForDAL.Instance.GetFightTypeList();
            for (int i = 0; i < list.Count; i++)
            {
                GameObject go = transform.Find("Tab" + i.ToString()).gameObject;

                UIFightForTypeTab Tab = go.GetComponent<UIFightForTypeTab>();
                Tab.AddReference();
                Tab.SetData(list[i]);
                UIEventListener.Get(Tab.gameObject).onClick = _ItemOnClick;
                _tabList.Add(Tab);
            }
        }
    }

    private void _ItemOnClick(GameObject go)
    {
        int resType = go.transform.GetComponent<UIFightForTypeTab>().GetType();
        // A direct click discards the saved tab, item, rival and detail state, so a later Recover
        // does not restore the old selection.
        StatusVarsDAL.Instance.Remove(StatusType.FIGHTFORCOMPOENT_STATUS_TABINDEX);
        StatusVarsDAL.Instance.Remove(StatusType.FIGHTFORCOMPOENT_STATUS_SELECTETID);
        StatusVarsDAL.Instance.Remove(StatusType.FIGHTFORCOMPOENT_STATUS_RIVAL);
        StatusVarsDAL.Instance.Remove(StatusType.FIGHTFORCOMPOENT_STATUS_DETAILLVIEW);
        SelectTab(resType);
    }

    private void _AddEvents()
    {
        for (int i = 0; i < _tabList.Count; i++)
        {
            _tabList[i].AddEventListener();
            _tabList[i].SetSelectedDele(SelectTab);

        }
    }
    private void _DelDevents( )
    {
        for (int i = 0; i < _tabList.Count; i++)
        {
            _tabList[i].SetSelectedDele(null);
            _tabList[i].RemoveEventListener();
        }
    }


    public void SetEnabledTag()
    {
        for (int i = 0; i < _tabList.Count; i++)
        {

            // Passes the tab's position i, not its TypeID, to IsEnableCombineType.
            bool result = FightForDAL.Instance.IsEnableCombineType(i);
            _tabList[i].SetEnabledTab(result);
        }
    }

    #endregion


}
