/*
 * Holds a servant id and an exp value set by SetData and wires the ButtonUse child in
 * AddReference; a click reads the template ID of the servant with the stored id.
 */
using UnityEngine;
public class UseLiquidItem : BaseSubPanelComp
{
    private ulong _id;
    private int _exp;

    private GameObject _btn;

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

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
        _btn = transform.Find("Buttons/ButtonUse").gameObject;
        UIEventListener.Get(_btn).onClick = _BtnOnClick;
    }

    public void SetData(ulong id,int exp)
    {
        _id = id;
        _exp = exp;
    }

    private void _BtnOnClick(GameObject go)
    {
        // Relies on SetData having stored the id; before that _id is 0.
        uint templateID = LocalPlayerControler.Instance.GetServantProperty(_id).TemplateID;
        
    }

    private void _ShowDisableMsg()
    {
        // The resident notice window is activated before the message from _GetTextName(100) is
        // shown in it.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(100));
        
    }
}
