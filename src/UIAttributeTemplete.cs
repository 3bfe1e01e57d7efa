/*
 * The generic base for single-item attribute views: SetData stores the item and then calls _Bind,
 * which subclasses override to draw it.
 */
using UnityEngine;

public class UIAttributeTemplete<T> : BaseSubPanelComp {

    /// <summary>
    /// Holds default(T), which is null for reference types, until SetData is first called.
    /// </summary>
    protected T _data = default(T);

    public override void AddReference() {
        base.AddReference();
    }

    public override void AddEventListener() {
        base.AddEventListener();
    }

    public override void RemoveEventListener() {
        base.RemoveEventListener();
    }

    public override void Show() {
        base.Show();
    }

    public override void Hide() {
        base.Hide();
    }

    public virtual void SetData(T data) {
        _data = data;
        // _Bind runs after the data is stored, so overrides always see the new item.
        _Bind();
    }

    protected virtual void _Bind() {
       
    }
}
