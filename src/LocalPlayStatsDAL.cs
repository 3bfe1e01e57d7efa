/*
 * A singleton that tracks the local player's level and the number of space entries since the last
 * Login call.
 */
using UnityEngine;

public class LocalPlayStatsDAL
{
    private uint _level = 0;
    private uint _loginCnt = 0;
    private static LocalPlayStatsDAL _Instance;

    public LocalPlayStatsDAL() { }
    public static LocalPlayStatsDAL Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new LocalPlayStatsDAL();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// Resets only the level and leaves the entry count unchanged.
    /// </summary>
    public void Clear()
    {
        _level = 0;
    }

    public void SetLevel(uint level)
    {
        if (_level > 0 && _level != level)
        {
            ulong localId = LocalPlayerControler.Instance.GetLocalServantID();
        }

        _level = level;
    }


    public void Login()
    {
        _loginCnt = 0;
    }

    /// <summary>
    /// Login resets the count to 0 and each EnterSpace adds one, so this stays true through the
    /// first space entry and turns false on the second.
    /// </summary>
    public bool IsFirstLogin()
    {
        return _loginCnt <= 1;
    }

    public void EnterSpace()
    {
        ++_loginCnt;
    }

}
