/*
 * Keeps attribute definitions from ViSealedDB<AttributeNameStruct> in a dictionary keyed by
 * AttributeType, and turns attribute types and raw integer values into display text. Instance()
 * creates the single object on first use. Init() must run before any lookup, because until then
 * the dictionary is empty and every lookup misses. The formatting methods look the type up with
 * TryGetByType. Percent attributes print as the value divided by 100 with a percent sign, types
 * from 100 upward print as the value divided by 100 through _AddZeroToFloat, and anything else
 * prints as a plain integer.
 */
using System.Collections.Generic;

/// <summary>
/// 属性管理类
/// </summary>
public class AttributeDicManager
{
    private static AttributeDicManager _instance;
    private Dictionary<int, AttributeNameStruct> _dic = new Dictionary<int, AttributeNameStruct>();
    /// <summary>
    /// The constructor is private and registers itself only when no instance exists yet, so
    /// Instance() is the way to get the object.
    /// </summary>
    private AttributeDicManager()
    {
        if (_instance != null)
            return;
        _instance = this;
    }

    public static AttributeDicManager Instance()
    {
        if (_instance == null)
            new AttributeDicManager();
        return _instance;
    }

    public void Init()
    {
        // Clearing first means a repeated Init rebuilds the map from the current table rows. When
        // two rows share an AttributeType, the later row overwrites the earlier one.
        _dic.Clear();
        for (int i = 0; i < ViSealedDB<AttributeNameStruct>.Datas.Count; i++)
        {
            int type = ViSealedDB<AttributeNameStruct>.Datas[i].AttributeType;
            _dic[type] = ViSealedDB<AttributeNameStruct>.Datas[i];
        }
    }

    /// <summary>
    /// 获取技能属性类型名称
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public string GetAttrName(int type)
    {
        AttributeNameStruct data = new AttributeNameStruct();
        if (TryGetByType(type, ref data))
        {
            return data.Name;
        }
        // Unknown types fall back to the GameUnitPropertyIndex enum name, and a number with no
        // matching enum member prints as the number itself.
        return ((GameUnitPropertyIndex)type).ToString();
    }
    /// <summary>
    /// 获取属性值字符串
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public string GetAttValue(int type, int value)
    {
        AttributeNameStruct data = new AttributeNameStruct();
        if (TryGetByType(type, ref data))
        {
            // Percent example: 1250 becomes "12.50", parsing drops the trailing zero, and the
            // result is "12.5%". A percent flag other than 1 falls through to the type-based rules
            // below.
            if (data.IsPercent.Value == 1)
            {
                return string.Format("{0}{1}", float.Parse((value / 100f).ToString("#0.00")).ToString(), "%");
            }
        }
        // Types of 100 and above are divided by 100 before formatting, so 150 is shown as "1.5".
        if (type >= 100)
        {
            return _AddZeroToFloat(value / 100f);
        }
        return string.Format("{0}", value);
    }
    /// <summary>
    /// 获取buff属性类型值
    /// </summary>
    /// <param name="type">技能类型</param>
    /// <param name="baseValue"></param>
    /// <param name="incValue"></param>
    /// <returns></returns>
    public string GetAttValue(int type, int baseValue, int incValue)
    {
        int value = 0;
        AttributeNameStruct data = new AttributeNameStruct();
        if (TryGetByType(type,ref data))
        {
            if (data.IsPercent.Value == 1)
            {
                // Same rules as the two-argument overload, applied to the sum baseValue +
                // incValue.
                value = (baseValue + incValue);
                return string.Format("{0}{1}", float.Parse((value / 100f).ToString("#0.00")).ToString(), "%");
            }
        }
        if (type >= 100)
        {
            value = (baseValue + incValue);
            return _AddZeroToFloat(value / 100f);
        }
        value = (baseValue + incValue);
        return string.Format("{0}", value);
        
    }
    /// <summary>
    /// 获取攻击属性
    /// </summary>
    /// <param name="buffEffect">伤害效果类型</param>
    /// <param name="damtype"></param>
    /// <param name="baseValue"></param>
    /// <param name="incValue"></param>
    /// <param name="advValue"></param>
    /// <returns></returns>
    public string GetBuffAttrValue(int buffEffect, int damtype, int baseValue, int incValue, int advValue)
    {
        // Damage, heal and shield effects add all three values. Effects 9 and 10 format base plus
        // increment as an attribute of type damtype. Any other effect prints base plus increment
        // and ignores advValue.
        switch (buffEffect)
        {
            case 1://伤害
            case 2://治疗
            case 3://护盾
                float value = baseValue + incValue + advValue;
                return string.Format("{0}",(int)value);
            case 9:
            case 10:
                return GetAttValue(damtype, baseValue, incValue);
            default:
                int value1 = baseValue + incValue;
                return string.Format("{0}", value1);
        }
    }
    /// <summary>
    /// 获取伤害值
    /// </summary>
    /// <param name="damageEffectType"></param>
    /// <param name="attrEffectType"></param>
    /// <param name="baseValue"></param>
    /// <param name="incValue"></param>
    /// <returns></returns>
    public int GetDamageAttrValue(int damageEffectType, int attrEffectType, int baseValue, int incValue)
    {
        switch (damageEffectType)
        {
            case 1://伤害
                return 0;
            case 3://护盾
                
                return 0;
            default:
                return 0;
        }
    }

    //不要用该方法
    private string _AddZeroToFloat(float value)
    {
        // Checks the tenths digit of the truncated value and makes sure a decimal is shown: 2.0
        // gives "2.0" and 1.5 gives "1.5". Values from 0.05 to under 0.1 have a zero tenths digit
        // but round to "0.1", so they skip the appended ".0".
        if (((int)(value * 10)) % 10 == 0)
        {
            if (value >= 0.05 && value < 0.1)
            {
                return string.Format("{0}", float.Parse(value.ToString("#0.0")).ToString()); 
            }
            return string.Format("{0}.0", string.Format("{0}", float.Parse(value.ToString("#0.0")).ToString()));
        }
        return string.Format("{0}", float.Parse(value.ToString("#0.0")).ToString());
    }

    /// <summary>
    /// On a hit, data is set to the stored entry and the method returns true. On a miss, data keeps
    /// whatever the caller passed in.
    /// </summary>
    public bool TryGetByType(int type, ref AttributeNameStruct data)
    {
        if (_dic.ContainsKey(type))
        {
            data = _dic[type];
            return true;
        }
        return false;
    }
}
