/*
 * Sub-panel that finds the Caption label in AddReference and sets its text from a text ID resolved
 * by _GetTextName.
 */
using UnityEngine;

public class UITitleComponent : BaseSubPanelComp
{
    private UILabel _titleCaption;     // 标题文字

	public override void AddReference()
	{
        base.AddReference();

        _titleCaption = transform.Find("Caption").GetComponent<UILabel>();
	}

    /// <summary>
    /// 设置显示的标题文字
    /// </summary>
    /// <param name="titleTextID"></param>
    public void SetTitle(int titleTextID)
    {
        // AddReference must have run first, or _titleCaption is still null here.
        _titleCaption.text = _GetTextName(titleTextID);
    }
   
}
