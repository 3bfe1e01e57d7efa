/*
 * Pools SpaceSectionUnit objects behind a lazily created singleton. Binding takes a free unit from
 * the stack, or makes one, and binds it to a character; unbinding unbinds it and pushes it back
 * for reuse. Init empties the pool, so units freed earlier are no longer handed out.
 */
using System.Collections.Generic;

/// <summary>
/// 站位单元管理：给角色绑定、回收站位单元
/// </summary>
public class SpaceSectionUnitManager
{
    private static SpaceSectionUnitManager _mInstance = null;
    public static SpaceSectionUnitManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new SpaceSectionUnitManager();
            }
            return _mInstance;
        }
    }

    private Stack<SpaceSectionUnit> mFreeUnits = new Stack<SpaceSectionUnit>();

    public void Init()
    {
        mFreeUnits.Clear();
    }

    public SpaceSectionUnit BindSpaceSectionUnit(iCharacterControllerBaseInterface _host)
    {
        // The last unit returned is handed out first; an empty pool allocates a new unit.
        SpaceSectionUnit _unit = mFreeUnits.Count > 0 ? mFreeUnits.Pop() : new SpaceSectionUnit();
        _unit.Bind(_host);
        return _unit;
    }

    public void UnbindSpaceSectionUnit(SpaceSectionUnit _unit)
    {
        if (_unit == null)
        {
            return;
        }
        _unit.Unbind();
        mFreeUnits.Push(_unit);
    }
}
