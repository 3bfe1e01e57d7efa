/*
 * Builds and drives the tab list inside the gift window. InitDragList fills the drag panel after a
 * short delay and selects the first tab. Each tab label shows the level part of its header note.
 * Clicking a tab runs switchTab, which hides the previous activity panel and creates the selected
 * tab's panel under AnchorCenter/Activity on first use. It then initialises that panel with the
 * tab data and shows it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;


public class UIActivityTimeLimitLevelGiftWndComponent : BaseWinPanel
{
    public UILabel TitleLb;
    public UIDragPanelOptimise _dragPanel;
    public UITexture SeletedIcon;

    /// <summary>
    /// The tab currently shown; switchTab ignores clicks on it.
    /// </summary>
    private ActivityTabData _selectData;
    private UIGrid gridActivity;

    public List<ActivityTabData> listTabData { get; set; }
    public GameObject prefabTabItem;

    List<ActivityTabItem> TabItems = new List<ActivityTabItem>();

    void switchTab(ActivityTabItem item)
    {
        ActivityTabData data = item.data;
        if (data == null || data == _selectData)
        {
            return;
        }

        data.isSelect = true;
        if (_selectData != null && _selectData.comp != null)
            _selectData.comp.Hide();

        // Panels are created once per tab and kept on data.comp, so later visits only initialise
        // and show them again.
        if (data.comp == null)
        {
            // Accumulate-type tabs load their prefab from AccumulateActivityClientConfigStruct and
            // are named after it.
            if (data.ahp.AccumulateType > 0)//累充活动
            {
                AccumulateActivityClientConfigStruct aacConfig = ViSealedDB<AccumulateActivityClientConfigStruct>.Data(data.ahp.AccumulateType);

                GameObject go = ResourceModule.LoadGameObject(aacConfig.UIPrefabName, ResType.T_DynamicUIPrefab);
                go.transform.parent = transform.Find("AnchorCenter/Activity");
                go.transform.localPosition = new Vector3(0, 0, 0);
                go.transform.localScale = new Vector3(1, 1, 1);
                go.name = aacConfig.UIPrefabName;

                data.comp = go.GetComponent<ActivityScriptManager>();
            }
            else//演服活动
            {
                // Non-accumulate tabs go through ActivityManager's config and createActivityComp.
                // The method returns early if either the config or the panel is missing, after the
                // previous panel has already been hidden.
                ActivityUIConfigStruct ascConfig = ActivityManager.Instance.GetUIConfig(data.type);
                if (ascConfig == null)
                {
                    return;
                }

                data.comp = createActivityComp(ascConfig);
                if (data.comp == null)
                {
                    return;
                }
            }
        }

        ((ActivityTimeLimitRecharge)data.comp).mItem = item;

        // Init runs on every switch, so the panel reflects this tab's data before it is shown.
        data.comp.Init(data);
        data.comp.Show();

        _selectData = data;
    }

    ActivityScriptManager createActivityComp(ActivityUIConfigStruct uiConfig)
    {
        // Logs and returns null when the prefab name is empty or loading fails. Otherwise the new
        // object is parented under AnchorCenter/Activity, its position and scale are reset, and it
        // is named after its prefab.
        if (string.IsNullOrEmpty(uiConfig.UIPrefabName) == false)
        {
            ActivityScriptManager retComp;

            GameObject go = ResourceModule.LoadGameObject(uiConfig.UIPrefabName, ResType.T_DynamicUIPrefab);
            if (go != null)
            {
                go.transform.parent = transform.Find("AnchorCenter/Activity");
                go.transform.localPosition = new Vector3(0, 0, 0);
                go.transform.localScale = new Vector3(1, 1, 1);

                retComp = go.GetComponent<ActivityScriptManager>();
                retComp.mType = uiConfig.ActionType.Value;
                retComp.mPrefabName = uiConfig.UIPrefabName;
                go.name = retComp.mPrefabName;
                return retComp;
            }

            HayDebug.LogError("ResourceModule.LoadGameObject fail!");
            return null;
        }

        HayDebug.LogError("the given UIPrefabName string is null or empty,please check the [ActivityUIConfigStruct] config!");

        return null;
    }


    public void InitDragList(List<ActivityTabData> list)
    {
        StartCoroutine(DelayRefreshDragList(list));
    }
    IEnumerator DelayRefreshDragList(List<ActivityTabData> list)
    {
        // The two 0.1 second waits let the drag panel build its items before the list scrolls to
        // the top and the first control is selected as if clicked.
        yield return new WaitForSeconds(0.1f);
        if (list != null)
        {
            string currentRankType = string.Empty;
            _dragPanel.Begin(list, _OnRefreshItemCallback, 3, currentRankType.ToString());
        }
        yield return new WaitForSeconds(0.1f);
        _dragPanel.ForceScroll(0);
        _TabOnClick(_dragPanel.Gc.controlList[0]);
    }

    void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        ActivityTabItem item = go.GetComponent<ActivityTabItem>();
        if (dataElement is ActivityTabData)
        {
            item.data = (ActivityTabData)dataElement;
            // Note holds ChargeRMB-Level from TimeLimitRechargeManger.AnalysisHandle. Element 1 is
            // the level, which fills the placeholder in text 53015.
            string[] splitLevelStr = item.data.note.Split('-');
            item.labelName.text = string.Format(_GetTextName(53015), splitLevelStr[1]) + _GetTextName(53022);
        }
        // The click handler is attached even when the element is not tab data.
        UIEventListener.Get(go).onClick = _TabOnClick;
    }
    /// <summary>
    /// 左侧标签按钮点击事件
    /// </summary>
    public void _TabOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[27], 150, 1.0f);
        ActivityTabItem item = go.GetComponent<ActivityTabItem>();
        switchTab(item);
        if (SeletedIcon != null)
        {
            // Moves the selection highlight under the clicked tab's background and centres it
            // there.
            SeletedIcon.transform.parent = item.Bg.transform;
            SeletedIcon.transform.localPosition = Vector3.zero;
        }
    }
    public override void Show()
    {
        base.Show();
    }

    public override void AddReference()
    {
        base.AddReference();
        TitleLb.text = _GetTextName(53020);
        
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
    }
    public void _BackBtnOnClick(GameObject go)
    {
        // Closes this panel first, then asks the parent controller to go back, then plays the
        // sound.
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1.0f);
    }
    
}
