/*
 * Window controller for the player settings prefab: AddReference finds the Anchors child, reuses
 * its PlayerSetCompont or adds one, and registers it as a sub panel.
 */
using System;

using UnityEngine;

public class PlayerSetWnd : ViewController
{
    #region 构造函数
    /*构造函数*/
    public PlayerSetWnd(WndModuleDefine.WNDMODULE model,
                        String wndName, String prefabName)
        : base(model, wndName, prefabName, -1) { }
    #endregion

    #region 组件

    /// <summary>
    /// Set in AddReference and null until then, so Comp returns null before the window's references
    /// are added.
    /// </summary>
    private PlayerSetCompont _comp = null;

    public PlayerSetCompont Comp { get { return _comp; } }
    
    #endregion


    #region   重写
    /// <summary>
    /// Open
    /// </summary>
    public override void Open()
    {
        base.Open();
    }

    /// <summary>
    /// 增加引用
    /// </summary>
    public override void AddReference()
    {
        //添加组件
        _comp = this.WndRootGameobject.transform.Find("Anchors").GetComponent<PlayerSetCompont>();
        if (null == _comp)
        {
            _comp = this.WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<PlayerSetCompont>();
        }
        // Registering the component as a sub panel is what connects it to this controller.
        AddSubPanel(_comp);
    }
    #endregion
}
