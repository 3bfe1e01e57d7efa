/*
 * Holds one static position for each HeroPosEnum slot and a flag marking it as set. SyncPosition
 * ignores indexes outside 0 to POS_MAX - 1.
 */
using UnityEngine;

/// <summary>
/// 出战侠客位置同步：记录阵型中每个位置的侠客当前所在位置
/// </summary>
public class HeroPositionSyncManager
{
    private static Vector3[] mPositions = new Vector3[(int)HeroPosEnum.POS_MAX];
    private static bool[] mValid = new bool[(int)HeroPosEnum.POS_MAX];

    public static void SyncPosition(HeroPosEnum _pos, Vector3 _position)
    {
        int _index = (int)_pos;
        if (_index < 0 || _index >= mPositions.Length)
        {
            return;
        }
        mPositions[_index] = _position;
        mValid[_index] = true;
    }
}
