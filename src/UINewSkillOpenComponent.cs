/*
 * Skill panel for a newly opened skill. It adds a description caption to the UISkillBase layout.
 * During _Bind the base binding runs first, then the caption is filled from _data.
 */
using UnityEngine;
public class UINewSkillOpenComponent:UISkillBase
{
    private UILabel _descriotionCaption;

    public UINewSkillOpenComponent():base()
    {
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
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
        // The caption lives at Text/DescriotionCaption under this panel.
        _descriotionCaption = transform.Find("Text/DescriotionCaption").GetComponent<UILabel>();
    }
    protected override void _Bind()
    {
        base._Bind();
        _SetCaption();
    }
    #region 显示

    protected override void _SetNameLabel()
    {
        // string.Format is called with no arguments, so the name is passed through as its own
        // format string.
        string tempText = string.Format(_data.Name);
        _NameLabel.text = tempText;
    }
    void _SetCaption()
    {
        // The caption shows the skill data's LocalID field as text.
        _descriotionCaption.text = _data.LocalID;
    }
    #endregion

}
