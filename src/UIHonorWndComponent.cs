using UnityEngine;

/// <summary>
/// Panel of the honor (rank title) window: the honor task panel ("AnchorCenter/TaskPanel") and
/// the star-up panel ("AnchorCenter/StarUpPanel"), one shown at a time as the window's
/// defaultShowState says. oldFightPower keeps the fight power from before a star-up, for the
/// power-up display.
/// </summary>
public class UIHonorWndComponent : BaseWinPanel
{
    public enum HONOR_SHOW_STATE
    {
        HONOR_TASK = 0,
        HONOR_STARUP,
    }

    public long oldFightPower = 0;

    private UIHonorTaskPanelComponent _taskPanel;
    private UIHonorStarUpPanelComponent _starUpPanel;

    public override void AddReference()
    {
        base.AddReference();
        _taskPanel = _FindPanel<UIHonorTaskPanelComponent>("AnchorCenter/TaskPanel");
        _starUpPanel = _FindPanel<UIHonorStarUpPanelComponent>("AnchorCenter/StarUpPanel");
    }

    public override void Show()
    {
        base.Show();
        initView();
    }

    public override void DeleteEventListener()
    {
        base.DeleteEventListener();
        if (_taskPanel != null)
        {
            _taskPanel.DeleteEventListener();
        }
    }

    public void initView()
    {
        bool showTask = AllWndInstance.Instance.UIHonorWndInstance.defaultShowState == HONOR_SHOW_STATE.HONOR_TASK;
        if (_taskPanel != null)
        {
            _taskPanel.SetShow(showTask);
        }
        if (_starUpPanel != null)
        {
            _starUpPanel.SetShow(!showTask);
        }
    }

    public void UpdateTaskPanelView()
    {
        if (_taskPanel != null && _taskPanel.gameObject.activeInHierarchy)
        {
            _taskPanel.UpdateView();
        }
    }

    public void _BackBtnOnClick(GameObject go)
    {
        _ClientClose();
        _GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
    }

    private T _FindPanel<T>(string path) where T : MonoBehaviour
    {
        Transform trans = transform.Find(path);
        return trans != null ? trans.GetComponent<T>() : null;
    }
}
