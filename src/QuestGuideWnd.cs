/*
 * Window controller for the quest guide prefab: AddReference takes the QuestGuideComponent on the
 * MainPanel child, adds one when it is absent, and registers it as a sub panel, so a prefab
 * without the component still gets one.
 */
using System;

using UnityEngine;

public class QuestGuideWnd : ViewController
{
    #region 构造
    //构造函数
    public QuestGuideWnd(WndModuleDefine.WNDMODULE model,
                    String wndName, String prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    #endregion

    #region 组件

    private QuestGuideComponent _questGuideComponent;
    /// <summary>
    /// Null until AddReference has run.
    /// </summary>
    public QuestGuideComponent questGuideComponent { get { return _questGuideComponent; } }
    #endregion

    #region   重写
    /// <summary>
    /// Open
    /// </summary>
    public override void Open()
    {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }


    /// <summary>
    /// 增加引用
    /// </summary>
    public override void AddReference()
    {
        _questGuideComponent = this.WndRootGameobject.transform.Find("MainPanel").GetComponent<QuestGuideComponent>();
        if (null == _questGuideComponent)
        {
            _questGuideComponent = this.WndRootGameobject.transform.Find("MainPanel").gameObject.AddComponent<QuestGuideComponent>();
        }
        AddSubPanel(_questGuideComponent);
    }
    #endregion
}
