using UnityEngine;

/// <summary>
/// Pop-up for changing the player's name, shown over the account and player info panels; its
/// "CloseBtn" hides it again, its "OkBtn" sends the name of its "Input" as the role's new name.
/// </summary>
public class UIChangeNameComponent : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
        Transform close = transform.Find("CloseBtn");
        if (close != null)
        {
            UIEventListener.Get(close.gameObject).onClick = _CloseBtnOnClick;
        }
        Transform ok = transform.Find("OkBtn");
        if (ok != null)
        {
            UIEventListener.Get(ok.gameObject).onClick = _OkBtnOnClick;
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        Hide();
    }

    /// <summary>
    /// As the role-name window does, a blank name gets its notice and sends nothing; otherwise the
    /// rename goes to the server and the pop-up closes. The panels show the name when the role's
    /// name changes.
    /// </summary>
    private void _OkBtnOnClick(GameObject go)
    {
        UIInput input = transform.Find("Input").GetComponent<UIInput>();
        if (input.value.Trim() == string.Empty)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(339).Name);
            return;
        }
        CreateRoleProperty property = new CreateRoleProperty();
        property.RoleName = input.value;
        AccountCellInvoker.PlayerRequestRename(Account.Instance, property);
        Hide();
    }
}
