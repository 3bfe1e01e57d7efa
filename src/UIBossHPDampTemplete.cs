/*
 * Splits a boss HP bar into stacked layers. The HP fraction picks a layer, which becomes the bar's
 * colour index, and the fill shows the fraction left within that layer. SetHPLayerCount stores the
 * layer count used for these steps. ONHPColorChanged is raised every time the style is set, which
 * _BindData does on each bind.
 */
using UnityEngine;


public class UIBossHPDampTemplete : UIDampTemplate
{
    public UIDelegate.Dele<int> ONHPColorChanged;
    /// <summary>
    /// _GetLayCount treats any count at or below 1 as a single layer.
    /// </summary>
    protected int _layCount = 1;

    protected override void _BindData()
    {

        float t_hp = _getDisplayHP();
        int t_color = _GetHPColor(t_hp);
        if (_slider != null)
        {

            SetHPStyle(t_color);
            // Example with 3 layers and HP 0.5: the HP is in layer 1, so the slider gets 3*0.5-1 =
            // 0.5.
            float displayHP= _getDisplayHP(t_hp);
            _slider.SetValue(displayHP);


        }
    }

    public override void SetHPStyle(int color)
    {
        base.SetHPStyle(color);
        if (ONHPColorChanged != null)
        {
            ONHPColorChanged(color);
        }
    }

    public override void SetHPLayerCount(int layCount)
    {
        _layCount = layCount;
        base.SetHPLayerCount(layCount);
    }

    /// <summary>
    /// Returns current over max in the range 0 to 1; it returns 1 when current exceeds max and 0
    /// when max is not positive.
    /// </summary>
    protected override float _getDisplayHP()
    {
        if (_maxValue <= 0)
        {
            return 0f;
        }


        if (_currentValue > _maxValue)
        {
            return 1f;
        }


        return (float)_currentValue / _maxValue;
    }

    protected virtual float _getDisplayHP(float hp)
    {

        int layer = _GetHPLayer(hp);
        return _GetLayCount() * hp - layer;
    }

    private float _GetHPLayerDiv()
    {
        float div = 1f / _GetLayCount();
        return div;
    }

    /// <summary>
    /// Layer k covers (k/n, (k+1)/n]. HP at or below 1/n, including 0, is layer 0, and values above
    /// 1 fall through to the last layer. E.g. n=4 and hp=0.6 lie in (0.5,0.75], giving layer 2 and
    /// a fill of 2.4-2 = 0.4.
    /// </summary>
    private int _GetHPLayer(float hp)
    {
        float div = _GetHPLayerDiv();
        if (hp <= div)
        {
            return 0;
        }



        for (int i = 1; i <= _GetLayCount(); i++)
        {
            float min = (i - 1) * div;
            float max = i * div;
            if (min < hp && hp <= max)
            {
                return i - 1;
            }
        }
        return _GetLayCount() - 1;
    }

    /// <summary>
    /// The colour index is simply the layer index.
    /// </summary>
    private int _GetHPColor(float hp)
    {
        int colorIdx = _GetHPLayer(hp);

        return colorIdx;
    }

    private int _GetLayCount()
    {
        if (_layCount <= 1)
        {
            return 1;
        }
        else
        {
            return _layCount;
        }
    }
}
