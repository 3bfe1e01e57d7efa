/*
 * Shows the draw-card choices as a centred, scrollable carousel. The first Show builds one
 * DrawCardItemData per drop-item property from the lottery table, and each SelectItem destroys the
 * item objects and rebuilds them from a rotated copy of that data, so the chosen or free lottery
 * lands first and is centred. The rotation index comes from the first card that has a free chance,
 * no cooldown and is open, or else from the selected index. Page buttons scroll with a coroutine
 * until a different item is centred, and Update shows those buttons only while some item reports
 * it is centred.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCardViewComponentNew : UIAttributeListTempleteBase<DrawCardItemData>
{

    protected int _visibleSize = 4;
    [SerializeField]
    private GameObject PreBtn;
    [SerializeField]
    private GameObject NextBtn;
    [SerializeField]
    private UIScrollView ScrollView;

    public int LotteryId = 0;

    /// <summary>
    /// Guards AddReference so effect lookups and button listeners are set up once even if it is
    /// called repeatedly.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// True while ScrollCoroutine runs; page clicks are ignored until the view has recentred.
    /// </summary>
    private bool isCoroutine = false;
    /// <summary>
    /// Per-frame scroll step, negative for the previous button and positive for the next button.
    /// </summary>
    private float scrollDelta = 0;

    private GameObject _tempCenterObj;
    private bool _FirstOpen = true;
    private UIGrid _grid;
    private GameObject _itemTemplete;

    private bool _needFreeChance  = true;

    private Transform _targetPos;

    private UICenterOnChild _centerScript;
    private Dictionary<int, GameObject> effectList = new Dictionary<int, GameObject>();
    private int _selectedIndex = 0;

    private ViTimeNode1 _tipTimerNode = new ViTimeNode1();

    public override void AddReference()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        base.AddReference();
        _grid = transform.Find("UIPanel/gc").GetComponent<UIGrid>();
        _itemTemplete = transform.Find("Template").gameObject;
        _itemTemplete.SetActive(false);

        _targetPos = transform.Find("BasePose");

        _centerScript = _grid.GetComponent<UICenterOnChild>();
        // Effects are keyed 1 to 4 by drop type; a card whose DropType has no key throws when the
        // list is built.
        if (effectList.Count == 0)
        {
            for (int i = 1; i < 5; i++)
            {
                GameObject tempEffect = transform.Find(string.Format("Effect_chouka_{0}", i)).gameObject;
                effectList[i] = tempEffect;
            }
        }
        UIEventListener.Get(PreBtn).onClick = OnPageBtnClick;
        UIEventListener.Get(NextBtn).onClick = OnPageBtnClick;

 
    }


    private void OnPageBtnClick(GameObject go)
    {
        if (isCoroutine)
        {
            return;
        }
        float delta = 0.02f;        
        // The coroutine is started and stopped by name because Unity's string StopCoroutine stops
        // only coroutines started with the same string.
        StopCoroutine("ScrollCoroutine");
        if (go == PreBtn)
        {
            scrollDelta = -delta;
            StartCoroutine("ScrollCoroutine");
        }
        else
        {
            scrollDelta = delta;
            StartCoroutine("ScrollCoroutine");
        }
    }

    IEnumerator ScrollCoroutine()
    {
        // The centred item is recorded before scrolling, so the loop can detect when a different
        // one takes the centre.
        UIDrawCardItemNew[] item = _grid.transform.GetComponentsInChildren<UIDrawCardItemNew>();
        UIDrawCardItemNew currentCenterItem = null;
        foreach (UIDrawCardItemNew drawItem in item)
        {
            if (drawItem.isInCenter)
            {
                currentCenterItem = drawItem;
                break;
            }
        }

        // A waiting window opens for the duration of the scroll.
        UIWaitingResponseWnd.OpenResponseWnd(1, false, string.Empty);
        isCoroutine = true;
        bool needShowBtn = false; 
        
        float totlalScrollDelta = 0;
        // Scrolling continues until a different item is centred. It must first move at least 1 in
        // total, which takes 50 frames at 0.02 per frame. If no item changes within a scroll as
        // long as the whole list, the loop ends and the view is recentred.
        while (!needShowBtn && totlalScrollDelta < item.Length + 1f)
        {
            ScrollView.Scroll(scrollDelta);
            yield return 1;
            if (scrollDelta > 0)
            {
                totlalScrollDelta += scrollDelta;
            }
            else
            {
                totlalScrollDelta -= scrollDelta;
            }
            if (totlalScrollDelta >= 1f)
            {
                foreach (UIDrawCardItemNew drawItem in item)
                {
                    if (drawItem.isInCenter && drawItem != currentCenterItem)
                    {
                        needShowBtn = true;
                        break;
                    }
                }
            }
        }

        yield return 1;

        // Snaps to the nearest child after the scroll, so the view never stops between cards.
        ScrollView.centerOnChild.Recenter();
        isCoroutine = false;
        yield return null;
    }

    private void Update()
    {
        if (_grid != null)
        {
            bool needShowPageBtn = false;
            // Scans the grid children every frame; the buttons change only when their state
            // differs, to avoid calling SetActive each frame.
            UIDrawCardItemNew[] item = _grid.transform.GetComponentsInChildren<UIDrawCardItemNew>();
            foreach (UIDrawCardItemNew drawItem in item)
            {
                if (drawItem.isInCenter)
                {
                    needShowPageBtn = true;
                    break;
                }
            }
            if (needShowPageBtn)
            {
                if (PreBtn.activeInHierarchy == false)
                {
                    PreBtn.SetActive(true);
                    NextBtn.SetActive(true);
                }
            }
            else
            {
                if (PreBtn.activeInHierarchy == true)
                {
                    PreBtn.SetActive(false);
                    NextBtn.SetActive(false);
                }
            }
        
        }
    }
    private void _SetData()
    {
        List<DrawCardItemData> data = new List<DrawCardItemData>();
        // Each drop-item property becomes one card, in dictionary order, as in the page component.
        foreach (KeyValuePair<ViStreamUInt32, ViReceiveDataDictionaryNode<ViStreamUInt32, ReceiveDataDropItemProperty>> dropItemProperty in Player.LocalPlayer.Property.DropItemPropertyList.Array)
        {
            data.Add(_GetData((int)dropItemProperty.Value.Property.DropTypeID));
        }
        SetData(data);
    }

    public override void Show()
    {
        base.Show();
        // Data is built only on the first Show, so later shows keep the list and the current item
        // objects.
        if (_FirstOpen)
        {
            _SetData();
            _FirstOpen = false;
        }
    }
    protected override void _Bind()
    {
        base._Bind();
    }

    public void OnDrawCardRewardClose()
    {
        // Re-reads icon and cost for every existing item after a reward window closes, since a
        // draw can change free chances and balances.
        UIDrawCardItemNew[] item = _grid.GetComponentsInChildren<UIDrawCardItemNew>();
        foreach (UIDrawCardItemNew drawItem in item)
        {
            drawItem._SetIcon();
            drawItem.UpdateCostItemView();
        }
    }

    private DrawCardItemData _GetData(int type)
    {
        DrawCardItemData data = new DrawCardItemData();
        LotteryStruct lotteryData = ViSealedDB<LotteryStruct>.GetData(type);
        data.ID = lotteryData.ID;
        data.DropType = lotteryData.DropType;
        data.Item = lotteryData.BuyItemID;
        data.MultipleCost = lotteryData.MultipleCost;
        data.MultipleNum = 10;
        data.Name = lotteryData.Name;
        data.Note = lotteryData.Note;
        data.Note2 = lotteryData.Note2;
        return data;
    }

    private void OnStartTime(ViTimeNodeInterface node)
    {
        _RefleshCDTimes();
    }

    private void _RefleshCDTimes()
    {
        // Each timer firing calls OnStartTime, which arms the timer again, so once started it
        // repeats every 0.1 seconds.
        ViTimerInstance.SetTime(_tipTimerNode, 0.1f, OnStartTime);
    }

    public void SelectItem(int item)
    {
        _selectedIndex = item;
        // Only index 0 lets a free lottery decide the centred card; any other index is used
        // directly.
        _needFreeChance = item == 0;
        _BindData();
    }

    private void _BindData()
    {
        if (_grid.transform.childCount > 0)
        {
            // Existing item objects are destroyed from the last child down before the list is
            // rebuilt.
            for (int i = _grid.transform.childCount - 1; i >= 0; i--)
            {
                NGUITools.Destroy(_grid.transform.GetChild(i).gameObject);
            }
        }
        _InitStrangerList(_data);
    }

    private void _InitStrangerList(List<DrawCardItemData> list)
    {
        List<GameObject> itemList = new List<GameObject>();
        // Sorting works on a copy, so the bound _data keeps its original order for later rebuilds.
        list = new List<DrawCardItemData>(list);
        _sortList(ref list);
        for (int i = 0; i < list.Count; i++)
        {
            DrawCardItemData data = list[i];
            GameObject obj = NGUITools.AddChild(_grid.gameObject, _itemTemplete);
            obj.name = string.Format("item{0}", i);
            obj.SetActive(true);
            itemList.Add(obj);
            UIDrawCardItemNew script = obj.GetComponent<UIDrawCardItemNew>();
            // Each item is shown, referenced, given the pose target and listeners, then bound, in
            // that order, before its effect is attached.
            script.Show();
            script.AddReference();
            script.TargetPos = _targetPos;
            script.AddEventListener();
            script.SetData(data);
            // The effect object is chosen by the card's DropType from the dictionary filled in
            // AddReference.
            GameObject target = effectList[data.DropType];
            script.initEffect(target);
            if (i == 0)
            {
                // The first item after sorting becomes the centring target.
                _tempCenterObj = obj;
            }
        }
        // The grid must reposition before CenterOn so the target child has its final position.
        _grid.repositionNow = true;
        _grid.Reposition();
        _centerScript.CenterOn(_tempCenterObj.transform);
    }

    public void ExitTweenPlay()
    {
        // Slides the grid 600 units down in local space after a 0.2 second delay, over 0.28
        // seconds with cubic easing.
        Vector3 pos = _grid.transform.localPosition + new Vector3(0, -600, 0);
        iTween.MoveTo(_grid.gameObject, iTween.Hash("position", pos, "delay", 0.2f, "time", 0.28f,
            "easetype", iTween.EaseType.easeInCubic, "islocal", true));
    }

    private void _sortList(ref List<DrawCardItemData> list)
    {
        // The rotation modulus equals the item count, so every item appears once.
        _visibleSize = list.Count;
        int index = 0;
        if (_needFreeChance)
        {
            _CheckFreeNum(list,ref index);
        }
        else
        {
            index = _selectedIndex;
        }

        if (index == 0)
        {
            // An index of 0 is replaced by 2, which leaves the list unrotated.
            index = 2;
        }

        List<DrawCardItemData> tempList = new List<DrawCardItemData>();
        for (int i = 0; i < list.Count; i++)
        {
            // j = (i + index + n - 2) % n, so the first item is list[(index - 2) mod n]; with four
            // items, index 3 gives the order 1, 2, 3, 0 and index 1 gives 3, 0, 1, 2.
            int j = (i + (index) + (_visibleSize - 1) - 1) % _visibleSize;
            tempList.Add(list[j]);
        }
        list.Clear();
        for (int j = 0; j < tempList.Count; j++)
        {
            list.Add(tempList[j]);
        }
        tempList.Clear();
    }

    private bool _CheckFreeNum(List<DrawCardItemData> list, ref int index)
    {
        bool isFree = false;
        for (int i = 0; i < list.Count; i++)
        {
            // The first card with a free chance left, no cooldown and an open card type wins, and
            // its DropType becomes the rotation index.
            if (DrawCardDAL.Instance.GetRemainFreeChances(list[i]) > 0 && DrawCardDAL.Instance.GetCDLength(list[i]) <= 0 && AllWndInstance.Instance.DrawCardWndInstance.IsCardOpen(list[i].DropType))
            {
                index = list[i].DropType;
                isFree = true;
                break;
            }
        }
        if (!isFree)
        {
            // With no free card, the selected index decides the rotation instead.
            index = _selectedIndex;
        }
        return isFree;
    }
}
