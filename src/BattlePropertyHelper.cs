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
    /// The current value of the attribute; 0 without properties.
    /// </summary>
    public static float GetValue(PropertyIndex _index, BattleProperty _property, BaseBattleProperty _baseProperty)
    {
        if (_property == null)
        {
            return 0f;
        }
        return _property.GetValue(_index);
    }

    /// <summary>
    /// Scale and rate attributes read as a percentage ("12.5%"), the others as a whole number.
    /// </summary>
    public static string GetValueFormatString(PropertyIndex _index, BattleProperty _property, BaseBattleProperty _baseProperty)
    {
        float _value = GetValue(_index, _property, _baseProperty);
        string _name = _index.ToString();
        if (_name.EndsWith("Scale") || _name.EndsWith("Rate"))
        {
            return (_value * ScaleUnit * 100f).ToString("0.##") + "%";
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
