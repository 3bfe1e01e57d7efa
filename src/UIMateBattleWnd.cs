/*
 * Window controller for the companion battle setup. AddReference finds a UIMateBattleComponent
 * under the Anchors child, or adds one there, and registers it as a sub-panel. The ShowCopy
 * overloads forward to the component's ShowCopyBoard and do nothing until AddReference has run.
 */
using System.Collections.Generic;

public class UIMateBattleWnd : ViewController
{
    private UIMateBattleComponent _battleComp;
    private List<ServantID> _battleList = new List<ServantID>();
    
    public UIMateBattleWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName, -1)
    {
    }

    public UIMateBattleComponent BattleComp
    {
        get { return _battleComp; }
    }
    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _battleComp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIMateBattleComponent>();
        if (_battleComp == null)
        {
            _battleComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIMateBattleComponent>();
        }
        // Battle lists chosen in the component are reported back through OnBattleSet into
        // _SetBattleList.
        _battleComp.OnBattleSet = _SetBattleList;
        AddSubPanel(_battleComp);
    }

    public void ShowCopy(int id, uint caveEnemyId)
    {
        if (_battleComp != null)
        {
            // The stage overload reads the queue type from the SpaceStruct table entry for id, so
            // id must exist in that table.
            _battleComp.ShowCopyBoard(id, caveEnemyId, ViSealedDB<SpaceStruct>.Data(id).ServantQueueType.Value);
        }
    }

    public void ShowCopy(int arenaType)
    {
        if (_battleComp != null)
        {
            _battleComp.ShowCopyBoard(arenaType);
        }
    }

    public void ShowCopy(int arenaType, ulong arenaPlayId, int arenaRank)
    {
        if (_battleComp != null)
        {
            _battleComp.ShowCopyBoard(arenaType, arenaPlayId, arenaRank);
        }
    }

    public List<ServantID> BattleMateList()
    {
        // Returns the list field itself rather than a copy.
        return _battleList;
    }

    private void _SetBattleList(List<ServantID> battleList)
    {
    }
}
