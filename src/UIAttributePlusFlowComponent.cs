/*
 * Spawns floating attribute rows that rise and are then destroyed. ShowValue clones the hidden
 * template row, binds one value and flows it by itself, destroying it when its own flow ends.
 * SetDataList clones one row per entry, stacks them 30 units apart, and moves them all up 100
 * units in a single eased list flow; when that flow ends, every list row is destroyed.
 * AddReference must run first to find the root and template.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Collections;

public class UIAttributePlusFlowComponent : UIAttributeTemplete<object> {
    private GameObject _itemRoot;

    private UIAttributeBase _templete;
    
    private UIFlowListBase2 _flowList;

    private List<GameObject> _objList = new List<GameObject>();

    public float LastFlowTime = 0.4f;

    private Stack<System.Object> _dataStack = new Stack<System.Object>();

    /// <summary>
    /// Returns the existing component on the object, or adds one if there is none.
    /// </summary>
    public static UIAttributePlusFlowComponent Get(GameObject go) {
        UIAttributePlusFlowComponent comp = go.transform.GetComponent<UIAttributePlusFlowComponent>();

        if (comp == null) {
            comp = go.AddComponent<UIAttributePlusFlowComponent>();
        }

        return comp;
    }

    public override void AddReference() {
        base.AddReference();

        _itemRoot = transform.Find("Panel/gc").gameObject;
        _templete = transform.Find("Template").GetComponent<UIAttributeBase>();
        _templete.AddReference();
        // The template stays hidden and serves only as the source for clones.
        _templete.Hide();

        if (_flowList != null) {
            _flowList.Stop();
        }

        // Clears any rows left over from an earlier list flow when references are set up again.
        _Destroy();
    }

    public void ShowValue(AttrbuiteData data) {

        // Rows shown one at a time are not added to _objList, so _Destroy never touches them.
        UIAttributeBase attr = NGUITools.AddChild(_itemRoot, _templete.gameObject).GetComponent<UIAttributeBase>();
        attr.Show();
        attr.SetData(data);

        _StartFlow(attr);
    }

    public override void SetData(object data) {
        base.SetData(data);
        ShowValue((AttrbuiteData)data);
    }

    public void SetDataList(List<System.Object> dataList) {
        List<Vector3> listStartPlace = new List<Vector3>();
        List<Vector3> listEndPlace = new List<Vector3>();

        for (int i = 0; i < dataList.Count; ++i) {
            UIAttributeBase attr = NGUITools.AddChild(_itemRoot, _templete.gameObject).GetComponent<UIAttributeBase>();
            attr.name = i.ToString();
            attr.Show();
            attr.SetData(dataList[i]);
            // Each row starts 30 units lower than the one before it and ends 100 units above its
            // start. With a template y of 0, row 2 moves from y -60 to y 40.
            Vector3 start = new Vector3(0, attr.transform.localPosition.y - 30 * i, 0);
            Vector3 end = new Vector3(0, 100, 0) + start;
            attr.transform.localPosition = start;
            _objList.Add(attr.gameObject);
            listStartPlace.Add(start);
            listEndPlace.Add(end);
        }

        UIFlowListBase2 flowList = UIFlowListBase2.Get(_itemRoot);
        // When the list flow finishes, _Destroy removes all rows in _objList at once.
        flowList.OnEnd = _Destroy;
        flowList.StartFlow(_objList, listStartPlace, listEndPlace, 0.5f, 0f, iTween.EaseType.easeInCirc);
    }

    private void _StartFlow(UIAttributeBase item) {
        UILocalFlowBase localFlow = UILocalFlowBase.Get(item.gameObject);
        localFlow.OnFlowObjectEnd = _EndFlow;
        localFlow.StartFlow(item.transform.localPosition, new Vector3(0, 100, 0), LastFlowTime);
    }

    private void _StartFlow() {
        // Takes the next queued row off the stack and flows it, or does nothing if the popped
        // entry is null.
        UIAttributeBase item = (UIAttributeBase)_dataStack.Pop();
        if (item != null) {
            _StartFlow(item);
        }
    }

    /// <summary>
    /// Destroys the singly shown item when its flow ends; singly shown items are not added to the
    /// list-spawned items.
    /// </summary>
    private void _EndFlow(GameObject go) {

        NGUITools.Destroy(go);
    }

    private void _Destroy() {
        // Destroys from the end of the list backward, then clears it so the next SetDataList
        // starts empty.
        for (int i = _objList.Count - 1; i >= 0; --i) {
            NGUITools.Destroy(_objList[i]);
        }
        _objList.Clear();
    }
}
