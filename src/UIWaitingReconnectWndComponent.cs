/*
 * Panel that shows a single description label found at AnchorCenter/Label, and moves itself to z
 * -2000 when bound.
 */
using UnityEngine;

public class UIWaitingReconnectWndComponent : BaseWinPanel
{
    private UILabel Label;

    public void SetData(string desc)
    {
        // Label is null until AddReference runs, so SetData must come after binding.
        Label.text = desc;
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
        Label = transform.Find("AnchorCenter/Label").GetComponent<UILabel>();

        transform.localPosition = new Vector3(0, 0, -2000);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }
}
