using System;
using System.Reflection;

/// <summary>
/// 战斗属性读取：按属性索引取属性值，并按属性类型格式化显示（比例类属性显示为百分比）
/// </summary>
public class BattlePropertyHelper
{
    /// <summary>
    /// 比例类属性以万分比保存
    /// </summary>
    public static readonly float ScaleUnit = 0.0001f;

    /// <summary>
    /// The current value of the attribute; 0 without properties. A scale or rate reads as a
    /// fraction (5000 gives 0.5); another attribute adds the base value of the same name.
    /// </summary>
    public static float GetValue(PropertyIndex _index, BattleProperty _property, BaseBattleProperty _baseProperty)
    {
        if (_property == null)
        {
            return 0f;
        }
        return _ToValue(_index, _property.GetValue(_index), _baseProperty);
    }

    /// <summary>
    /// The same for a unit's battle property record, whose fields carry the attribute names.
    /// </summary>
    public static float GetValue(PropertyIndex _index, GameUnitBattleProperty _property, BaseBattleProperty _baseProperty)
    {
        if (_property == null)
        {
            return 0f;
        }
        return _ToValue(_index, _ReadField(_property, _index.ToString()), _baseProperty);
    }

    private static bool _IsScale(string _name)
    {
        return _name.EndsWith("Scale") || _name.EndsWith("Rate");
    }

    private static float _ToValue(PropertyIndex _index, int _raw, BaseBattleProperty _baseProperty)
    {
        string _name = _index.ToString();
        if (_IsScale(_name))
        {
            return _raw * ScaleUnit;
        }
        return _raw + _ReadField(_baseProperty, _name);
    }

    private static int _ReadField(object _record, string _name)
    {
        if (_record == null)
        {
            return 0;
        }
        FieldInfo _field = _record.GetType().GetField(_name);
        return _field == null ? 0 : Convert.ToInt32(_field.GetValue(_record));
    }

    /// <summary>
    /// Scale and rate attributes read as a percentage ("12.5%"), the others as a whole number.
    /// </summary>
    public static string GetValueFormatString(PropertyIndex _index, BattleProperty _property, BaseBattleProperty _baseProperty)
    {
        return _Format(_index, GetValue(_index, _property, _baseProperty));
    }

    public static string GetValueFormatString(PropertyIndex _index, GameUnitBattleProperty _property, BaseBattleProperty _baseProperty)
    {
        return _Format(_index, GetValue(_index, _property, _baseProperty));
    }

    private static string _Format(PropertyIndex _index, float _value)
    {
        if (_IsScale(_index.ToString()))
        {
            return (_value * 100f).ToString("0.##") + "%";
        }
        return ((int)_value).ToString();
    }

    /// <summary>
    /// The bonus a hero's star level adds to a base attribute: the hero's base value once per
    /// star.
    /// </summary>
    public static float GetBaseAddValue(PropertyAddIndex _index, HeroStruct _hero, int _star)
    {
        if (_hero == null || _star <= 0)
        {
            return 0f;
        }
        int _base = 0;
        switch (_index)
        {
            case PropertyAddIndex.HPMax_ADD: _base = _hero.Battle.HPMax; break;
            case PropertyAddIndex.PhyAttack_ADD: _base = _hero.Battle.PhyAttack; break;
            case PropertyAddIndex.MagicAttack_ADD: _base = _hero.Battle.MagicAttcak; break;
            case PropertyAddIndex.PhyDefence_ADD: _base = _hero.Battle.PhyDefense; break;
            case PropertyAddIndex.MagicDefence_ADD: _base = _hero.Battle.MagicDefense; break;
        }
        return (float)_base * _star;
    }
}
