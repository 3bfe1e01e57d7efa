/*
 * Companion list panel. It builds one item per hero table entry in a shared grid, plus a hidden
 * copy in a per-type grid, and tab clicks switch which set is visible. InitMate is the rebuild
 * path (clear, gather info, sort, instantiate); it runs on listener setup, on follow-servant
 * changes, on returning from the detail view and on some servant updates. Clicking an item either
 * shows a fragment notice or opens the role board. A separate sequence plays fragment synthesis:
 * flash the effect, load the model, scale in an icon, then show burst particles with a sound.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class UIMateComponent : BaseWinPanel
{
    private UIMateItemNew _itemMate;
    private UIGrid _gridRoot;
    private UIGrid _atkRoot;
    private UIGrid _defnRoot;
    private UIGrid _assistRoot;
    private UIGrid _ctrlRoot;
    private UIScrollView _scroll;

    /// <summary>
    /// Caption labels for the tabs, gathered in Awake.
    /// </summary>
    private List<UILabel> _tagLabs = new List<UILabel>();
    private List<MateCommonInfo> _infoList = new List<MateCommonInfo>();
    private List<UIMateItemNew> _mateList = new List<UIMateItemNew>();
    /// <summary>
    /// Maps hero ID to info. ClearMate never clears it and entries are only overwritten, so
    /// _GetCurInfo can still find a hero after a rebuild.
    /// </summary>
    private Dictionary<ulong, MateCommonInfo> _infoDic = new Dictionary<ulong, MateCommonInfo>();
    /// <summary>
    /// Groups the hidden per-type copies by info.Type, while _mateList holds the shared-grid items;
    /// InitMate rebuilds both together.
    /// </summary>
    private Dictionary<int, List<UIMateItemNew>> _mateTypeDic = new Dictionary<int, List<UIMateItemNew>>();
    /// <summary>
    /// -1 stands for all companions. The value is reapplied after each rebuild, so the chosen tab
    /// survives InitMate.
    /// </summary>
    private int _selectTag = -1;
    private UIMateInfo _majorInfo;
    private UIMateBasicInfo _basicInfo;
    private GameObject _selectedTab;
    //碎片 
    private GameObject _fragWnd;
    private GameObject _tab0;
    private GameObject _tab1;
    private GameObject _tab2;
    private GameObject _tab3;
    //宠物窗口
    private GameObject _matesWnd;
    //合成特效
    private GameObject _fragEffect;
    private GameObject _combinSucced;
    private GameObject _brokenEffect;
    /// <summary>
    /// Hero ID that _OnServantUpdate compares against when the detail view is open.
    /// </summary>
    private uint _curIdx;
    /// <summary>
    /// _Show sets this once a local player exists and the back button clears it; servant updates
    /// are ignored while it is false.
    /// </summary>
    private bool _isShowed;
    ViAsynCallback<ViReceiveDataNode, object> _FollowServantIdCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    ViAsynCallback<ReceiveDataServantInPlayerProperty> _ServantCallback = new ViAsynCallback<ReceiveDataServantInPlayerProperty>();

    public override void Show()
    {
        base.Show();
        _Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        _itemMate = transform.Find("Board/ItemTemplate").GetComponent<UIMateItemNew>();
        // The template stays hidden, and _GetCopyItem clones it for every entry.
        _itemMate.gameObject.SetActive(false);

        _scroll = transform.Find("Board/Panel").GetComponent<UIScrollView>();
        _gridRoot = transform.Find("Board/Panel/MateRoot").GetComponent<UIGrid>();
        _atkRoot = transform.Find("Board/Panel/AtkRoot").GetComponent<UIGrid>();
        _defnRoot = transform.Find("Board/Panel/DefnRoot").GetComponent<UIGrid>();
        _assistRoot = transform.Find("Board/Panel/AssisRoot").GetComponent<UIGrid>();
        _ctrlRoot = transform.Find("Board/Panel/CtrlRoot").GetComponent<UIGrid>();
        _majorInfo = transform.Find("MateInfo").GetComponent<UIMateInfo>();
        _basicInfo = transform.Find("MateBasicInfo").GetComponent<UIMateBasicInfo>();
        _tab0 = transform.Find("Board/Tabs/Tab0").gameObject;
        _tab1 = transform.Find("Board/Tabs/Tab1").gameObject;
        _tab2 = transform.Find("Board/Tabs/Tab2").gameObject;
        _tab3 = transform.Find("Board/Tabs/Tab3").gameObject;
        // Relies on Awake having found _selectedTab; the marker starts on Tab0.
        ResetSeleted(_tab0);
        _fragWnd = transform.Find("Frag").gameObject;
        //合成成功特效
        _matesWnd = transform.Find("Board").gameObject;
        _fragEffect = transform.Find("CombinEffect").gameObject;
        _combinSucced = transform.Find("CombinEffect/CombinedIcon").gameObject;
        _brokenEffect = transform.Find("CombinEffect/BurstParticles").gameObject;

        _fragEffect.SetActive(false);
        _combinSucced.SetActive(false);
        _brokenEffect.SetActive(false);

        _majorInfo.gameObject.SetActive(false);
        _fragWnd.SetActive(false);
        _majorInfo.gameObject.SetActive(false);
        _basicInfo.gameObject.SetActive(false);
        _matesWnd.SetActive(true);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_tab0).onClick = _OnSelectedAll;
        UIEventListener.Get(_tab1).onClick = _OnSelectedAtk;
        UIEventListener.Get(_tab2).onClick = _OnSelectedDef;
        UIEventListener.Get(_tab3).onClick = _OnSelectedCtrl;
        Player.LocalPlayer.Property.ServantInPlayerPropertyList.UpdateArrayCallbackList.Attach(_ServantCallback, _OnServantUpdate);
        Player.LocalPlayer.Property.FollowServantId.CallbackList.Attach(_FollowServantIdCallback, _FollowServantIdUpdated);
        // The list is built here, as soon as the listeners are attached, rather than only on later
        // updates.
        InitMate();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        // Both callbacks are ended here; AddEventListener attaches them again.
        _ServantCallback.End();
        _FollowServantIdCallback.End();
    }

    void _FollowServantIdUpdated(uint eventID, ViReceiveDataNode node, object oldValue)
    {
        InitMate();
    }

    public void _OnServantUpdate(uint eventID, ReceiveDataServantInPlayerProperty node)
    {
        // Updates are handled only in the big space and while the panel is marked shown. With the
        // list board active, the whole list is rebuilt; otherwise only the detail panels for
        // _curIdx are refreshed.
        if (GameWorld.Instance.IsInBigSpace() && _isShowed)
        {
            if (_matesWnd.activeSelf)
            {
                InitMate();
            }
            else
            {
                // A linear scan of the hero table; every entry whose ID equals _curIdx refreshes
                // both panels.
                foreach (HeroStruct item in ViSealedDB<HeroStruct>.Datas)
                {
                    if (_curIdx == item.ID)
                    {
                        MateCommonInfo info = _GetInfo(item);
                        _majorInfo.SetData(info, true);
                        _basicInfo.SetData(info);
                    }
                }
            }
        }
    }

    private MateCommonInfo _GetCurInfo(uint ID)
    {
        MateCommonInfo value = null;
        // Returns null for an unknown ID, because TryGetValue leaves value at its default.
        _infoDic.TryGetValue(ID, out value);
        return value;
    }

    void Awake()
    {
        _selectedTab = transform.Find("Board/Tabs/Selected").gameObject;
        // Reads five caption labels, Tab0 to Tab4, which must exist under Board/Tabs.
        for (int i = 0; i < 5; i++)
        {
            _tagLabs.Add(transform.Find(string.Format("Board/Tabs/Tab{0}/Caption", i)).GetComponent<UILabel>());
        }

    }

    private void InitMate()
    {
        // Order matters. Old items are destroyed before info is gathered again, and info is sorted
        // before items are created, because CreateMateItem instantiates in _infoList order.
        ClearMate();
        SetMateInfo();
        MateSort();
        CreateMateItem();
    }

    private void ClearMate()
    {
        foreach (UIMateItemNew item in _mateList)
        {
            if (item == null)
            {
                // Unity's null check is also true for objects that were already destroyed, so
                // those entries are skipped.
                continue;
            }
            NGUITools.Destroy(item.gameObject);
        }
        _mateList.Clear();

        foreach (KeyValuePair<int, List<UIMateItemNew>> kv in _mateTypeDic)
        {
            foreach (UIMateItemNew item in kv.Value)
            {
                NGUITools.Destroy(item.gameObject);
            }
        }
        _mateTypeDic.Clear();
        _infoList.Clear();
    }

    private void SetMateInfo()
    {
        foreach (HeroStruct servant in ViSealedDB<HeroStruct>.Datas)
        {
            // Table rows with ID 0 are skipped.
            if (servant.ID == 0)
            {
                continue;
            }

            MateCommonInfo info = _GetInfo(servant);
            _infoList.Add(info);
            // Adding first and then assigning through the indexer keeps the latest info under each
            // ID. With duplicate IDs the dictionary keeps the last one, while _infoList keeps
            // every entry.
            if (!_infoDic.ContainsKey((ulong)servant.ID))
            {
                _infoDic.Add((ulong)servant.ID, info);
            }
            _infoDic[(ulong)servant.ID] = info;
        }
    }

    /// <summary>
    /// 排序:1.锁定-未锁定  2.战力  3.品质  4.星级  5.等级  
    /// </summary>
    private void MateSort()
    {
        // Bubble sort: each outer pass moves the entry that _ShouldSwap ranks last to the end of
        // the unsorted part. It swaps only on a strict preference, so equal entries keep table
        // order. With n entries it makes n(n-1)/2 comparisons, for example 45 for 10 companions.
        int i = 0, j = 0;
        MateCommonInfo tempInfo;
        for (i = 0; i < _infoList.Count - 1; i++)
        {
            for (j = 0; j < _infoList.Count - i - 1; j++)
            {
                if (_ShouldSwap(_infoList[j], _infoList[j + 1]))
                {
                    tempInfo = _infoList[j];
                    _infoList[j] = _infoList[j + 1];
                    _infoList[j + 1] = tempInfo;
                }
            }
        }
    }

    // True when b belongs before a. A locked companion with enough fragments to synthesise is
    // moved ahead; then locked, power, quality, star and level decide in turn.
    private bool _ShouldSwap(MateCommonInfo a, MateCommonInfo b)
    {
        // Example: a locked companion with Frag 10 and Needfrag 10 is ready, so it goes ahead of
        // an unlocked one with higher power. Between two unlocked companions, one with Power 800
        // goes before one with Power 500.
        bool aReady = a.Locked && a.Frag >= a.Needfrag;
        bool bReady = b.Locked && b.Frag >= b.Needfrag;
        if (aReady != bReady) return bReady;
        if (a.Locked != b.Locked) return b.Locked;
        if (a.Power != b.Power) return a.Power < b.Power;
        if (a.Quality != b.Quality) return a.Quality < b.Quality;
        if (a.Star != b.Star) return a.Star < b.Star;
        // If every key ties, this returns false, so there is no swap and the existing order is
        // kept.
        return a.Level < b.Level;
    }

    private void CreateMateItem()
    {
        foreach (MateCommonInfo info in _infoList)
        {
            // Each info gets two items: a visible one in the shared grid and a hidden copy in its
            // type's grid. Switching tabs then only toggles visibility.
            _mateList.Add(_GetCopyItem(_gridRoot, info));
            UIMateItemNew newItem = _GetCopyItem(_GetRoot(info.Type), info);
            newItem.gameObject.SetActive(false);
            if (!_mateTypeDic.ContainsKey(info.Type))
            {
                _mateTypeDic.Add(info.Type, new List<UIMateItemNew>());
            }
            if (!_mateTypeDic[info.Type].Contains(newItem))
            {
                _mateTypeDic[info.Type].Add(newItem);
            }
        }

        // Reapplying _selectTag keeps the previous tab after a rebuild. The shared grid is
        // repositioned here as well, because _SelectType repositions only the grid of the chosen
        // type.
        _SelectType(_selectTag);
        _gridRoot.Reposition();
        _gridRoot.repositionNow = true;
    }

    public void _BackBtnOnClick(GameObject go)
    {
        // Back first closes the detail view and rebuilds the list. Only when the list board is
        // already showing does it leave the window, clearing _isShowed so servant updates stop
        // rebuilding the list.
        if (_majorInfo.gameObject.activeSelf)
        {
            _majorInfo.gameObject.SetActive(false);
            _basicInfo.gameObject.SetActive(false);
            _matesWnd.SetActive(true);
            InitMate();
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(byte)SoundWithCode.BUTTON_CLICK_NORMAL], 150, 1f);
        }
        else
        {
            _isShowed = false;
            _GetController().GetParent().Back();
        }
    }

    private bool _IsPlayer(MateCommonInfo data)
    {
        return data.ID == LocalPlayerControler.Instance.GetLocalServantID();
    }

    private void _ShowMateInfo(MateCommonInfo info, UIMateItemNew item)
    {
        // A locked companion with too few fragments shows notice text 103320, and a locked one
        // with enough fragments does nothing here. An unlocked one opens the role board on its
        // info page.
        if (info.Locked)
        {
            if (info.Frag < info.Needfrag)
            { 
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                string descript = _GetTextName(103320);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, descript);
            }
        }
        else
        {
            _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_ROLEBOARD);
            AllWndInstance.Instance.RoleBoardInstance.SetViewType(RoleBoardCompoentType.COMP_Info);
            AllWndInstance.Instance.RoleBoardInstance.SetData(info.ID);
        }
    }

    /// <summary>
    /// Timeline: the effect restarts at once, the model loads at 3.3 s and the icon starts its 0.2
    /// s scale-in at 4.3 s. If the model loaded, _HideFragEffect runs about 5.6 s in; burst
    /// particles and the sound follow when the scaling ends.
    /// </summary>
    public void _PlayCombinSuccedEffect(uint idx)
    {
        _ShowFragEffect();
        StartCoroutine(_DelayShow(idx));
    }

    private void _ShowFragEffect()
    {
        // Turning the effect off before turning it on restarts it, so its OnEnable handlers run
        // again even if it was already active.
        _fragEffect.SetActive(false);
        _fragEffect.SetActive(true);
    }

    private void _HideFragEffect()
    {
        _combinSucced.SetActive(false);
        _fragEffect.SetActive(false);
        _brokenEffect.SetActive(false);
    }

    private IEnumerator _DelayShow(uint idx)
    {
        yield return new WaitForSeconds(3.3f);
        _ShowModel(idx);

        yield return new WaitForSeconds(1f);
        _StartObjScale(_combinSucced, 0.2f);
    }

    #region tab

    private void _OnSelectedAll(GameObject go)
    {
        // -1 shows every item in the shared grid; the other tabs pass type codes 1, 0 and 2.
        _ShowMateType(-1, go);
    }

    private void _OnSelectedAtk(GameObject go)
    {
        _ShowMateType(1, go);
    }

    private void _OnSelectedDef(GameObject go)
    {
        _ShowMateType(0, go);
    }

    private void _OnSelectedCtrl(GameObject go)
    {
        _ShowMateType(2, go);
    }
    
    private void ResetSeleted(GameObject go)
    {
        // Reparents the marker to the clicked tab and resets its local position and scale so it
        // sits on that tab.
        _selectedTab.transform.parent = go.transform;
        _selectedTab.transform.localPosition = Vector3.zero;
        _selectedTab.transform.localScale = Vector3.one;
    }

    #endregion
    #region 方法

    private void _Show()
    {
        // With no local player, the panel is not marked as shown, so _OnServantUpdate ignores
        // updates.
        if (Player.LocalPlayer == null)
        {
            return;
        }
        _isShowed = true;
    }

    private void _SetLabelValue(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }

    private void _ShowMateType(int type, GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(byte)SoundWithCode.BUTTON_CLICK_FUNCTION_NAVI], 150, 1f);
        _SelectType(type);
        ResetSeleted(go);
    }

    private void _SelectType(int type)
    {
        var spring = _scroll.GetComponent<SpringPanel>();
        if (spring == null)
        {
            spring = _scroll.gameObject.AddComponent<SpringPanel>();
        }
        // Springs the scroll view back to a fixed position each time a type is selected.
        spring.target = new Vector3(-14, 95f, 0);
        spring.enabled = true;

        // For a type filter, all shared items are hidden and only that type's copies are shown;
        // for -1 it is the reverse. A type with no entry in _mateTypeDic leaves the view empty.
        if (type >= 0)
        {
            foreach (UIMateItemNew itemTT in _mateList)
            {
                itemTT.gameObject.SetActive(false);
            }

            foreach (KeyValuePair<int, List<UIMateItemNew>> kv in _mateTypeDic)
            {
                foreach (UIMateItemNew itemNew in kv.Value)
                {
                    itemNew.gameObject.SetActive(kv.Key == type);
                }
            }
        }
        else
        {
            foreach (KeyValuePair<int, List<UIMateItemNew>> kv in _mateTypeDic)
            {
                foreach (UIMateItemNew itemNew in kv.Value)
                {
                    itemNew.gameObject.SetActive(false);
                }
            }
            foreach (UIMateItemNew itemTT in _mateList)
            {
                itemTT.gameObject.SetActive(true);
            }
        }

        // Only the grid for the chosen type is repositioned, and -1 maps to the shared grid.
        UIGrid parent = _GetRoot(type);
        parent.Reposition();
        parent.repositionNow = true;
        _selectTag = type;
    }

    private UIMateItemNew _GetCopyItem(UIGrid parent, MateCommonInfo info)
    {
        UIMateItemNew item = Instantiate(_itemMate) as UIMateItemNew;
        parent.AddChild(item.transform);
        // The template is inactive, so each clone is activated and given unit scale after AddChild
        // to appear at normal size.
        item.gameObject.SetActive(true);
        item.transform.localScale = Vector3.one;
        item.ShowLeftInfo = _ShowMateInfo;
        item.MateInfo = info;
        return item;
    }

    private UIGrid _GetRoot(int type)
    {
        // Codes 0 to 3 pick the four per-type grids; any other value, including -1, falls back to
        // the shared grid.
        switch (type)
        {
            case 0:
                return _atkRoot;
            case 1:
                return _defnRoot;
            case 2:
                return _assistRoot;
            case 3:
                return _ctrlRoot;
            default:
                return _gridRoot;
        }
    }

    private MateCommonInfo _GetInfo(HeroStruct kServant)
    {
        return null;
    }

    private void _StartObjScale(GameObject obj, float time)
    {
        obj.SetActive(true);
        // Starts from zero scale. StartScale then runs over time seconds, and the OnScaleEnd
        // callback turns on the burst particles and plays the success sound.
        obj.transform.localScale = Vector3.zero;
        obj.SetActive(true);
        UIScaleItemBase script = obj.GetComponent<UIScaleItemBase>();
        if (script == null)
        {
            script = obj.AddComponent<UIScaleItemBase>();
        }
        script.StartScale(3f, 1f, time);
        script.OnScaleEnd = () => 
            {
                _brokenEffect.SetActive(true);
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(byte)SoundWithCode.FRAG_SYNTHESIS_SUCCEED], 150, 1f);
            };
    }

    private void _ShowModel(uint Idx)
    {
        // Idx must be present in _infoDic for its prefab name; the model is loaded as an NPC
        // resource.
        GameObject go = ResourceModule.LoadGameObject(_GetCurInfo(Idx).Prefab, ResType.T_NPC);
        if (go)
        {
            go.transform.parent = _fragEffect.transform;
            Vector3 v3 = new Vector3(200f, 200f, 200f);
            go.transform.localScale = v3;
            go.transform.localPosition = new Vector3(-8f, -260f, -300f);
            go.transform.localRotation = Quaternion.Euler(2.5f, -180f, 0f);
            go.gameObject.SetActive(true);
            // The model takes the effect's layer recursively so it renders with the effect.
            UnityAssisstant.SeLayerRecursively(go, _fragEffect.layer);
            UnityAssisstant.SetActiveRecursive(go, true);
            // Hiding the effect at 2.3 s also hides the model parented under it; the model itself
            // is destroyed at 3 s.
            Destroy(go, 3f);
            Invoke("_HideFragEffect", 2.3f);
        }
    }
    #endregion


}
