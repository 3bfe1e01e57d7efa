using System.Collections.Generic;

/// <summary>
/// 出战宠物（随主角上阵、可复活的角色）列表
/// </summary>
public class BattlePetContainer
{
    private static BattlePetContainer _mInstance = null;
    public static BattlePetContainer Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new BattlePetContainer();
            }
            return _mInstance;
        }
    }

    private List<ulong> mPets = new List<ulong>();

    /// <summary>
    /// A revived entity is back in the battle list.
    /// </summary>
    public void Revive(ulong _entityID)
    {
        if (!mPets.Contains(_entityID))
        {
            mPets.Add(_entityID);
        }
    }

    /// <summary>
    /// Copies the battle list into _list; false when it is empty.
    /// </summary>
    public bool TryGetList(ref List<ulong> _list)
    {
        if (_list == null)
        {
            _list = new List<ulong>();
        }
        _list.Clear();
        _list.AddRange(mPets);
        return _list.Count > 0;
    }
}
