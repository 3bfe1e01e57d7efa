using UnityEngine;

/// <summary>
/// Item detail pop-up of the role board.
/// </summary>
public class UIRoleBoardItemDetailComponent : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
