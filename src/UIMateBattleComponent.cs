using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Panel where the player picks up to five mates for one battle queue. The top grid lists the mates
/// and the bottom row holds the battle slots. Tapping an item on either side flies an icon across,
/// and both views are redrawn when the flight ends.
/// </summary>
public class UIMateBattleComponent : BaseSubPanelComp
{
    /// <summary>
    /// Raised by _SaveBattleMate with the unique and template IDs of every filled slot, in slot
    /// order. The call is null-checked, so having no subscriber is fine.
    /// </summary>
    public UIDelegate.Dele<List<ServantID>> OnBattleSet;

    private UIMateItem _itemMate;
    private UIGrid _gridRoot;
    private GameObject _battleItemRoot;
    private UIScrollView _scroll;
    private GameObject _backBtn;
    private GameObject _goBattleBtn;
    private GameObject _saveBattleBtn;
    private GameObject _boardBack;
    private GameObject _tag0;
    private GameObject _tag1;
    private GameObject _tag2;
    private GameObject _tag3;
    private GameObject _selectedTag;
    private UIMateBattleItem _battleItem;
    private UIMateBattleItem _changeBattleItemIcon;

    /// <summary>
    /// Grid items keyed by template ID. SetALLMateInfo adds first and then assigns, so a later
    /// servant with the same template replaces the earlier entry.
    /// </summary>
    private Dictionary<uint, UIMateItem> _mateList = new Dictionary<uint, UIMateItem>();
    /// <summary>
    /// Keyed by the ID of the HeroStruct found for each servant's template. _SetBattleServants and
    /// _IsContainsPlayer index it directly, so a missing key throws.
    /// </summary>
    private Dictionary<uint, MateCommonInfo> _allMateInfo = new Dictionary<uint, MateCommonInfo>();
    /// <summary>
    /// Grid items grouped by MateCommonInfo.Type for tab filtering. Nothing here clears it, so
    /// after _RefreshMate it can still hold items that ClearMate destroyed, and _SelectType's null
    /// checks skip those, because Unity compares destroyed objects as null.
    /// </summary>
    private Dictionary<int, List<UIMateItem>> _servantsType = new Dictionary<int, List<UIMateItem>>();
    /// <summary>
    /// Ordered mates for the slots: entry i is shown in _battleMates[i] by _RefreshBattleMateList,
    /// and the entry order is what a swap changes.
    /// </summary>
    private List<MateCommonInfo> _battleMateInfo = new List<MateCommonInfo>();
    /// <summary>
    /// SetALLMateInfo copies every mate into it, including ones already in battle; the grid tells
    /// the two apart through IsBattle rather than by leaving items out.
    /// </summary>
    private Dictionary<uint, MateCommonInfo> _unBattleMateInfo = new Dictionary<uint, MateCommonInfo>();
    /// <summary>
    /// The five slot widgets built once in Awake; their count is the general cap on _battleMateInfo
    /// in _FlyToBattleList.
    /// </summary>
    private List<UIMateBattleItem> _battleMates = new List<UIMateBattleItem>();

    /// <summary>
    /// Mode fields below are set only by the ShowCopyBoard overloads and read by the button
    /// handlers and _EndterGame.
    /// </summary>
    private int _copyId;
    private uint _caveEnemyId;
    private bool _isCave;
    private bool _isArenaDefend;
    private bool _isArenaAttack;
    private ulong _arenaPlayerId;
    private int _arenaRank;

    private int _curType = 0;
    private int _iBattleQueueID;

