/*
 * Records one registered window type and whether that window is open; Init sets the type, and Show
 * and Hide flip the flag. Equals and == both compare only the window type, so a fresh instance
 * built with Init can serve as a lookup key for a stored one, whatever its open state.
 */
using UnityEngine;  

public class BGData
{
    private int _winType;
    private bool _isOpened = false;

    public BGData()
    {

    }

    public int WinType
    {
        get
        {
            return _winType;
        }
    }

    public bool IsOpened
    {
        get
        {
            return _isOpened;
        }
    }

    public void Init(int winType)
    {
        _winType = winType;
    }

    public void Show()
    {
        _isOpened = true;
    }

    public void Hide()
    {
        _isOpened = false;
    }

    
    public override bool Equals(object other)
    {
        if (!(other is BGData))
        {
            return false;
        }
        BGData l = (BGData)other;
        return (_winType == l.WinType);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public static bool operator ==(BGData lhs, BGData rhs)
    {
        return (lhs.WinType == rhs.WinType);
    }

    public static bool operator !=(BGData lhs, BGData rhs)
    {
        return !(lhs.WinType == rhs.WinType);
    }
}
