/*
 * An HPData subtype that adds buff max and current values. Both start at 100, and this class has
 * no way to change them.
 */
using UnityEngine;

public class HPBuffData : HPData
{

    private int _buffMaxValue = 100;
    private int _buffCurrValue = 100;

    public HPBuffData()
    {

    }

    public int BuffMaxValue
    {
        get
        {
            return _buffMaxValue;
        }
    }

    public int BuffCurrValue
    {
        get
        {
            return _buffCurrValue;
        }
    }

}