    /// <summary>
    /// Set by _FlyTo and cleared by _FlyFinished 0.3 s later; while set, taps on grid and slot
    /// items return early so the lists are not changed mid-flight.
    /// </summary>
    private bool _flying = false;

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(_goBattleBtn).onClick = _GoToBattleOnClick;
        UIEventListener.Get(_saveBattleBtn).onClick = _GoToBattleOnClick;
        UIEventListener.Get(_tag0).onClick = _Tag0;
        UIEventListener.Get(_tag1).onClick = _Tag1;
        UIEventListener.Get(_tag2).onClick = _Tag2;
        UIEventListener.Get(_tag3).onClick = _Tag3;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }


    /// <summary>
    /// Child lookups use fixed hierarchy paths, so renaming a node in the prefab makes the matching
    /// Find return null and the following call throw.
    /// </summary>
    private void Awake()
    {
        _itemMate = transform.Find("Board/ItemTemplate").GetComponent<UIMateItem>();
        _battleItem = transform.Find("Board/Bottom/ItemBattleSlot").GetComponent<UIMateBattleItem>();
        _scroll = transform.Find("Board/Panel").GetComponent<UIScrollView>();
        _gridRoot = transform.Find("Board/Panel/MateRoot").GetComponent<UIGrid>();
        _battleItemRoot = transform.Find("Board/Bottom/ItemBattleSlotList").gameObject;
        _backBtn = transform.Find("Board/Ops/CloseBtn").gameObject;
        _goBattleBtn = transform.Find("Board/BattleBtnRoot/BattleBtn").gameObject;
        _saveBattleBtn = transform.Find("Board/BattleBtnRoot/SaveBtn").gameObject;
        _boardBack = transform.Find("Board").gameObject;

        // Field numbering is offset from node names: _tag0 is node tag1, _tag1 is tag2, and so on.
        _tag0 = transform.Find("Board/Tags/tag1").gameObject;
        _tag1 = transform.Find("Board/Tags/tag2").gameObject;
        _tag2 = transform.Find("Board/Tags/tag3").gameObject;
        _tag3 = transform.Find("Board/Tags/tag4").gameObject;
        _selectedTag = transform.Find("Board/Tags/select").gameObject;
        ResetSeleted(_tag0);
        _curType = 0;
        // Both templates are hidden so only their clones appear; they stay as the source for
        // Instantiate and NGUITools.AddChild.
        _itemMate.gameObject.SetActive(false);
        _battleItem.gameObject.SetActive(false);

        InitBattleSlot();
    }

    /// <summary>
    /// Destroying the old grid items first keeps repeated ShowCopyBoard calls from stacking
    /// duplicate clones in the grid.
    /// </summary>
    private void _RefreshMate()
    {
        ClearMate();
        SetALLMateInfo();
    }


    /// <summary>
    /// Clones the slot template into Cell_0 through Cell_4 under ItemBattleSlotList, each of which
    /// must exist. SlotIdx is 1-based, so Cell_0 gets 1 and Cell_4 gets 5. Each slot reports taps
    /// to _RemoveBattleMate and swaps to _ChangeBattleMate.
    /// </summary>
    private void InitBattleSlot()
    {
        Vector3 pos = _battleItem.transform.localPosition;
        for (int i = 0; i <3; i++)
        {
            
            UIMateBattleItem item = NGUITools.AddChild(_battleItemRoot.transform.Find("Cell_" + i).gameObject, _battleItem.gameObject).GetComponent<UIMateBattleItem>();
            item.gameObject.SetActive(true);
            item.transform.localScale = Vector3.one;       
            item.transform.localPosition = Vector3.zero;
            item.Init();
            item.SlotIdx = i + 1;
            item.RemoveItem = _RemoveBattleMate;
            item.gameObject.name = "ItemBattleSlot_" + i;
            item.ChangeItem = _ChangeBattleMate;
            _battleMates.Add(item);
        }
        pos = pos + new Vector3(30.0f, 0.0f, 0.0f);
        for (int i = 3; i < 5; i++)
        {

            UIMateBattleItem item = NGUITools.AddChild(_battleItemRoot.transform.Find("Cell_" + i).gameObject, _battleItem.gameObject).GetComponent<UIMateBattleItem>();
            item.gameObject.SetActive(true);
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            item.Init();
            item.SlotIdx = i + 1;
            item.RemoveItem = _RemoveBattleMate;
            item.gameObject.name = "ItemBattleSlot_" + i;
            item.ChangeItem = _ChangeBattleMate;
            _battleMates.Add(item);
        }
    }

    private void ClearMate()
    {
        foreach (UIMateItem item in _mateList.Values)
        {
            NGUITools.Destroy(item.gameObject);
        }
        _mateList.Clear();
    }

    /// <summary>
    /// Rebuild order matters: mates and grid items first, then the saved queue (which indexes
    /// _allMateInfo), then the unbattle copy and type groups, and last the grid flags, which read
    /// _battleMateInfo.
    /// </summary>
    private void SetALLMateInfo()
    {
        _allMateInfo.Clear();
        foreach (ViReceiveDataArrayNode<ReceiveDataServantInPlayerProperty> node in LocalPlayerControler.Instance.LocalPlayer.Property.ServantInPlayerPropertyList.Array)
        {
            // The template ID is cast to int for the lookup; the resulting HeroStruct supplies the
            // type, name, prefab and icon for the mate.
            HeroStruct info = ViSealedDB<HeroStruct>.Data((int)node.Property.TemplateID);
            string iconName = info.IconName;
            MateCommonInfo mateInfo = new MateCommonInfo(node.Property.ID.Value, node.Property.TemplateID.Value, info.DefinitionType, (int)node.Property.HeroRank, info.Name, info.PrefabName, iconName);
            mateInfo.SetLocked(false);
            mateInfo.SetLevel(node.Property.HeroLevel.Value);
            mateInfo.SetPower(node.Property.FightPower.Value);
            if (!_allMateInfo.ContainsKey((uint)info.ID))
            {
                _allMateInfo.Add((uint)info.ID, mateInfo);
            }
            _allMateInfo[(uint)info.ID] = mateInfo;

            // Each servant gets a fresh clone of the hidden template, parented to the grid and
            // reset in scale and position before the grid lays it out.
            UIMateItem item = (Instantiate(_itemMate) as UIMateItem);
            item.gameObject.SetActive(true);
            item.transform.parent = _gridRoot.transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = Vector3.zero;
            item.ShowLeftInfo = _FlyToBattleList;
            item.MateInfo = mateInfo;
            if (!_mateList.ContainsKey(mateInfo.TemplateID))
            {
                _mateList.Add(mateInfo.TemplateID, item);
            }
            _mateList[mateInfo.TemplateID] = item;
        }

        // Must run after the loop, because _SetBattleServants looks up each saved servant in
        // _allMateInfo and throws KeyNotFoundException for one that was not loaded.
        _SetBattleServants(_iBattleQueueID);

        _unBattleMateInfo.Clear();
        foreach (var item in _allMateInfo)
        {
            if (!_unBattleMateInfo.ContainsKey(item.Key))
            {
                _unBattleMateInfo.Add(item.Key, item.Value);
            }
            _unBattleMateInfo[item.Key] = item.Value;
        }
        _SetTypeServants();
        _RefreshMateList();
    }

    /// <summary>
    /// Sorts the mates by power, highest first, and registers each grid item under its Type so
    /// _SelectType can filter by tab. An item is added to a group only once, even over repeated
    /// calls.
    /// </summary>
    private void _SetTypeServants()
    {
        List<MateCommonInfo> list = new List<MateCommonInfo>();
        foreach (var item in _unBattleMateInfo.Values)
        {
            list.Add(item);
        }

        foreach (var item in _GetServantSort(list))
        {
            UIMateItem mateItem = null;
            if (_mateList.ContainsKey(item.TemplateID))
            {
                mateItem = _mateList[item.TemplateID];
                
            }
            mateItem.gameObject.SetActive(true);
            mateItem.transform.parent = _gridRoot.transform;
            mateItem.transform.localScale = Vector3.one;
           
            mateItem.ShowLeftInfo = _FlyToBattleList;
            mateItem.MateInfo = item;

           
            if (!_servantsType.ContainsKey(item.Type))
            {
                _servantsType.Add(item.Type, new List<UIMateItem>());
            }
            if (!_servantsType[item.Type].Contains(mateItem))
            {
                _servantsType[item.Type].Add(mateItem);
            }
        }
    }

    /// <summary>
    /// Finds the SpaceServantPropertyList entry whose key equals the queue ID and copies its
    /// servants into _battleMateInfo in saved order. It skips IDs of 0, treated as empty, and skips
    /// repeats. It then makes sure the player's hero is present and fills the slots.
    /// </summary>
    private void _SetBattleServants(int iBattleQueueID)
    {
        _battleMateInfo.Clear();
        foreach (var item in LocalPlayerControler.Instance.LocalPlayer.Property.SpaceServantPropertyList.Array)
        {
            // The key goes through ulong to long so it can be compared with the int queue ID; key
            // 2 matches queue 2.
            if ((long)(ulong)item.Key.Value == iBattleQueueID)
            {
                for (int i = 0; i < ReceiveDataServantList.Count; ++i)
                {
                    // Reads ReceiveDataServantList.Count entries from the queue, whatever the
                    // number of slot widgets.
                    uint mateId = item.Value.Property.Servants[i].Value;
                    if (mateId > 0)
                    {
                        if (!_battleMateInfo.Contains(_allMateInfo[mateId]))
                        {
                            _battleMateInfo.Add(_allMateInfo[mateId]);
                        }
                    }
                }
            }
        }
        _IsContainsPlayer();
        _RefreshBattleMateList();
    }

    /// <summary>
    /// If no saved entry has the local player's template ID, the player's hero is appended at the
    /// end. After loading, the hero therefore always takes a slot, at position 0 or after the saved
    /// mates.
    /// </summary>
    private void _IsContainsPlayer()
    {
        foreach (MateCommonInfo info in _battleMateInfo)
        {
            if (info.TemplateID == LocalPlayerControler.Instance.GetLocalPlayerTemplate().ID)
            {
                return;
            }
        }
        _battleMateInfo.Add(_allMateInfo[(uint)LocalPlayerControler.Instance.GetLocalPlayerTemplate().ID]);

    }


    /// <summary>
    /// Init clears all five slots and renumbers them 1 to 5. They are then filled in list order,
    /// skipping entries with TemplateID 0. With three mates, slots 1 to 3 are filled and slots 4
    /// and 5 stay empty.
    /// </summary>
    private void _RefreshBattleMateList()
    {
        int i = 0;
        foreach (UIMateBattleItem item in _battleMates)
        {
            item.Init();
            item.SlotIdx = i + 1;
            ++i;
        }
        int index = 0;
        foreach (MateCommonInfo info in _battleMateInfo)
        {
            if (info.TemplateID > 0)
            {
                _battleMates[index].MateInfo = info;

                if (IsPlayer(info.TemplateID))
                {
                    _battleMates[index].IsLock = true;
                }
                else
                {
                    _battleMates[index].IsLock = false;
                }
                ++index;
            }
        }
    }

    /// <summary>
    /// Used after a swap, where the number of mates is unchanged. It skips Init and reassigns each
    /// filled slot in place, moving its widget back to its cell origin.
    /// </summary>
    private void _ChangeBattleMateList()
    {
        int index = 0;
        foreach (MateCommonInfo info in _battleMateInfo)
        {
            if (info.TemplateID > 0)
            {
                _battleMates[index].MateInfo = info;
                _battleMates[index].transform.localPosition = Vector3.zero;
                if (IsPlayer(info.TemplateID))
                {
                    _battleMates[index].IsLock = true;
                }
                else
                {
                    _battleMates[index].IsLock = false;
                }
                ++index;
            }
        }
    }

    /// <summary>
    /// Handles a tap on a grid item. The checks run in this order: ignored during a flight, a
    /// notice for the player's hero, removal if the mate is already in battle, an arena cap with a
    /// notice, then a silent cap at the slot count. Only after these is the mate appended.
    /// </summary>
    private void _FlyToBattleList(MateCommonInfo info, UIMateItem item)
    {
        if (_flying)
        {
            return;
        }
        if (IsPlayer(info.TemplateID))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            if (_isArenaDefend || _isArenaAttack)
            {
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(324));
            }
            else
            {
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(325));
            }
            return;
        }
        // A second tap on an item already in battle acts as a removal from its slot rather than a
        // second add.
        if (item.IsBattle)
        {
            _RemoveBattleMate(_GetMateBattleItem(info.TemplateID));
            return;
        }
        if (_isArenaAttack || _isArenaDefend)
        {
            // Arena modes use ConstValue.ArenaSpaceDefenceNumMax as the limit and tell the player
            // why, before the general slot-count cap below.
            if (_battleMateInfo.Count >= (int)ConstValue.ArenaSpaceDefenceNumMax)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(326));
                return;
            }
        }

        // With five slots, a sixth add returns here without any notice.
        if (_battleMateInfo.Count >= _battleMates.Count)
        {
            return;
        }
        if (!_battleMateInfo.Contains(info))
        {
            _battleMateInfo.Add(info);
        }


        // Slots fill in list order, so the first empty slot is at the index the new entry just
        // took. The icon flies there, and the slot shows the mate only once _FlyFinished redraws.
        item.IsBattle = true;
        foreach (UIMateBattleItem battleItem in _battleMates)
        {
            if (battleItem.IsEmpty)
            {
                _FlyTo(true, item.GetFlyItem().transform, item.transform, battleItem.transform);
                break;
            }
        }
    }

    /// <summary>
    /// Linear search by template ID over the five slots; returns null when no slot holds that
    /// template.
    /// </summary>
    private UIMateBattleItem _GetMateBattleItem(uint templateID)
    {
        foreach (UIMateBattleItem item in _battleMates)
        {
            if (item.MateInfo.TemplateID == templateID)
            {
                return item;
            }
        }
        return null;
    }
    private bool IsPlayer(uint templateID)
    {
        HeroStruct info = ViSealedDB<HeroStruct>.Data(templateID);

        return false;
    }

    /// <summary>
    /// Swaps two mates' positions in _battleMateInfo by template ID, then redraws the slots without
    /// a flight. For example, [A, B, C] with A and C swapped becomes [C, B, A].
    /// </summary>
    private void _ChangeBattleMate(UIMateBattleItem fromItem,UIMateBattleItem toItem)
    {
        
        int fromIdx = 0;
        int toIdx = 0;
        for (int i = 0; i < _battleMateInfo.Count; i++)
        {
            if (_battleMateInfo[i].TemplateID == fromItem.MateInfo.TemplateID)
            {
                fromIdx = i;
            }
            if (_battleMateInfo[i].TemplateID == toItem.MateInfo.TemplateID)
            {
                toIdx = i;
            }
        }
        _battleMateInfo[fromIdx] = toItem.MateInfo;
        _battleMateInfo[toIdx] = fromItem.MateInfo;
        _ChangeBattleMateList();
    }

    /// <summary>
    /// Handles a tap on a slot. Empty, player-hero and locked slots stop early. Otherwise the mate
    /// is marked out of battle, re-registered in the unbattle map and its type group, removed from
    /// the battle list, and flown back to its grid item.
    /// </summary>
    private void _RemoveBattleMate(UIMateBattleItem item)
    {
        if (_flying)
        {
            return;
        }
        if (item.IsEmpty)
        {
            return;
        }
        if (IsPlayer(item.MateInfo.TemplateID))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            if (_isArenaDefend || _isArenaAttack)
            {
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(324));
            }
            else
            {
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(325));
            }
            return;
        }

        if (item.IsLock)
        {
            return;
        }

        // Indexes _mateList directly, so the slot's template must have a grid item or this throws.
        _mateList[item.MateInfo.TemplateID].IsBattle = false;

        if (!_unBattleMateInfo.ContainsKey(item.MateInfo.TemplateID))
        {
            _unBattleMateInfo.Add(item.MateInfo.TemplateID, item.MateInfo);
            if (_mateList.ContainsKey(item.MateInfo.TemplateID))
            {
                UIMateItem mateItem = _mateList[item.MateInfo.TemplateID];
                if (!_servantsType.ContainsKey(item.MateInfo.Type))
                {
                    _servantsType.Add(item.MateInfo.Type, new List<UIMateItem>());
                }
                if (!_servantsType[item.MateInfo.Type].Contains(mateItem))
                {
                    _servantsType[item.MateInfo.Type].Add(mateItem);
                }
            }
        }

        // Removal goes by reference equality on MateCommonInfo, matching the instances stored from
        // _allMateInfo.
        if (_battleMateInfo.Contains(item.MateInfo))
        {
            _battleMateInfo.Remove(item.MateInfo);
        }

        _FlyTo(false, item.GetFlyIcon().transform, item.transform,_mateList[item.MateInfo.TemplateID].transform);
    }




    /// <summary>
    /// Plays sound 29 when flying in and 28 when flying out, then tweens the icon from one
    /// transform to the other over 0.3 s. _FlyFinished is scheduled for the same 0.3 s by method
    /// name, so renaming that method stops the callback without a compile error.
    /// </summary>
    private void _FlyTo(bool isFlyIn, Transform flyIcon,Transform from,Transform to)
    {
        _flying = true;

        if (isFlyIn)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[29], 150, 1.0f);
        }
        else
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[28], 150, 1.0f);
        }

        // The icon is parented to the scroll view so it can travel between the grid and the slot
        // row under one parent.
        flyIcon.transform.parent = _scroll.transform;
        flyIcon.transform.localPosition = Vector3.zero;
        flyIcon.transform.localScale = Vector3.one;

        // An existing TweenTransform is reused, so repeated flights on the same icon do not stack
        // components.
        TweenTransform tween = flyIcon.GetComponent<TweenTransform>();
        if (tween == null)
        {
            tween = flyIcon.gameObject.AddComponent<TweenTransform>();
        }

        tween.method = UITweener.Method.EaseOut;
        tween.enabled = true;
        tween.from = from;
        tween.to = to;
        tween.duration = 0.3f;

        Invoke("_FlyFinished", 0.3f);
    }

    /// <summary>
    /// Redraws the slots and the grid, then reapplies the current tab filter, because
    /// _RefreshMateList re-activates every listed item. _flying is cleared last so no tap lands
    /// during the redraw.
    /// </summary>
    private void _FlyFinished()
    {
        _RefreshBattleMateList();
        _RefreshMateList();
        _SelectType(_curType);
        _flying = false;
    }

    /// <summary>
    /// Re-activates every mate in power order, reparents it to the grid and reassigns its info. It
    /// then marks each grid item as in battle and selected when its info is in _battleMateInfo, and
    /// repositions the grid.
    /// </summary>
    private void _RefreshMateList()
    {
        List<MateCommonInfo> list = new List<MateCommonInfo>();
        foreach (var item in _unBattleMateInfo.Values)
        {
            list.Add(item);
        }

        foreach (var item in _GetServantSort(list))
        {
            UIMateItem mateItem = null;
            if (_mateList.ContainsKey(item.TemplateID))
            {
                mateItem = _mateList[item.TemplateID];

            }

            mateItem.gameObject.SetActive(true);
            mateItem.transform.parent = _gridRoot.transform;
            mateItem.transform.localScale = Vector3.one;

            mateItem.ShowLeftInfo = _FlyToBattleList;
            mateItem.MateInfo = item;
            _mateList[item.TemplateID] = mateItem;
        }

        foreach (var item in _mateList)
        {
            // Membership is by reference, so an item counts as in battle only if its own
            // MateCommonInfo instance is in the list.
            item.Value.IsBattle = _battleMateInfo.Contains(item.Value.MateInfo);
            item.Value.gameObject.GetComponent<UIMateItem>().IsSelected = item.Value.IsBattle;
            if (IsPlayer(item.Value.MateInfo.TemplateID))
            {
                item.Value.gameObject.GetComponent<UIMateItem>().IsLock = true;
            }
        }
        _gridRoot.Reposition();
        _gridRoot.repositionNow = true;
    }


    /// <summary>
    /// Builds the result from the slots, not from _battleMateInfo, so the order follows slot order
    /// and empty slots are left out.
    /// </summary>
    private void _SaveBattleMate()
    {
        List<ServantID> mates = new List<ServantID>();
        List<uint> templateId = new List<uint>();
        foreach(UIMateBattleItem battleMate in _battleMates)
        {
            if (!battleMate.IsEmpty)
            {
                ServantID servant = new ServantID();
                servant.templateID = battleMate.MateInfo.TemplateID;
                servant.uniqueID = battleMate.MateInfo.ID;
                mates.Add(servant);
                templateId.Add(battleMate.MateInfo.TemplateID);
            }
        }
        if (OnBattleSet!=null)
        {
            OnBattleSet(mates);
        }

        // The server receives template IDs only, while OnBattleSet also carried the unique IDs.
        PlayerCellInvoker.ModSpaceServantList(Player.LocalPlayer, (uint)_iBattleQueueID, templateId);

    }


    /// <summary>
    /// Entry for copy and cave runs. Cave mode is set when Id equals VALUE_CaveSpaceID, and _copyId
    /// is later passed to GotoSpace by _EndterGame.
    /// </summary>
    public void ShowCopyBoard(int Id,uint EnemyId,int iBattleQueueID)
    {
        _copyId = Id;
        _iBattleQueueID = iBattleQueueID;
        _isCave = (Id == (int)ConstValue.VALUE_CaveSpaceID);
        _isArenaDefend = false;
        _isArenaAttack = false;
        _caveEnemyId = EnemyId;
        _SetButton();
        _RefreshMate();
    }

    /// <summary>
    /// Entry for arena defence: only the Save button is shown, and leaving through it just closes
    /// this window.
    /// </summary>
    public void ShowCopyBoard(int iBattleQueueID)
    {
        _iBattleQueueID = iBattleQueueID;
        _isCave = false;
        _isArenaAttack = false;
        _isArenaDefend = true;
        _SetButton();
        _RefreshMate();
    }

    /// <summary>
    /// Entry for arena attack: stores the opponent and rank that _EndterGame sends with
    /// ReqArenaBattle.
    /// </summary>
    public void ShowCopyBoard(int iBattleQueueID, ulong arenaPlayId,int arenaRank)
    {
        _iBattleQueueID = iBattleQueueID;
        _isCave = false;
        _isArenaDefend = false;
        _isArenaAttack = true;
        _arenaPlayerId = arenaPlayId;
        _arenaRank = arenaRank;
        _SetButton();
        _RefreshMate();
    }

    /// <summary>
    /// Only one of the two buttons is visible at a time; both call _GoToBattleOnClick.
    /// </summary>
    private void _SetButton()
    {
        if (_isArenaDefend)
        {
            _goBattleBtn.SetActive(false);
            _saveBattleBtn.SetActive(true);
        }
        else
        {
            _saveBattleBtn.SetActive(false);
            _goBattleBtn.SetActive(true);
        }

    }

    private void _Tag0(GameObject go)
    {
    }

    private void _Tag1(GameObject go)
    {
        _ShowMateType(HeroDefinitionType.DEFINITION_TYPE_ATTACK, go);
    }

    private void _Tag2(GameObject go)
    {
         _ShowMateType(HeroDefinitionType.DEFINITION_TYPE_DEFENSE, go);
    }

    private void _Tag3(GameObject go)
    {
        _ShowMateType(HeroDefinitionType.DEFINITION_TYPE_ASSIST, go);
    }

    /// <summary>
    /// Moves the single selection marker under the given tab at a fixed offset, so only one tab
    /// shows as selected.
    /// </summary>
    private void ResetSeleted(GameObject go)
    {
        _selectedTag.transform.parent = go.transform;
        _selectedTag.transform.localPosition = new Vector3(-3.0f, -2.0f, 0.0f);
        _selectedTag.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Bubble sort by Power, highest first, done in place on the given list, which is also
    /// returned. Swaps happen only on strictly smaller power, so ties keep their order. For
    /// example, powers [10, 30, 20] become [30, 20, 10].
    /// </summary>
    private List<MateCommonInfo> _GetServantSort(List<MateCommonInfo> infos)
    {
        MateCommonInfo change;
        for (int i = 0; i < infos.Count -1; i++)
        {
            for (int j = 0; j < infos.Count - i - 1; j++)
            {
                if (infos[j].Power < infos[j + 1].Power)
                {
                    change = infos[j];
                    infos[j] = infos[j + 1];
                    infos[j + 1] = change;
                }
            }
        }
        return infos;
    }


    /// <summary>
    /// Hides every grid item so _SelectType can then show only the wanted group.
    /// </summary>
    private void _RemoveType()
    {
        foreach (UIMateItem item in _mateList.Values)
        {
            item.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Type 0 shows every item in the groups; a positive type shows only that group. Either way the
    /// selected and lock flags are reapplied and the grid is laid out again.
    /// </summary>
    private void _SelectType(int type)
    {
        _RemoveType();
        if (type > 0)
        {
            List<UIMateItem> itemList = null;
            _servantsType.TryGetValue(type, out itemList);
            if (itemList != null && itemList.Count > 0)
            {
                foreach (UIMateItem item in itemList)
                {
                    if (item != null)
                    {
                        item.gameObject.SetActive(item.MateInfo.Type == type);
                        item.gameObject.GetComponent<UIMateItem>().IsSelected = item.IsBattle;
                        if (IsPlayer(item.MateInfo.TemplateID))
                        {
                            item.gameObject.GetComponent<UIMateItem>().IsLock = true;
                        }
                    }
                }
            }
        }
        else
        {
            foreach (var item in _servantsType)
            {
                foreach (UIMateItem mateItem in item.Value)
                {
                    if (mateItem != null)
                    {
                        mateItem.gameObject.SetActive(true);
                        mateItem.gameObject.GetComponent<UIMateItem>().IsSelected = mateItem.IsBattle;
                        if (IsPlayer(mateItem.MateInfo.TemplateID))
                        {
                            mateItem.gameObject.GetComponent<UIMateItem>().IsLock = true;
                        }
                    }
                }
            }
        }
        _gridRoot.Reposition();
        _gridRoot.repositionNow = true;
    }

    /// <summary>
    /// A tap on the tab that is already current returns early, so the sound and the relayout happen
    /// only on a real change.
    /// </summary>
    private void _ShowMateType(HeroDefinitionType type,GameObject go)
    {
        if (_curType == (int)type)
        {
            return;
        }
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[25], 150, 1.0f);
        _SelectType((int)type);
        ResetSeleted(go);
        _curType = (int)type;
    }


    #region Controller
    /// <summary>
    /// Closes the window directly in cave mode, otherwise asks the parent controller to go back;
    /// the slot setup is saved either way.
    /// </summary>
    private void _BackBtnOnClick(GameObject go)
    {
        if (_isCave)
        {
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MATEBATTLE);
        }
        else
        {
            _GetController().GetParent().Back();
        }
        _SaveBattleMate();
    }

    /// <summary>
    /// Saves before any navigation. Cave closes both the cave and battle windows, arena defence
    /// closes this window, and the remaining modes start entering the game.
    /// </summary>
    private void _GoToBattleOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();

        _SaveBattleMate();
        if (_isCave)
        {
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_CAVE);
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MATEBATTLE);
        }
        else if (_isArenaDefend)
        {
            cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_MATEBATTLE);
        }
        else if (_isArenaAttack)
        {
            BackgroundRenderManager.Show();
            _StartEnterGame(_goBattleBtn);
        }
        else
        {
            BackgroundRenderManager.Show();
            _StartEnterGame(_goBattleBtn);
        }

    }

    

    /// <summary>
    /// The button scale runs from one to one, so its size does not change; _EndterGame is called
    /// through OnScaleEnd when the scale ends.
    /// </summary>
    private void _StartEnterGame(GameObject obj)
    {
        _ShowWaitingMsg();

        UIScaleItem scale = UIScaleItem.Get(obj);
        scale.OnScaleEnd = _EndterGame;
        scale.StartScale(Vector3.one, Vector3.one, 0.3f);
    }

    /// <summary>
    /// Arena attack requests a battle against the stored opponent and rank; every other mode asks
    /// to enter space _copyId.
    /// </summary>
    private void _EndterGame()
    {
        if (_isArenaAttack)
        {
            PlayerCellInvoker.ReqArenaBattle(Player.LocalPlayer, _arenaPlayerId, _arenaRank);
        }
        else
        {
            PlayerCellInvoker.GotoSpace(Player.LocalPlayer, (uint)_copyId);
        }

    }

    private void _ShowWaitingMsg()
    {
    }
    #endregion

}
