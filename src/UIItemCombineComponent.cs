/*
 * Drives an item-combining panel that works through a chain of recipes. SetItemData records the
 * chosen item in _combineDataList, which keeps one entry per template in the order the entries
 * were reached. It then fills the ingredient slots (_combineParts), the cost label and the chain
 * trail (_combinTarget). Clicking an ingredient that has its own recipe feeds it back into
 * SetItemData, while one without a recipe is handed out through OnSelectedItemGather, and clicking
 * a trail entry trims the chain back to it. The compose button sends a request and sets
 * _isWaitMsg; the next item-property update plays the success effect, pops the crafted item and
 * returns to the previous recipe or raises OnCombineFinished.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIItemCombineComponent : BaseSubPanelComp 
{
    /// <summary>
    /// Raised by _BackItem after the chain has been trimmed back to an entry; _EndEffect also needs
    /// it set before it steps back to the previous recipe.
    /// </summary>
    public UIDelegate.Dele<object>      OnItemBack = null;
    /// <summary>
    /// Raised from SetItemData with the newly selected item, before the target slot is refreshed.
    /// </summary>
    public UIDelegate.Dele<object>      OnItemAdd = null;
    public UIDelegate.Dele<object>      OnSelectedItemGather = null;
    /// <summary>
    /// Raised by _EndEffect once the crafted item was the last entry in the chain, or when
    /// OnItemBack is not set.
    /// </summary>
    public UIDelegate.Dele              OnCombineFinished = null;


    private GameObject                  _backBtn;
    protected UIDelegate.Dele           _OnBackBtnDel = null;
    protected UIItemTempleteWithName    _itemTarget;
    protected UIItemTempleteWithName    _itemSource;
    protected UIItemTempleteWithName    _item;
    protected ItemDataBase              _data = null;
    protected viewItemInfoEnum          _showType;
    private GameObject                  _backObj;
    private UILabel                     _costCaption;
    private UILabel                     _costLabel;
    private GameObject                  _partRoot;
    private UIItemCombinePartCompont    _combineParts;
    private UIItemCombineTargetList     _combinTarget;
    /// <summary>
    /// Set after a compose request is sent; the next item-property update then plays the success
    /// effect once and clears it. Show and Hide reset it so an update arriving later does not start
    /// an effect.
    /// </summary>
    private bool                        _isWaitMsg = false;
    private ViAsynCallback<ReceiveDataItemProperty> _equipSlotUpdateCallBack = new ViAsynCallback<ReceiveDataItemProperty>();

    /// <summary>
    /// Chain of recipe steps from the first item to the one now shown; the tail is the current
    /// target, so popping the tail returns to the previous recipe.
    /// </summary>
    private ItemCombinDataManager _combineDataList = new ItemCombinDataManager();
    
    override public void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_backBtn).onClick = _BackBtnOnClick;
        UIEventListener.Get(_backObj).onClick = _CloseBtnOnClick;
        // Every change to the local player's item property list refreshes the panel through
        // _EquipSlotUpdateCallBack; RemoveEventListener ends this subscription.
        Player.LocalPlayer.Property.ItemPropertyList.UpdateArrayCallbackList.Attach(
                _equipSlotUpdateCallBack, _EquipSlotUpdateCallBack);
    }

    override public void RemoveEventListener()
    {
        base.RemoveEventListener();
        _equipSlotUpdateCallBack.End();
    }

    override public void Show()
    {
        base.Show();
        _combineParts.Show();
        _isWaitMsg = false;
    }

    override public void Hide()
    {
        base.Hide();
        // Turns off the success effect in case the panel closes while it is playing.
        this._itemTarget.transform.Find("FX_Item_Comp_2").gameObject.SetActive(false);
        _combineParts.Hide();
        _isWaitMsg = false;

        // Dropping the chain means the next SetItemData starts a fresh trail.
        _combineDataList.Clear();
    }

    override public void AddReference()
    {
        base.AddReference();

        _backBtn = transform.Find("GatherInfo/Buttons/ButtonBack")
                            .gameObject;
        _backBtn.transform.Find("Caption").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(100180).Name;

        _item = transform.Find("GatherInfo/Item").GetComponent<UIItemTempleteWithName>();
        _item.AddReference();

        _itemTarget = transform.Find("GatherInfo/Item2").GetComponent<UIItemTempleteWithName>();
        _itemTarget.AddReference();

        _itemSource = transform.Find("GatherInfo/Item3").GetComponent<UIItemTempleteWithName>();
        _itemSource.AddReference();

        _combineParts = transform.Find("GatherInfo").GetComponent<UIItemCombinePartCompont>();
        _combineParts.AddReference();

        _combinTarget = transform.Find("GatherInfo").GetComponent<UIItemCombineTargetList>();
        _combinTarget.AddReference();
        // Trail clicks trim the chain, while ingredient clicks either drill into that ingredient's
        // recipe or go out as a gather request.
        _combinTarget.OnSelectedItemChanged = _BackItem;

        _combineParts.OnSelectedItemChanged = SetItemData;
        _combineParts.OnSelectedItemGather = _GatherData;

        _partRoot = transform.Find("GatherInfo/PartRoot").gameObject;

        _costCaption = transform.Find("GatherInfo/Cost/Caption").GetComponent<UILabel>();
        _costLabel = transform.Find("GatherInfo/Cost/Label").GetComponent<UILabel>();
        _backObj = transform.Find("Shader").gameObject;

        _SetCaption();
    }
    public virtual void ClearDatas()
    {
        _combineDataList.Clear();
    }

    /// <summary>
    /// Casts to ItemDataBase, so callers must pass item data. AddItem ignores a template already in
    /// the chain, so re-showing an item (as _BackItem and the update callback do) does not grow the
    /// trail. The ingredient list, cost and trail are all rebuilt from the current chain on each
    /// call.
    /// </summary>
    public virtual void SetItemData(object data)
    {
        _data = ((ItemDataBase)data);

        _combineDataList.AddItem(_data.ItemTemplate, 1);


        if (OnItemAdd != null)
        {
            OnItemAdd((_data));
        }
        _itemTarget.Show();
        _itemTarget.SetData(_data);

        // _Test rebuilds the ingredient slots for _data through _CombineItem.
        _Test();
        _Bind();
        
        List<ItemDataBase> datalist = new List<ItemDataBase>();
        _GetDataList(ref datalist);
        _combinTarget.SetData(datalist);
    }

    /// <summary>
    /// Re-runs SetItemData on the current item so owned counts are refreshed, then checks whether
    /// this update answers a pending compose request.
    /// </summary>
    private void _EquipSlotUpdateCallBack(uint eventID, ReceiveDataItemProperty node)
    {
        SetItemData(_data);
        _OnDataUpdate();
    }

    /// <summary>
    /// The ingredient slots are hidden only when a listener will take over; with no listener the
    /// click does nothing.
    /// </summary>
    private void _GatherData(object data)
    {
        if (OnSelectedItemGather != null)
        {
            _combineParts.Hide();
            OnSelectedItemGather(data);
        }
     
    }

    private int _GetRequiredNum(int itemTempleteID)
    {
        return 1;
    }

    /// <summary>
    /// Unlike SetItemData, this uses the entry's own RequiredNum and refreshes only the target slot
    /// and the ingredients; the cost label, the trail and OnItemAdd are not touched.
    /// </summary>
    public void ShowItemData(object data)
    {
        CombineItemData combineData = ((CombineItemData)data);
        _combineDataList.AddItem(combineData.ItemTemplate, combineData.RequiredNum);
        _data = combineData;
        _itemTarget.Show();
        _itemTarget.SetData(_data);

        _CombineItem(data);
    }

    virtual protected void _Bind()
    {
        _SetCost();
    }

    /// <summary>
    /// Copies the chain from head to tail into dataList, so the trail lists the first item first
    /// and the current target last.
    /// </summary>
    private void _GetDataList(ref List<ItemDataBase> dataList)
    {
        ViDoubleLinkNode3<CombineItemData> head = _combineDataList.GetHead();
        while(!_combineDataList.IsEnd(head))
        {
            dataList.Add(head.Data);
            ViDoubleLink3<CombineItemData>.Next(ref head);
        }
    }

    virtual protected ItemStruct _GetItemStruct(int itemTempleteID)
    {
        return ViSealedDB<ItemStruct>.Data(itemTempleteID);
    }

    private bool _IsHaveCombineRule(CombineItemData data)
    {
        return ItemCombineDLL.Instance.IsHaveCombineRule(data);
    }

    /// <summary>
    /// Data must be a CombineItemData, since RemoveAfter casts it. Example: with chain A, B, C,
    /// clicking A pops C and B, and SetItemData(A) then finds A already present, so the chain stays
    /// at A alone.
    /// </summary>
    private void _BackItem(object data)
    {
        ItemDataBase itemSturct = (ItemDataBase)data;

        _combineDataList.RemoveAfter((CombineItemData)data);
        SetItemData(data);

        if (OnItemBack != null)
        {
            OnItemBack((data));
        }
    }

    /// <summary>
    /// Runs three checks in order, each showing its own notice and stopping: the item has a recipe,
    /// the player holds enough ingredients, and the player has enough coin. The compose request is
    /// sent and _isWaitMsg set only when all three pass; the result arrives later through the
    /// item-property update.
    /// </summary>
    private void _BackBtnOnClick(GameObject go)
    {
        uint templeteID = (uint)_data.ItemTemplate;

        if (!ItemCombineDLL.Instance.IsHaveCombineRule(_data))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(152));
            return;
        }

        if (!ItemCombineDLL.Instance.IsEnoughStuffToCombine(_data))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(149));
            return;
        }

        if (!ItemCombineDLL.Instance.IsEnoughCoinToCombine(_data))
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(72));
            return;
        }

        PlayerCellInvoker.ComposeItem(Player.LocalPlayer, templeteID);

        _isWaitMsg = true;
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        _Close();
    }

    private void _Close()
    {
        _combineDataList.Clear();

        if (_OnBackBtnDel != null)
        {
            _OnBackBtnDel();
        }
    }

    /// <summary>
    /// Plays the ingredients' success effect, then uses a scale tween from one to one over 0.5
    /// seconds purely as a delay before the target effect.
    /// </summary>
    private void _StartSuccessEffect()
    {
        _combineParts.ShowSuccessMsg();
        UIScaleItemN2 uiscaleItemN2 = UIScaleItemN2.Get(this.gameObject);
        uiscaleItemN2.OnScaleEnd = _DelayStartEffect;
        uiscaleItemN2.StartScale(Vector3.one, Vector3.one, 0.5f, 0f);
    }

    private void _DelayStartEffect()
    {
        _ShowSuccessEffect();
    }

    private void _ShowSuccessEffect()
    {
        // Switching the effect off before switching it on restarts it even if it was still active.
        this._itemTarget.transform.Find("FX_Item_Comp_2").gameObject.SetActive(false);
        this._itemTarget.transform.Find("FX_Item_Comp_2").gameObject.SetActive(true);
        
        // _EndEffect is called by name after one second, so renaming that method breaks this call.
        this.Invoke("_EndEffect", 1);
    }

    /// <summary>
    /// Pops the crafted item from the chain. If entries remain and OnItemBack is set, the new tail
    /// (the recipe that needed this item) is shown again through _BackItem; otherwise
    /// OnCombineFinished is raised.
    /// </summary>
    private void _EndEffect()
    {
        this._itemTarget.transform.Find("FX_Item_Comp_2").gameObject.SetActive(false);

        _combineDataList.PopBack();

        if(_combineDataList.Count > 0 && OnItemBack != null)
        {
            ItemDataBase itemSturct = _combineDataList.GetTail().Data;
            _BackItem(itemSturct);
        }
        else if(OnCombineFinished != null)
        {
            OnCombineFinished();
        }
    }

    private void _SetCaption()
    {
        _costCaption.text = _GetTextName(148); 
    }

    /// <summary>
    /// The coin cost depends only on the color of the item's template, not on the template itself.
    /// </summary>
    private void _SetCost()
    {
        int templeteID = _data.ItemTemplate;
        ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(templeteID);
        int itemColor = itemStruct.GetColor();
        _costLabel.text = ItemCombineDLL.Instance.GetRequiredCoin(itemColor).ToString();
    }

    /// <summary>
    /// Builds one slot entry for each NeedItem with a positive ItemCount, pairing the required
    /// count with how many of that item the player owns. Entries with a zero count are skipped, so
    /// there can be fewer slots than NeedItem.Length.
    /// </summary>
    private void _CombineItem(object data)
    {
        int itemTemplete = ((ItemDataBase)data).ItemTemplate;
        ComposeStruct composeData = ViSealedDB<ComposeStruct>.Data(itemTemplete);

        List<ItemDataBase> dataList = new List<ItemDataBase>();
        for(int index = 0; index < composeData.NeedItem.Length; ++index )
        {
            if (composeData.NeedItem[index].ItemCount > 0)
            {
                CombineItemData tempData = new CombineItemData();
                tempData.ItemTemplate = composeData.NeedItem[index].ItemTemplateID.Data.ID;
                tempData.RequiredNum = composeData.NeedItem[index].ItemCount;
                tempData.OwnNum = LocalPlayerControler.Instance.GetItemCount((uint)tempData.ItemTemplate,GameItemType.GAME_ITEM_TYPE_ITEM);

                dataList.Add(tempData);
            }
        }

        _combineParts.SetData(dataList);
    }

    private void _Test()
    {
        _CombineItem(_data);
    }

    public virtual void ClearDelegate()
    {
        _OnBackBtnDel = null;
    }

    public virtual void SetBackDele(UIDelegate.Dele backDele)
    {
        _OnBackBtnDel = backDele;
    }

    private void _OnDataUpdate()
    {
        if(_isWaitMsg)
        {
            _StartSuccessEffect();
            _isWaitMsg = false;
        }
    }
}
/// <summary>
/// Ordered list of CombineItemData keyed by item template. AddItem appends only templates not
/// already present and raises OnReflesh whether or not it appended.
/// </summary>
public class ItemCombinDataManager : ViDoubleLink3<CombineItemData>
{
    public UIDelegate.Dele OnReflesh;

    public ItemCombinDataManager()
    {

    }

    /// <summary>
    /// Max becomes the entry's RequiredNum. When the template is already listed, the stored entry
    /// is kept unchanged, including its RequiredNum, and only OnReflesh is raised.
    /// </summary>
    public void AddItem(int itemID, int Max)
    {
        CombineItemData tempData = new CombineItemData();
        tempData.ItemTemplate = itemID;
        tempData.RequiredNum = Max;

        CombineItemData resultData = new CombineItemData();
        if (GetItem(tempData,ref resultData))
        {
            if(OnReflesh != null)
            {
                OnReflesh();
            }

            return;
        }

        ViDoubleLinkNode3<CombineItemData> newNode = new ViDoubleLinkNode3<CombineItemData>(tempData);
        PushBack(tempData);

        if (OnReflesh != null)
        {
            OnReflesh();
        }
    }

    public void DelItem(int itemID)
    {
        CombineItemData tempData = new CombineItemData();
        tempData.ItemTemplate = itemID;

        CombineItemData resultData = new CombineItemData();
        if (GetItem(tempData, ref resultData))
        {
            PopBack();

            if (OnReflesh != null)
            {
                OnReflesh();
            }

            return;
        }
    }

    public bool GetItem(CombineItemData data,ref CombineItemData resultData)
    {
        ViDoubleLinkNode3<CombineItemData> itor = GetHead();
        while (!IsEnd(itor))
        {
            // Matches by item template, so a freshly built CombineItemData finds the stored entry
            // for the same item.
            if (itor.Data.ItemTemplate == data.ItemTemplate)
            {
                resultData = itor.Data;

                return true;
            }

            ViDoubleLink3<CombineItemData>.Next(ref itor);
        }

        return false;
    }

    /// <summary>
    /// Walks from the tail, popping every tail entry whose template differs from data's; once the
    /// tail matches, it advances with Next until IsEnd. Matching is by template, so a different
    /// object with the same template counts as the same step.
    /// </summary>
    public void RemoveAfter(CombineItemData data)
    {
        ItemDataBase pData = data;

        ViDoubleLinkNode3<CombineItemData> itor = GetTail();
        while (!IsEnd(itor))
        {
            if(itor.Data.ItemTemplate != pData.ItemTemplate)
            {
                PopBack();
                itor = GetTail();
            }
            else
            {
                ViDoubleLink3<CombineItemData>.Next(ref itor);
            }
        }
    }

}
