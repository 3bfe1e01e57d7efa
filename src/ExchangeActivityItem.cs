/*
 * Shows one exchange entry as a row: up to two required-item heads, one resulting-item head, a
 * used/total count label and an exchange button. Assigning data subscribes the row to the entry's
 * OnExchangeStateChange and calls SetData. SetData stores the ExchangeNodeProperty in _enp, which
 * every later update and the click handler read. Heads are created on first use and reused when
 * the row gets new data. A click sends the exchange request; on a state change, either the parent
 * ExchangeActivityComponent redraws its whole view or, without one, this row refreshes its label,
 * button and heads.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExchangeActivityItem : MonoBehaviour
{
    /// <summary>
    /// Created by SetData on first use and reused afterwards; hidden, not destroyed, when the entry
    /// has no such item.
    /// </summary>
    UICommonItemHeadComponent sourceItem1;
    UICommonItemHeadComponent sourceItem2;
    UICommonItemHeadComponent targetItem;

    public UILabel labelExchangeLimitInfo;

    public UIButton btnExchange;
    public UILabel labelExchangeEnable;
    public UILabel labelExchangeDisable;

    public Transform containerSource;
    public UIGrid gridSourceItem;

    public UIWidget containerTarget;
    public ExchangeActivityComponent exchangeActivityComponent; 

    private ExchangeActivityItemData _data;

    public UIDragPanelOptimise dragPanel;

    /// <summary>
    /// Set only by SetData; the count properties, UpdateView and onExchange read it, so SetData
    /// must run before any of them.
    /// </summary>
    private ExchangeNodeProperty _enp;

    public void Init()
    {
        AddEventListener();
    }

    public void AddEventListener()
    {
        EventDelegate.Set(btnExchange.onClick, onExchange);
    }

    public void RemoveEventListener()
    {
        EventDelegate.Remove(btnExchange.onClick, onExchange);
    }

    public ActivityItemDataBase data
    {
        get { return _data; }
        set
        {
            // The handler is removed from the old data first, so a row reused for another entry
            // stops reacting to the previous one.
            if(_data != null)
            {
                _data.OnExchangeStateChange -= onExchangeStateChange;
            }

            if(value == null)
            {
                // Assigning null also sets the old data's whole OnExchangeStateChange delegate to
                // null, dropping any handlers besides this row's.
                if(_data != null)
                    _data.OnExchangeStateChange = null;
                _data = null;
            }
            else
            {
                // The explicit cast throws InvalidCastException if the value is another
                // ActivityItemDataBase type.
                _data = (ExchangeActivityItemData) value;
                if(_data != null)
                {
                    _data.OnExchangeStateChange += onExchangeStateChange;
                    SetData(_data.extraData);
                }
            }
        }
    }

    public void SetData(ExchangeNodeProperty enp)
    {
        // Stored before updateExchangeButtonState, which reads _enp rather than the argument.
        _enp = enp;

        updateExchangeButtonState();

        // An ItemID of 0 means the slot is empty: an existing head is hidden and none is created.
        // E.g. NeedItem1 ID 0 and NeedItem2 ID 5 shows only the second head.
        if(enp.NeedItem1.ItemID != 0)
        {
            bool bEnough = ActivityManager.Instance.isItemEnough(enp.NeedItem1);
            if(sourceItem1 == null)
            {
                // A new head is scaled to 0.9 and, if it lacks one, gets a
                // UIDragPanelOptimiseContent linked to dragPanel; bEnough from
                // ActivityManager.isItemEnough is passed into the head.
                GameObject go = UICommonItemHeadComponent.CreateItemGameObject(gridSourceItem.transform,(GameItemType)enp.NeedItem1.ItemType,(int)enp.NeedItem1.ItemID,(int)enp.NeedItem1.ItemCount, true, bEnough);
                go.transform.localScale = new Vector3(0.9f,0.9f,1f);                

                sourceItem1 = go.GetComponent<UICommonItemHeadComponent>();

                if(go.GetComponent<UIDragPanelOptimiseContent>() == null)
                {
                    UIDragPanelOptimiseContent content = go.AddComponent<UIDragPanelOptimiseContent>();
                    content.uiDragPanelOptimise = dragPanel;
                }
            }
            else
            {
                NGUITools.SetActive(sourceItem1.gameObject, true);
                sourceItem1.SetData((GameItemType)enp.NeedItem1.ItemType, (int)enp.NeedItem1.ItemID, bEnough, -1, (int)enp.NeedItem1.ItemCount);
            }
        }
        else
        {
            if(sourceItem1 != null)
                NGUITools.SetActive(sourceItem1.gameObject, false);
        }

        if (enp.NeedItem2.ItemID != 0)
        {
            bool bEnough = ActivityManager.Instance.isItemEnough(enp.NeedItem2);
            if (sourceItem2 == null)
            {
                GameObject go = UICommonItemHeadComponent.CreateItemGameObject(gridSourceItem.transform, (GameItemType)enp.NeedItem2.ItemType, (int)enp.NeedItem2.ItemID, (int)enp.NeedItem2.ItemCount, true, bEnough);
                go.transform.localScale = new Vector3(0.9f, 0.9f, 1f);

                sourceItem2 = go.GetComponent<UICommonItemHeadComponent>();

                if (go.GetComponent<UIDragPanelOptimiseContent>() == null)
                {
                    UIDragPanelOptimiseContent content = go.AddComponent<UIDragPanelOptimiseContent>();
                    content.uiDragPanelOptimise = dragPanel;
                }
            }
            else
            {
                NGUITools.SetActive(sourceItem2.gameObject, true);
                sourceItem2.SetData((GameItemType)enp.NeedItem2.ItemType, (int)enp.NeedItem2.ItemID, bEnough, -1, (int)enp.NeedItem2.ItemCount);
            }
        }
        else
        {
            if (sourceItem2 != null)
                NGUITools.SetActive(sourceItem2.gameObject, false);
        }

        //get item,must have,because the target must be nothing for nothing
        if (enp.GetItem.ItemID != 0)
        {
            if (targetItem == null)
            {
                GameObject go = UICommonItemHeadComponent.CreateItemGameObject(containerTarget.transform, (GameItemType)enp.GetItem.ItemType,(int)enp.GetItem.ItemID,(int)enp.GetItem.ItemCount, true, true);
                go.transform.localScale = new Vector3(0.9f, 0.9f, 1f);

                targetItem = go.GetComponent<UICommonItemHeadComponent>();

                if (go.GetComponent<UIDragPanelOptimiseContent>() == null)
                {
                    UIDragPanelOptimiseContent content = go.AddComponent<UIDragPanelOptimiseContent>();
                    content.uiDragPanelOptimise = dragPanel;
                }
            }
            else
            {
                NGUITools.SetActive(targetItem.gameObject, true);
                targetItem.SetData((GameItemType)enp.GetItem.ItemType, (int)enp.GetItem.ItemID, true, -1, (int)enp.GetItem.ItemCount);
            }
        }
        else
        {
            // With no target item the method stops here, so the grid is not repositioned and the
            // count label keeps its old text.
            HayDebug.LogError("exchange config is error the target item id is <= 0");
            return;
        }

        // Heads were shown, hidden or added above; setting repositionNow makes the NGUI grid lay
        // its children out again.
        gridSourceItem.repositionNow = true;

        updateTimeLimitInfo();
    }

    public int currentExchangeTime
    {
        get
        {
            // Looks the entry up by ID in the local player's exchange list; an entry with no
            // record counts as 0.
            ViStreamUInt32 id = new ViStreamUInt32(_enp.ID);
            ReceiveDataInt32Property result;
            
            if (Player.LocalPlayer.Property.PlayerExchangeItemList.TryGetValue(id, out result))
            {
                return (int)result.Value;
            }

            return 0;
        }
    }

    public int totalExchangeTime
    {
        get
        {
            // An ID of 0 yields 0 instead of the configured Times.
            if(_enp.ID != 0)
            {
                return _enp.Times;
            }
            return 0;
        }
    }

	private void onExchangeStateChange()
	{
        // With a parent component the whole view is redrawn; otherwise this row updates its label,
        // button and heads in the same order as UpdateView.
        if(exchangeActivityComponent != null)
        {
            exchangeActivityComponent.RefreshView();
        }
        else
        {
            updateTimeLimitInfo();
            updateExchangeButtonState();
            updateNeedItemState();
        }		        
	}

    /// <summary>
    /// Refreshes state without creating or hiding heads; SetData must have run first.
    /// </summary>
    public void UpdateView()
    {
        updateTimeLimitInfo();
        updateExchangeButtonState();
        updateNeedItemState();
    }

    void updateNeedItemState()
    {
        if(sourceItem1 != null)
        {
            // IsOpen is set again from the same check SetData used, so the heads follow item
            // counts that changed since.
            if (_enp.NeedItem1.ItemID != 0)
                sourceItem1.IsOpen = ActivityManager.Instance.isItemEnough(_enp.NeedItem1);
        }
        

        if(sourceItem2 != null)
        {
            sourceItem2.IsOpen = ActivityManager.Instance.isItemEnough(_enp.NeedItem2);
        }
    }

    //更新交换按钮状态 活动可以进行交换操作的状态是两次次数都唔足和两个交换物品足够
	void updateExchangeButtonState()
	{
        // Item amounts are checked before remaining times; either check failing disables the
        // button.
        if (!ActivityManager.Instance.haveEnoughItem(_enp))
        {
            setExchangeButton(false);
            return;
        }

        if (!ActivityManager.Instance.haveEnoughTimes(_enp))
        {
            setExchangeButton(false);
            return;
        }

        setExchangeButton(true);
	}

    void setExchangeButton(bool bEnable)
    {
        // Exactly one of the two labels is visible, matching the button's enabled state.
        btnExchange.isEnabled = bEnable;
        NGUITools.SetActive(labelExchangeDisable.gameObject, !bEnable);
        NGUITools.SetActive(labelExchangeEnable.gameObject, bEnable);
    }

	void updateTimeLimitInfo()
	{
        // Prefix from UITextStruct 445, then the current and total counts; e.g. 2 used of 5 gives
        // the prefix followed by "2/5".
        labelExchangeLimitInfo.text = string.Format("{0}{1}/{2}",ViSealedDB<UITextStruct>.Data(445).Name,ActivityManager.Instance.GetCurrentExchangeTime(_enp),totalExchangeTime);
	}

    void onExchange()
    {
        // Records a TalkingDataGA event, then sends the request with the entry's ID; no item or
        // time check is repeated here, as updateExchangeButtonState already disables the button
        // when either falls short.
        TalkingDataGA.OnEvent("2024");
        PlayerCellInvoker.PlayerRequestExchangeItem(Player.LocalPlayer,_enp.ID);
    }
}
