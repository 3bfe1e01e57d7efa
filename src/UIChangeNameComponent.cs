using UnityEngine;

/// <summary>
/// Pop-up for changing the player's name, shown over the account and player info panels; its
/// "CloseBtn" hides it again.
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
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void _CloseBtnOnClick(GameObject go)
    {
        Hide();
    }
}
