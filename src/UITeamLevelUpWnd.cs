/*
 * Window controller for the team level-up popup, built around a UITeamLevelUpWndComponent found or
 * added on "Anchors". It keeps a cached list of all LevelLimitStruct rows sorted by required
 * level, which the component reads to choose which features to show. Opening it outside the big
 * space starts a coroutine that preloads three window prefabs. BackToWnd holds a direction string
 * that the component stores before it asks the server for a scene change.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UITeamLevelUpWnd : ViewController
{
    private UITeamLevelUpWndComponent _comp;
    public string BackToWnd = string.Empty;
    private List<LevelLimitStruct> _levelFunlist = new List<LevelLimitStruct>();
    public UITeamLevelUpWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
               
    }

    /// <summary>
    /// 将开启功能列表排序
    /// </summary>
    /// <returns></returns>
    public List<LevelLimitStruct> LevelFunlist()
    {
        // Built once from the whole LevelLimitStruct table and cached; an empty table leaves the
        // list empty, so it is rebuilt on every call.
        if (this._levelFunlist.Count == 0)
        {
            for(int index = 0; index < ViSealedDB<LevelLimitStruct>.Datas.Count;index++)
            {
                this._levelFunlist.Add(ViSealedDB<LevelLimitStruct>.Datas[index]);
            }
            this._levelFunlist.Sort(SortByOpenLevel);
        }
        return this._levelFunlist;
    }
    /// <summary>
    /// Sorts ascending by iNeedLevel, then by ID. a = {need 5}, b = {need 3}: av is at most -100
    /// while bv is at least -10, so 1 is returned and a goes after b. Equal needs with a.ID &gt;
    /// b.ID give av = -10, bv = 0 and again 1.
    /// </summary>
    private int SortByOpenLevel(LevelLimitStruct a, LevelLimitStruct b)
    {
        int av = (a.iNeedLevel > b.iNeedLevel ? 0 - 100 : 0) + (a.ID > b.ID ? -10 : 0);
        int bv = (b.iNeedLevel > a.iNeedLevel ? 0 - 100 : 0) + (b.ID > a.ID ? -10 : 0);
        int isbig = 0;
        if (av > bv)
        {
            isbig = -1;
        }
        else if (bv > av)
        {
            isbig = 1;
        }
        return isbig;
    }

    public UITeamLevelUpWndComponent Comp
    {
        get { return this._comp; }
    }

    public override void Open()
    {
        base.Open();
        if (!GameWorld.Instance.IsInBigSpace())
        {
            // The coroutine runs on Main.instance, because this controller is not a MonoBehaviour.
            Main.instance.StartCoroutine(this.StartPreLoadWnd());
        }
    }

    private IEnumerator StartPreLoadWnd()
    {
        // The first preload waits 0.2 s, then one prefab loads per frame.
        yield return new WaitForSeconds(0.2f);
        List<string> mPreLoadWndPrefabList = new List<string>();
        mPreLoadWndPrefabList.Add("P_UIMain");
        mPreLoadWndPrefabList.Add("P_UIMainBottom");
        mPreLoadWndPrefabList.Add("P_UILevelChapter");
        if (mPreLoadWndPrefabList.Count > 0)
        {
            int idx = 0;
            while (idx < mPreLoadWndPrefabList.Count)
            {
                cWndManager.Instance.PreLoadWnd(mPreLoadWndPrefabList[idx]);
                yield return null;
                ++idx;
            }
        }

    }

    public override void AddReference()
    {
        base.AddReference();

        this._comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UITeamLevelUpWndComponent>();
        if (this._comp == null)
            this._comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UITeamLevelUpWndComponent>();

        this.AddSubPanel(this._comp);
    }
}
