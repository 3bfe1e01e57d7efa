using UnityEngine;

/// <summary>
/// Panel of the draw-card store window. It shows the player's draw-card points on "PointLabel";
/// UpdateView reads them again (after a draw or coming back from a child window).
/// </summary>
public class UIDrawCardStoreWndComponent : BaseWinPanel
{
    private UILabel _pointLabel;

    public override void AddReference()
    {
        base.AddReference();
        Transform point = transform.Find("PointLabel");
        _pointLabel = point != null ? point.GetComponent<UILabel>() : null;
    }

    public override void Show()
    {
        base.Show();
        UpdateView();
    }

    public void UpdateView()
    {
        if (_pointLabel != null)
        {
            _pointLabel.text = Player.LocalPlayer.Property.LotteryScore.Value.ToString();
        }
    }

    public void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
    }
}
