/*
 * A health bar record for one ID, holding its style, max and current values, name and title. Init
 * sets the ID. SetValue stores the current value and then raises OnValueChanged with the ID and
 * the new value; the other setters raise nothing. Equality compares IDs only, which lets HPManager
 * find a stored record with a key built from an ID alone.
 */
using UnityEngine;

public class HPData
{
    /// <summary>
    /// Raised only by SetValue. HPManager.Add points it at the manager's relay.
    /// </summary>
    public UIDelegate.Dele<ulong, int> OnValueChanged;


    private ulong _id;
    private HPStyleEnum _hpStyle;
    private int _maxValue = 100;
    private int _currValue = 100;
    private string _name = string.Empty;
    private string _title = string.Empty;
    private Vector3 _pos = Vector3.zero;

    public HPData()
    {

    }

    public ulong ID
    {
        get
        {
            return _id;
        }
    }

    public int MaxValue
    {
        get
        {
            return _maxValue;
        }
    }

    public int CurrValue
    {
        get
        {
            return _currValue;
        }
    }

    public HPStyleEnum HPStyle
    {
        get
        {
            return _hpStyle;
        }
    }

    public string Name
    {
        get
        {
            return _name;
        }
    }

    public string Title
    {
        get
        {
            return _title;
        }
    }

    public void SetName(string name)
    {
        _name = name;
    }

    public void SetTitle(string title)
    {
        _title = title;
    }

    public void SetMaxValue(int maxValue)
    {
        _maxValue = maxValue;

    }

    /// <summary>
    /// Raises the event even when the value is unchanged. The value is not clamped to MaxValue.
    /// </summary>
    public void SetValue(int value)
    {
        _currValue = value;

        if (this.OnValueChanged != null)
        {
            this.OnValueChanged(_id, value);
        }
    }

    
    public void Init(ulong id)
    {
        _id = id;
    }

    public void SetHPStyle(HPStyleEnum hpStyle)
    {
        _hpStyle = hpStyle;
    }


    /// <summary>
    /// Compares IDs only, so style, values and names play no part. The == and != operators do the
    /// same.
    /// </summary>
    public override bool Equals(object other)
    {
        if (!(other is HPData))
        {
            return false;
        }
        HPData l = (HPData)other;
        return (_id == l.ID);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public static bool operator ==(HPData lhs, HPData rhs)
    {
        return (lhs.ID == rhs.ID);
    }

    public static bool operator !=(HPData lhs, HPData rhs)
    {
        return !(lhs.ID == rhs.ID);
    }
}
