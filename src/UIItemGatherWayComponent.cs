/*
 * Shows one item and the ways of obtaining it, built from the item template's loot list, and sends
 * the player to a chosen source. SetItemData records the item, shows it and fills a scrolling list
 * through _SetItemAttrList. Each row's click goes to _OnSpaceSelected, which checks a level limit
 * and then opens a window or moves the player to a space. The back button and the Shader
 * background share one handler that either passes the current item to OnItemChanged or closes the
 * panel. ItemUseTemplate is a package item that adds the template's name to its row.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIItemGatherWayComponent : BaseSubPanelComp 
{
    public UIDelegate.Dele<object>      OnItemChanged;
    protected UIDelegate.Dele           _OnBackBtnDel = null;
    protected viewItemInfoEnum          _showType;

    private GameObject                  _backObj;
    private GameObject                  _backBtn;
    private UIItemTempleteWithName      _item2;
    private UILabel                     _gatherWapLabel;
    protected UIDragPanelOptimise              _dragPanel;

    /// <summary>
    /// Starts as an empty ItemDataBase, so OnItemChanged receives a non-null object even before
    /// SetItemData is called.
    /// </summary>
    protected ItemDataBase _data = new ItemDataBase();
    /// <summary>
    /// Records the templates passed to SetItemData and SetTargetSoucreData; AddItem keeps one entry
    /// per template, and _Close clears the list.
    /// </summary>
    private ItemCombinDataManager _combineDataList = new ItemCombinDataManager();

    override public void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(_backObj).onClick = _BackBtnOnClick;

    }

    public void SetPosition()
    {
        // Keeps x and y at the origin and sets z to -1000.
        transform.localPosition = new Vector3(0, 0, -1000);
    }

    override public void AddReference()
    {
        base.AddReference();

        _backBtn = transform.Find("GatherInfo/Buttons/ButtonBack")
                            .gameObject;
        _backBtn.transform.Find("Caption").GetComponent<UILabel>().text = _GetTextName(57);

        _backObj = transform.Find("Shader").gameObject;
        _item2 = transform.Find("GatherInfo/Item2").GetComponent<UIItemTempleteWithName>();
        _item2.AddReference();

        _dragPanel = transform.Find("GatherInfo/Panel").GetComponent<UIDragPanelOptimise>();
        _gatherWapLabel = transform.Find("GatherInfo/LabTip").GetComponent<UILabel>();
    }

    public virtual void SetItemData(ItemDataBase data)
    {
        CombineItemData tempData = new CombineItemData();
        tempData.ItemTemplate = data.ItemTemplate;
        // RequiredNum is left at the default of a new CombineItemData, so the stored entry carries
        // that default.
        _combineDataList.AddItem(tempData.ItemTemplate,tempData.RequiredNum);

        _data = data;
        _item2.SetData(_data);
        _Bind();
    }

    /// <summary>
    /// Only records the template in _combineDataList; nothing on screen changes.
    /// </summary>
    public virtual void SetTargetSoucreData(ItemDataBase data)
    {
        CombineItemData tempData = new CombineItemData();
        tempData.ItemTemplate = data.ItemTemplate;
        _combineDataList.AddItem(tempData.ItemTemplate, tempData.RequiredNum);

    }

    virtual protected void _Bind()
    {
        _SetItemAttrList(_data.ItemTemplate);
    }

    virtual protected ItemStruct _GetItemStruct(int itemTempleteID)
    {
        return ViSealedDB<ItemStruct>.Data(itemTempleteID);
    }


    private void _BackBtnOnClick(GameObject go)
    {
        // With OnItemChanged set, the click hands the current item back and the panel stays open;
        // the panel closes only when no listener is attached.
        if (OnItemChanged != null)
        {
            OnItemChanged(this._data);
        }
        else
        {
            _Close();
        }
    }

    /// <summary>
    /// Without a back delegate, the controller returns to its parent window when it has one, or
    /// else destroys its own resident window, and then plays a UI sound. The sound is skipped when
    /// _OnBackBtnDel handles the close.
    /// </summary>
    private void _Close()
    {
        _combineDataList.Clear();

        if (_OnBackBtnDel != null)
        {
            _OnBackBtnDel();
        }
        else
        {
            if (_GetController().GetParent() != null)
            {
                _GetController().GetParent().Back();
            }
            else
            {
                cWndManager.Instance.OutCallDestoryResidentWnd(_GetController().mWndModule);
            }

            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150);
        }
    }

    public virtual void SetBackDele(UIDelegate.Dele backDele)
    {
        _OnBackBtnDel = backDele;
    }

    /// <summary>
    /// Called by the drag panel for each row it refreshes; dataElement must be a GatherDataBase
    /// from the list given in _UpdateStrangerList. Every refresh rewires the row's click to
    /// _OnSpaceSelected.
    /// </summary>
    protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        GatherDataBase data = (GatherDataBase)dataElement;
        ItemGatherTemplete template = go.GetComponent<ItemGatherTemplete>();
        template.ItemOnClickDele = _OnSpaceSelected;
        template.Show();
        template.SetData(data);
        template.RefleshIndex(index);
    }

    protected virtual bool _IsMapOpened(uint spaceid)
    {
        bool isOpen = LocalPlayerControler.Instance.IsSpaceOpen(spaceid);

        return isOpen;
    }

    /// <summary>
    /// Only hang-task sources carry a level limit, found through the pair keyed by spaceID; any
    /// other type, or a limit type of 0 or less, passes. level is written only when a limit
    /// applies. Example: a needed level of 30 with the player at 25 returns false and leaves level
    /// at 30, while a player at level 30 passes.
    /// </summary>
    private bool _IsLevelArrived(GatherDataBase data,ref int level)
    {
         if (data.GatherType == (int)GatherType.GatherType_HangTask)
        {
            TaskDirectType_LevelLimitType_Pair spaceIDOfchapterID_Pair = ViSealedDB<TaskDirectType_LevelLimitType_Pair>.GetData(data.spaceID);
            if (spaceIDOfchapterID_Pair.LevelLimitType.Value > 0)
            {
                level = ViSealedDB<LevelLimitStruct>.GetData(spaceIDOfchapterID_Pair.LevelLimitType.Value).iNeedLevel;
                if(level > Player.LocalPlayer.Property.Level.Value)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }
         else
         {
             return true;
         }
    }

    /// <summary>
    /// A failed level check shows text 542 formatted with the needed level, then stops.
    /// </summary>
    private void _OnSpaceSelected(GatherDataBase data)
    {
        int level = 0;
        if(!_IsLevelArrived(data, ref level))
        {
            string temp = _GetTextName(542);
            temp = string.Format(temp, level);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, temp);
            return;
        }

        // Hang-task sources switch the parent controller to a fixed window chosen by spaceID, and
        // many IDs do nothing. Every other gather type first needs the space to be open, then
        // switches this controller to the level info window for that space.
        switch (data.GatherType)
        {
            case (int)GatherType.GatherType_HangTask:
                switch ((int)data.spaceID)
                {
                    case (int)SpaceID.SPACE_MAIN_UI:
                        break;
                    case (int)SpaceID.SPACE_LEVEL_MENU:
                        _GetController().GetParent().SwitchToChild(WndModuleDefine.WNDMODULE.WND_LevelChapter);
                        break;
                    case (int)SpaceID.SPACE_LEVEL_MENU_ADVANCED:
                        // Sets the chapter window to the elite chapter type before switching, so
                        // the window opens on that type.
                        AllWndInstance.Instance.LevelChapterWndInstance.LastChapterType = CHAPTER_TYPE.CHAPTER_ELITE;
                        _GetController().GetParent().SwitchToChild(WndModuleDefine.WNDMODULE.WND_LevelChapter);
                        break;
                    case (int)SpaceID.SPACE_MATE_PANEL:
                        _GetController().GetParent().SwitchToChild(WndModuleDefine.WNDMODULE.WND_MATE);
                        break;
                    case (int)SpaceID.SPACE_HHLT_PANEL:
                        _GetController().GetParent().SwitchToChild(WndModuleDefine.WNDMODULE.WND_TOWER_ENTRANCE);
                        break;
                    case (int)SpaceID.SPACE_GJT_PANEL:
                        break;
                    case (int)SpaceID.SPACE_WDDY_PANEL:
                        break;
                    case (int)SpaceID.SPACE_COOK_PANEL:
                        break;
                    case (int)SpaceID.SPACE_SMITH_PANEL:
                        break;
                    case (int)SpaceID.SPACE_AscensionPanel:
                        break;
                    case (int)SpaceID.SPACE_NEISHIKU_PANEL:
                        break;
                    case (int)SpaceID.SPACE_EQUIP_SK:
                        break;
                    case (int)SpaceID.SPACE_PVP:
                        _GetController().GetParent().SwitchToChild(WndModuleDefine.WNDMODULE.WND_PVP);
                        break;
                    case (int)SpaceID.SPACE_ARENA:
                        break;
                    case (int)SpaceID.SPACE_DRAW_CARD:
                        {
                        _GetController().GetParent().SwitchToChild(WndModuleDefine.WNDMODULE.WND_DrawCard);
                        AllWndInstance.Instance.DrawCardWndInstance.SetData(UIDrawCardWnd.DrawCardType.DrawCardType_NONE);
                               }
                        break;
                    case (int)SpaceID.SPACE_BarRoom_PANEL:
                        break;
				    case (int)SpaceID.SPACE_HangPanel:
                        {
                            // Sends the player to the ShowSpace of the hang entry that matches
                            // their current hang ID.
                            PlayerCellInvoker.GotoSpace(Player.LocalPlayer, (uint)ViSealedDB<HangStruct>.Data((int)Player.LocalPlayer.Property.CurrentHangID).ShowSpace);
                        }
                        break;
                    case (int)SpaceID.SPACE_MateHand1:
                        _GetController().GetParent().SwitchToChild(WndModuleDefine.WNDMODULE.WND_MATE);
                        break;
                    default:
                        break;
                }
                break;
            default:
                // A closed space shows text 157 and leaves the current window in place.
                if (!_IsMapOpened(data.spaceID))
                {
                    cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                    AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(157));
                    return;
                }
                _GetController().SwitchToChild(WndModuleDefine.WNDMODULE.WND_LevelInfo);
                AllWndInstance.Instance.LevelInfoWndInstance.SetData(data.spaceID);
                break;
        }
        
    }

    /// <summary>
    /// Every loot entry with a positive LootValue becomes one row, with LootValue used as the space
    /// ID and ItemID set to the category from _GetDropItemType. The LabTip label shows the
    /// template's m_Characters text and is visible only when no row was built.
    /// </summary>
    protected virtual void _SetItemAttrList(int itemTemplet)
    {
        List<GatherDataBase> dataList = new List<GatherDataBase>();
        ItemStruct itemStruct = _GetItemStruct(itemTemplet);
        for (int index = 0;  index < itemStruct.m_kLootList.Length; ++index)
        {
            if (itemStruct.m_kLootList[index].LootValue > 0)
            {
                GatherDataBase gatherData = new GatherDataBase();
                gatherData.GatherType = itemStruct.m_kLootList[index].LootType.Value;
                gatherData.spaceID = (uint)itemStruct.m_kLootList[index].LootValue;
                gatherData.ItemID = _GetDropItemType(itemStruct);

                dataList.Add(gatherData);
            }
        }
        _gatherWapLabel.gameObject.SetActive(dataList.Count == 0);
        _SetGatherWayLabel(itemTemplet);

        _UpdateStrangerList(dataList);
    }

    /// <summary>
    /// Maps equipment, crystal and material types to their GatherGoodsType; any other type gives
    /// None.
    /// </summary>
    private int _GetDropItemType(ItemStruct itemStruct)
    {
        int type = 0;
        if(itemStruct.m_ItemType ==GameItemType.GAME_ITEM_TYPE_EQUIPMENT)
        {
            type = (int)GatherGoodsType.EquipMent;
        }
        else if(itemStruct.m_ItemType == GameItemType.GAME_ITEM_TYPE_CRYSTAL)
        {
            type = (int)GatherGoodsType.Crystal;
        }
        else if(itemStruct.m_ItemType == GameItemType.GAME_ITEM_TYPE_MATERIAL)
        {
            type = (int)GatherGoodsType.Material;
        }
        else
        {
            type = (int)GatherGoodsType.None;
        }
        return type;
    }

    private void _SetGatherWayLabel(int itemTemplet)
    {
        _gatherWapLabel.text = _GetItemStruct(itemTemplet).m_Characters;
    }

    private void _UpdateStrangerList(List<GatherDataBase> list)
    {
      
        // Hands the rows and the per-row refresh callback to the drag panel, which rebuilds its
        // content from this list.
        _dragPanel.Begin(list, _OnRefreshItemCallback, 2);
    }





}


public class ItemUseTemplate : PackageItem
{
    private UILabel _itemNameLabel;
    public ItemUseTemplate()
        :base()
    {

    }

    public override void Init()
    {
        base.Init();

        _itemNameLabel = transform.Find("NameLabel").GetComponent<UILabel>();
    }

    /// <summary>
    /// _data is set after the base call, so _Bind reads this row's data when it writes the name.
    /// </summary>
    public override void SetData(ReceiveDataItemProperty data)
    {
        base.SetData(data);
        _data = data;
        _Bind();
    }

    protected override void _Bind()
    {
        base._Bind();
        int templeteID = (int)_data.TemplateID.Value;
        // The name comes from the ItemStruct for the row's template ID.
        _itemNameLabel.text = ViSealedDB<ItemStruct>.Data(templeteID).Name;
  
    }

}
