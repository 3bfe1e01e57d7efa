/*
 * Item-use window body: AddReference looks up the item slot, the submit button and the title
 * background by path under the bottom-right anchor, then initialises the slot. AddEventListener
 * wires the submit button and the background click. SetData keeps the received item and passes it
 * to the slot, so AddReference must run before SetData.
 */
using UnityEngine;

public class UIItemUseComponent : BaseWindow
{
    private PackageItem _item;
    private GameObject _closeBtn;
    
    private ReceiveDataItemProperty _data;
    private UISprite _BGSprite;

    public UIItemUseComponent() { }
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
        // These child paths must exist under the bottom-right anchor; Find returns null for a
        // missing path and the next call then throws.
        _item = _AnchorBottomRightObj.transform.Find("Root/Item").GetComponent<PackageItem>();
        _item.Init();
        _closeBtn = _AnchorBottomRightObj.transform.Find("Root/ButtonSubmit").gameObject;
        _BGSprite = _AnchorBottomRightObj.transform.Find("Root/WndTitle/Background").GetComponent<UISprite>();
    }
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_closeBtn).onClick = _UserBtnOnClick;
        UIEventListener.Get(_BGSprite.gameObject).onClick = _CloseBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(ReceiveDataItemProperty data)
    {
        _data = data;
        _item.SetData(data);
        // The item's TemplateID is cast to int to key the ItemStruct table.
        int a = (int)data.TemplateID.Value;
        string name = ViSealedDB<ItemStruct>.Data(a).Name;
    }
    private void _CloseWin()
    {
    }

    private void _UserBtnOnClick(GameObject go)
    {
    }
    private void _CloseBtnOnClick(GameObject go)
    {
        HayDebug.LogWarning("_CloseBtnOnClick:");
        _CloseWin();
    }
}
