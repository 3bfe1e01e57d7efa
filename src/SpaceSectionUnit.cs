using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色周围的站位分配：其他角色要走到这个角色身边时，按方向分到环绕它的不同位置，避免挤在一点
/// </summary>
public class SpaceSectionUnit
{
    /// <summary>
    /// 环绕一圈的站位数
    /// </summary>
    public static readonly int SlotCount = 12;

    /// <summary>
    /// 是否计算站位（为 false 时直接朝向请求者取点）
    /// </summary>
    public bool ExecCalc = true;

    private iCharacterControllerBaseInterface mHost;
    private Dictionary<ulong, int> mClientSlots = new Dictionary<ulong, int>();

    public void Bind(iCharacterControllerBaseInterface _host)
    {
        mHost = _host;
        mClientSlots.Clear();
        ExecCalc = true;
    }

    public void Unbind()
    {
        mHost = null;
        mClientSlots.Clear();
    }

    private int SlotOf(iCharacterControllerBaseInterface _client)
    {
        Vector3 _dir = _client.RootPosition - mHost.RootPosition;
        _dir.y = 0f;
        float _angle = _dir.sqrMagnitude > 0.0001f ? Mathf.Atan2(_dir.x, _dir.z) * Mathf.Rad2Deg : 0f;
        if (_angle < 0f)
        {
            _angle += 360f;
        }
        return Mathf.RoundToInt(_angle / (360f / SlotCount)) % SlotCount;
    }

    private bool SlotTaken(int _slot, ulong _clientID)
    {
        foreach (KeyValuePair<ulong, int> _pair in mClientSlots)
        {
            if (_pair.Key != _clientID && _pair.Value == _slot)
            {
                return true;
            }
        }
        return false;
    }

    private Vector3 SlotPosition(int _slot, float _distance)
    {
        float _rad = _slot * (360f / SlotCount) * Mathf.Deg2Rad;
        return mHost.RootPosition + new Vector3(Mathf.Sin(_rad), 0f, Mathf.Cos(_rad)) * _distance;
    }

    /// <summary>
    /// True when the slot on the client's side of the host is held by another character.
    /// </summary>
    public bool IsOccupied(float _distance, iCharacterControllerBaseInterface _client)
    {
        if (mHost == null || _client == null)
        {
            return false;
        }
        return SlotTaken(SlotOf(_client), _client.ID);
    }

    /// <summary>
    /// The point _distance from the host on the client's side; with ExecCalc the client keeps a
    /// slot of its own.
    /// </summary>
    public Vector3 GetValidPosition(float _distance, iCharacterControllerBaseInterface _client)
    {
        return GetVacantValidPosition(_distance, _client, true);
    }

    /// <summary>
    /// Like GetValidPosition, but a slot held by another character is skipped for the nearest
    /// free one; _includeFirstCell lets the client keep its own side even when it is taken.
    /// </summary>
    public Vector3 GetVacantValidPosition(float _distance, iCharacterControllerBaseInterface _client, bool _includeFirstCell)
    {
        if (mHost == null || _client == null)
        {
            return SectionCell.ERRORPOSITIONVEC3;
        }
        int _slot = SlotOf(_client);
        if (ExecCalc && !_includeFirstCell)
        {
            for (int i = 0; i < SlotCount; ++i)
            {
                int _step = (i + 1) / 2 * (i % 2 == 0 ? 1 : -1);
                int _candidate = ((_slot + _step) % SlotCount + SlotCount) % SlotCount;
                if (!SlotTaken(_candidate, _client.ID))
                {
                    _slot = _candidate;
                    break;
                }
            }
        }
        if (ExecCalc)
        {
            mClientSlots[_client.ID] = _slot;
        }
        return SlotPosition(_slot, _distance);
    }
}
