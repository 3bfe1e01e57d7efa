/*
 * Window controller that finds the RoleHeadComp on its root and forwards both CreateHead overloads
 * to it. Because Close clears comp, CreateHead works only between AddReference and Close.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleHeadWnd : ViewController
{
    public RoleHeadComp comp;

    public RoleHeadWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
    {

    }

    public override void AddReference()
    {
        base.AddReference();
        comp = WndRootGameobject.GetComponent<RoleHeadComp>();
        AddSubPanel(comp);

        
    }

    /// <summary>
    /// vipLevel defaults to 0, which builds plain name labels without the VIP block.
    /// </summary>
    public GameObject CreateHead(ulong uuid, string roleName, Color color, int fontSize, int titleId, int vipLevel = 0)
    {
        return comp.CreateHead(uuid, roleName, color, fontSize, titleId,vipLevel);
    }

    public GameObject CreateHead(string title, List<RoleHeadBaseData> list)
    {
        return comp.CreateHead(title, list);
    }
    public override void Close()
    {
        base.Close();
        comp = null;
    }

}
