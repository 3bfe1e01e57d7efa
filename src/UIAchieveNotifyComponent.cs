/*
 * Achievement notice panel. AddReference finds the description label, icon sprite and background
 * button by path. Each Show then fills the label and icon from the task table row for taskid, so
 * setTaskId has to be called before Show.
 */
using UnityEngine;

public class UIAchieveNotifyComponent : BaseWindow
{
    private UILabel _achieveDesc;
    private UISprite _achieveIcon;
    private UIButton _bgBtn;
    private uint taskid;

    /// <summary>
    /// 构造方法
    /// </summary>
    public UIAchieveNotifyComponent()
    {
      
    }

    public override void Show()
    {
        base.Show();
        initView();

    }

    public void setTaskId(uint inid)
    {
        taskid = inid;
    }

    public override void AddReference()
    {
        base.AddReference();

        _achieveDesc = transform.Find("AnchorCenter/Board/AchieveDesc").gameObject
            .GetComponent<UILabel>();
        _achieveIcon = transform.Find("AnchorCenter/Board/AchieveIcon").gameObject
            .GetComponent<UISprite>();
        _bgBtn = transform.Find("AnchorCenter/Board/BG").gameObject
            .GetComponent<UIButton>();
    }

    /// <summary>
    /// 事件
    /// </summary>
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_bgBtn.gameObject).onClick = _bgBtnOnClick;
    }

    /// <summary>
    /// 移除事件
    /// </summary>
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// initview
    /// </summary>
    private void initView()
    {

        // Looks up the task row by the stored taskid; its Name and TaskIcon fill the label and
        // sprite.
        TaskStruct ts = ViSealedDB<TaskStruct>.Data(taskid);
        _achieveDesc.text = ts.Name;
        _achieveIcon.spriteName = ts.TaskIcon;
    }

    private void _bgBtnOnClick(GameObject go)
    {
      
    }
}
