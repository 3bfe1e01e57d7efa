/*
 * Controls the player detail window. AddReference creates the UIFriendDetailComponent; GetData
 * asks the server for a player's simple data, and SetData passes such data to the component.
 * Opening and closing both reset the stronghold window's fighting type and stronghold property.
 * SetData and GetData do nothing until AddReference has created the component.
 */
using UnityEngine;

public class UIFriendDetailWnd : ViewController
{
    private UIFriendDetailComponent _comp;
    public UIFriendDetailWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public UIFriendDetailComponent Comp
    {
        get
        {
            return _comp;
        }
    }

    public UIJudianMainWnd judianMainWnd
    {
        get
        {
            return AllWndInstance.Instance.JudianMainWnd;
        }
    }
    public override void Open()
    {
        base.Open();

        judianMainWnd.FighingFormationType = FormationType.FORMATION_NONE;
        judianMainWnd.FightingJudian = new StrongholdProperty();


    }
    public override void Close()
    {
        base.Close();

        judianMainWnd.FighingFormationType = FormationType.FORMATION_NONE;
        judianMainWnd.FightingJudian = new StrongholdProperty();
    
    }
    public override void SwitchToChild(WndModuleDefine.WNDMODULE type)
    {
        base.SwitchToChild(type);
        // Switching to any child except chat hides the chat HUD.
        if (type!=WndModuleDefine.WNDMODULE.WND_CHAT)
        {
            AllWndInstance.Instance.ChatWndInstance.HudComp.gameObject.SetActive(false);
        }        


    }

    public override void CloseChild()
    {
        base.CloseChild();
        // After a child closes, the parent window's "Anchors" root is made active again.
        GetParent().WndRootGameobject.transform.Find("Anchors").gameObject.SetActive(true);
    }
    public override void Back()
    {
        base.Back();

    }
    public override void AddReference()
    {
        base.AddReference();
        _comp = AddComp<UIFriendDetailComponent>();
        AddSubPanel(_comp);
    }
    #region Private
    public void SetData(SimplePlayerProperty kSimplePlayerProperty)
    {
        if (_comp != null) _comp.SetData(kSimplePlayerProperty);
    }
    /// <summary>
    /// Only sends the request; the data reaches the panel when SetData is called with the reply.
    /// </summary>
    public void GetData(ulong playerID)
    {
        if (_comp != null) PlayerCellInvoker.PlayerRequestTargetPlayerSimpleData(Player.LocalPlayer, playerID);
    }
    #endregion
}
