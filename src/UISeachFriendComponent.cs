/*
 * Search box for finding a player by text. Show activates the box, sets the description text,
 * wires the confirm and close buttons and clears the input, while Update copies the input value
 * each frame into m_inputLabel for confirm to read. A non-empty entry hides the box, sends a
 * find-friend request with that text and opens the linked result panel. An empty entry instead
 * opens the touch notice window with a message, and the popup's close delegate deactivates it
 * again.
 */
using UnityEngine;

public class UISeachFriendComponent : MonoBehaviour
{
    [SerializeField]
    private GameObject m_confirmButton;
    [SerializeField]
    private GameObject m_closeButton;
    [SerializeField]
    private UILabel m_descriptionLabel;
    [SerializeField]
    private UIInput m_input;
    [SerializeField]
    public UISeachResultComponent SeachResultComp;

    private string m_inputLabel;

    public void Show()
    {
        gameObject.SetActive(true);
        m_descriptionLabel.text = _GetTextName(102670);
        UIEventListener.Get(m_confirmButton).onClick = OnClickConfirm;
        UIEventListener.Get(m_closeButton).onClick = OnClickClose;
        m_input.value = string.Empty;
    }

    /// <summary>
    /// Virtual so subclasses can change the lookup; by default it returns the Name of the
    /// UITextStruct row with this ID.
    /// </summary>
    protected virtual string _GetTextName(int id)
    {
        return ViSealedDB<UITextStruct>.Data(id).Name;
    }


    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void OnClickConfirm(GameObject go)
    {
        // Checks the text cached by Update rather than the input itself; an empty input has length
        // 0 and takes the notice branch.
        if (m_inputLabel.Length > 0)
        {
            Hide();
            PlayerCellInvoker.PlayerRequestFindFriend(Player.LocalPlayer, 0, m_inputLabel);
            SeachResultComp.Show();
        }
        else
        {
            string title_str = _GetTextName(102690);
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(title_str, title_str, _ClosePopDele);
        }
    }

    private void _ClosePopDele()
    {
        cWndManager.Instance.OutCallDeactiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
    }

    public void OnClickClose(GameObject go)
    {
        Hide();
    }

    private void Update()
    {
       if (m_input == null)
       {
           return;
       }

       m_inputLabel = m_input.value;
    }
}
