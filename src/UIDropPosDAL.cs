using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Last world position of each enemy that left the battle, keyed by its id, so that its loot can
/// be dropped where it fell. Cleared when a new space starts.
/// </summary>
public class UIDropPosDAL
{
    public UIDropPosDAL() { }

    #region 单体实例
    static UIDropPosDAL _mInstance = null;
    public static UIDropPosDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIDropPosDAL();
            }
            return _mInstance;
        }
    }
    #endregion

    private Dictionary<ulong, Vector3> _posDict = new Dictionary<ulong, Vector3>();

    public void Init()
    {
        _posDict.Clear();
    }

    /// <summary>
    /// A later position for the same id replaces the earlier one.
    /// </summary>
    public void Add(ulong id, Vector3 pos)
    {
        _posDict[id] = pos;
    }

    /// <summary>
    /// Leaves pos unchanged and returns false when no position is kept for the id.
    /// </summary>
    public bool TryGetPos(ulong id, ref Vector3 pos)
    {
        Vector3 found;
        if (_posDict.TryGetValue(id, out found))
        {
            pos = found;
            return true;
        }
        return false;
    }
}
