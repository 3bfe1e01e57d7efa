/*
 * Pooled popup items. Show creates five inactive copies of the "BloodTemplete" child and pushes
 * them onto the available stack, and Hide destroys whatever is left on that stack. SetData pushes
 * a value and activates a free item if one exists. Each item returns itself through OnObjDestroy,
 * which is bound to the _Destroy overload that takes a UIBloodItem. OnStartTime retries _PlayHP
 * and re-arms a 0.1 second timer, so once it is running it keeps polling.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBloodComponent : BaseSubPanelComp
{
    private GameObject _bloodTemplate;
    private GameObject _bloodRoot;
    /// <summary>
    /// A stack, so the newest value is taken first (LIFO).
    /// </summary>
    private Stack<int> _bloodDataStack = new Stack<int>();
    private readonly int _listSize = 5;
    private Stack<UIBloodItem> _availableLabelStack = new Stack<UIBloodItem>();
    private ViTimeNode1 _tipTimerNode = new ViTimeNode1();
    public override void Show()
    {
        base.Show();
        _Init();
    }

    public override void Hide()
    {
        base.Hide();
        _Destroy();
    }

    public override void AddReference()
    {
        base.AddReference();
        _bloodTemplate = this.transform.Find("BloodTemplete").gameObject;
        _bloodRoot = this.gameObject;
    }

    /// <summary>
    /// 初始化,建立事先工作
    /// </summary>
    private void _Init()
    {
        for (int i = 0; i < _listSize; i++)
        {
            GameObject item = NGUITools.AddChild(_bloodRoot, _bloodTemplate);
            UIBloodItem fightTipItem = item.GetComponent<UIBloodItem>();
            // This resolves to the one-parameter _Destroy overload, which deactivates the item and
            // pushes it back, rather than the parameterless overload that destroys the pool.
            fightTipItem.OnObjDestroy = _Destroy;

            item.SetActive(false);

            _availableLabelStack.Push(fightTipItem);
        }
    }

    private void _Destroy()
    {
        // Pops only the items waiting in the stack.
        while ( _availableLabelStack.Count > 0 )
        {
            UIBloodItem item = _availableLabelStack.Pop();
            NGUITools.Destroy(item.gameObject);
        }
    }

    /// <summary>
    /// 设置血液提示数据
    /// </summary>
    /// <param name="data"></param>
    public void SetData(int data)
    {
        // Values are queued even when no item is free. They wait until an item returns and a later
        // _PlayHP call runs.
        _bloodDataStack.Push(data);

        _PlayHP();
    }

    private void _PlayHP()
    {
        // Needs both a free item and pending data; each shown item takes one value off the stack.
        if (_availableLabelStack.Count > 0 && _bloodDataStack.Count > 0)
        {
            UIBloodItem item = _availableLabelStack.Pop();
            _bloodDataStack.Pop();

            item.gameObject.SetActive(true);
        }
    }

    private void _Destroy(UIBloodItem item)
    {
        item.gameObject.SetActive(false);
        _availableLabelStack.Push(item);
    }

    void OnStartTime(ViTimeNodeInterface node)
    {
        _PlayHP();
        _RefleshCDTimes();
    }

    private void _RefleshCDTimes()
    {
        // Re-arms the same timer node for 0.1 seconds, making the callback repeat.
        ViTimerInstance.SetTime(_tipTimerNode, 0.1f, OnStartTime);
    }

}
