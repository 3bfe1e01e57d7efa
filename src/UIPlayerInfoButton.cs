using UnityEngine;

/// <summary>
/// Button of the player info panel: a click calls the callback the panel set.
/// </summary>
public class UIPlayerInfoButton : MonoBehaviour
{
    private System.Action _callback;

    public void SetCallback(System.Action callback)
    {
        _callback = callback;
        UIEventListener.Get(gameObject).onClick = _OnClick;
    }

    private void _OnClick(GameObject go)
    {
        if (_callback != null)
        {
            _callback();
        }
    }
}
