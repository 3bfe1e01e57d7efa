using UnityEngine;

/// <summary>
/// Option menu shown for a chat or mail sender; a click on its "Mask" background closes it.
/// </summary>
public class UIChatRoleOptionsComponent : MonoBehaviour
{
    public void AddReference()
    {
        Transform mask = transform.Find("Mask");
        if (mask != null)
        {
            UIEventListener.Get(mask.gameObject).onClick = _MaskOnClick;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void _MaskOnClick(GameObject go)
    {
        Hide();
    }
}
