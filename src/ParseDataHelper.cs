/*
 * Turns text read from configuration into CustomConfigDataEntry objects and provides helpers for
 * PlayMaker variables. ParseDataToEntry parses the string according to the requested type. It uses
 * TryParse for numbers and booleans, and the ParseStringTo helpers for comma-separated vectors and
 * colors, which scale their components. HashUserType maps an integer code to a UserParamTypes
 * value. The CopyFsmData overloads build a new array of PlayMaker variables from a source array,
 * and the ResetFsmValue overloads write such an array's values back into an FSM by index.
 */
using UnityEngine;
using System;
using HutongGames.PlayMaker;

//解析从XML中读取出来的数据
public class ParseDataHelper
{
    public ParseDataHelper()
    {
    }

    /// <summary>
    /// Returns null when the key or value is empty, when an int, float or bool value fails to
    /// parse, or when the type is UNKOWN_TYPE, which no case handles. A null key or value is not
    /// equal to string.Empty, so it passes the first check.
    /// </summary>
    public static CustomConfigDataEntry ParseDataToEntry(string keyName, CustomConfigDataEntry.UserParamTypes dataType, string valueString)
    {
        if (keyName == string.Empty || valueString == string.Empty)
        {
            return null;
        }
        CustomConfigDataEntry hResultEntry = null;

        switch (dataType)
        {
            case CustomConfigDataEntry.UserParamTypes.INT:
                {
                    int hResultValue = 0;
                    // A value such as "12.5" fails int parsing and makes the whole entry null
                    // rather than truncating it.
                    if (int.TryParse(valueString, out hResultValue))
                    {
                        HayDebug.Log("InitSkillDict() <" + keyName + "> <" + dataType.ToString() + "> <" + hResultValue.ToString() + "><时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
                        hResultEntry = new CustomConfigDataEntry(keyName, dataType, hResultValue);
                    }
                    else
                    {
                        return null;
                    }
                    break;
                }
            case CustomConfigDataEntry.UserParamTypes.FLOAT:
                {
                    float hResultValue = 0;
                    // float.TryParse reads the current culture's number format, so which decimal
                    // separator is accepted depends on the machine's settings.
                    if (float.TryParse(valueString, out hResultValue))
                    {
                        HayDebug.Log("InitSkillDict() <" + keyName + "> <" + dataType.ToString() + "> <" + hResultValue.ToString() + "><时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
                        hResultEntry = new CustomConfigDataEntry(keyName, dataType, hResultValue);
                    }
                    else
                    {
                        return null;
                    }
                    break;
                }
            case CustomConfigDataEntry.UserParamTypes.STRING:
                HayDebug.Log("InitSkillDict() <" + keyName + "> <" + dataType.ToString() + "> <" + valueString + "><时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
                hResultEntry = new CustomConfigDataEntry(keyName, dataType, valueString);
                break;
            case CustomConfigDataEntry.UserParamTypes.BOOLEAN:
                {
                    bool hResultValue = false;
                    // bool.TryParse accepts "True" or "false" in any letter case, but not "1" or
                    // "0".
                    if (bool.TryParse(valueString, out hResultValue))
                    {
                        HayDebug.Log("InitSkillDict() <" + keyName + "> <" + dataType.ToString() + "> <" + hResultValue.ToString() + "><时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
                        hResultEntry = new CustomConfigDataEntry(keyName, dataType, hResultValue);
                    }
                    else
                    {
                        return null;
                    }
                    break;
                }
            // The vector and color helpers never fail. Malformed text gives a zero vector or red
            // instead of null, so the entry is still created.
            case CustomConfigDataEntry.UserParamTypes.VECTOR2:
                hResultEntry = new CustomConfigDataEntry(keyName, dataType, ParseStringToVector2(valueString));
                break;
            case CustomConfigDataEntry.UserParamTypes.VECTOR3:
                hResultEntry = new CustomConfigDataEntry(keyName, dataType, ParseStringToVector3(valueString));
                break;
            case CustomConfigDataEntry.UserParamTypes.COLOR:
                hResultEntry = new CustomConfigDataEntry(keyName, dataType, ParseStringToColor(valueString));
                break;
        }
        return hResultEntry;
    }

    /// <summary>
    /// Splits on commas, needs at least two parts and ignores any beyond that, then divides each by
    /// 100: "150,-50" gives (1.5, -0.5). Too few parts or an unparsable part returns Vector2.zero.
    /// </summary>
    public static Vector2 ParseStringToVector2(string _vlaue)
    {
        string[] hVector3Datas = _vlaue.Split(new char[] { ',' });
        if (hVector3Datas.Length < 2)
        {
            return Vector2.zero;
        }
        float hx = 0;
        if (float.TryParse(hVector3Datas[0], out hx) == false)
        {
            return Vector2.zero;
        }
        float hy = 0;
        if (float.TryParse(hVector3Datas[1], out hy) == false)
        {
            return Vector2.zero;
        }

        return new Vector2(hx / 100, hy / 100);
    }

    /// <summary>
    /// Uses the same scheme with three parts: "100,250,0" gives (1, 2.5, 0), and anything malformed
    /// gives Vector3.zero.
    /// </summary>
    public static Vector3 ParseStringToVector3(string _vlaue)
    {
        string[] hVector3Datas = _vlaue.Split(new char[] { ',' });
        if (hVector3Datas.Length < 3)
        {
            return Vector3.zero;
        }
        float hx = 0;
        if (float.TryParse(hVector3Datas[0], out hx) == false)
        {
            return Vector3.zero;
        }
        float hy = 0;
        if (float.TryParse(hVector3Datas[1], out hy) == false)
        {
            return Vector3.zero;
        }
        float hz = 0;
        if (float.TryParse(hVector3Datas[2], out hz) == false)
        {
            return Vector3.zero;
        }

        return new Vector3(hx / 100, hy / 100, hz / 100);
    }

    /// <summary>
    /// Needs four parts in red, green, blue, alpha order and divides each by 255, so "0,255,0,255"
    /// gives (0, 1, 0, 1). Nothing clamps the result, so 510 becomes 2. Malformed text returns
    /// Color.red.
    /// </summary>
    public static Color ParseStringToColor(string _vlaue)
    {
        string[] hVector3Datas = _vlaue.Split(new char[] { ',' });
        if (hVector3Datas.Length < 4)
        {
            return Color.red;
        }
        float hr = 0;
        if (float.TryParse(hVector3Datas[0], out hr) == false)
        {
            return Color.red;
        }
        float hg = 0;
        if (float.TryParse(hVector3Datas[1], out hg) == false)
        {
            return Color.red;
        }
        float hb = 0;
        if (float.TryParse(hVector3Datas[2], out hb) == false)
        {
            return Color.red;
        }
        float ha = 0;
        if (float.TryParse(hVector3Datas[3], out ha) == false)
        {
            return Color.red;
        }

        return new Color(hr / 255, hg / 255, hb / 255, ha / 255);
    }

    /// <summary>
    /// The integer codes do not follow the enum values: 2 gives FLOAT although FLOAT is 1, 7 gives
    /// STRING, and 1 or any unlisted code gives UNKOWN_TYPE.
    /// </summary>
    public static CustomConfigDataEntry.UserParamTypes HashUserType(int valueType)
    {
        switch (valueType)
        {
            case 0:
                return CustomConfigDataEntry.UserParamTypes.INT;
            case 2:
                return CustomConfigDataEntry.UserParamTypes.FLOAT;
            case 7:
                return CustomConfigDataEntry.UserParamTypes.STRING;
            case 4:
                return CustomConfigDataEntry.UserParamTypes.VECTOR2;
            case 5:
                return CustomConfigDataEntry.UserParamTypes.VECTOR3;
            case 6:
                return CustomConfigDataEntry.UserParamTypes.COLOR;
            case 3:
                return CustomConfigDataEntry.UserParamTypes.BOOLEAN;
            
			default:
                return CustomConfigDataEntry.UserParamTypes.UNKOWN_TYPE;
        }
    }

    //专门用来拷贝FSM数据FsmBool
    #region CopyFsmData

    public static FsmBool[] CopyFsmData(FsmBool[] _source)
    {
        // The result has the same length as _source. Each slot holds a new FsmBool constructed
        // from the matching source variable, so the result does not share its array with _source.
        FsmBool[] hOutResult = new FsmBool[_source.Length];
        for (int i = 0; i < _source.Length; i++)
        {
            hOutResult[i] = new FsmBool(_source[i]);
        }
        return hOutResult;
    }

    public static FsmInt[] CopyFsmData(FsmInt[] _source)
    {
        FsmInt[] hOutResult = new FsmInt[_source.Length];
        for (int i = 0; i < _source.Length; i++)
        {
            hOutResult[i] = new FsmInt(_source[i]);
        }
        return hOutResult;
    }

    public static FsmFloat[] CopyFsmData(FsmFloat[] _source)
    {
        FsmFloat[] hOutResult = new FsmFloat[_source.Length];
        for (int i = 0; i < _source.Length; i++)
        {
            hOutResult[i] = new FsmFloat(_source[i]);
        }
        return hOutResult;
    }

    public static FsmColor[] CopyFsmData(FsmColor[] _source)
    {
        FsmColor[] hOutResult = new FsmColor[_source.Length];
        for (int i = 0; i < _source.Length; i++)
        {
            // Index order is kept, as in the other overloads, which ResetFsmValue relies on when
            // it writes back by position.
            hOutResult[i] = new FsmColor(_source[i]);
        }
        return hOutResult;
    }

    public static FsmVector2[] CopyFsmData(FsmVector2[] _source)
    {
        FsmVector2[] hOutResult = new FsmVector2[_source.Length];
        for (int i = 0; i < _source.Length; i++)
        {
            hOutResult[i] = new FsmVector2(_source[i]);
        }
        return hOutResult;
    }

    public static FsmVector3[] CopyFsmData(FsmVector3[] _source)
    {
        FsmVector3[] hOutResult = new FsmVector3[_source.Length];
        for (int i = 0; i < _source.Length; i++)
        {
            hOutResult[i] = new FsmVector3(_source[i]);
        }
        return hOutResult;
    }

    #endregion

    #region Fsm数据复原函数

    /// <summary>
    /// Writes _source[i].Value into the FSM's i-th bool variable. _source must therefore follow the
    /// order of BoolVariables and be no longer than it, which holds when it is a CopyFsmData copy
    /// of that same array.
    /// </summary>
    public static void ResetFsmValue(PlayMakerFSM _mFsm, FsmBool[] _source)
    {
        if (_source.Length == 0) return;
        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.BoolVariables[i].Value = _source[i].Value;
        }
    }

    /// <summary>
    /// Only Value is assigned, so the FSM keeps its own variable objects and any reference held to
    /// them sees the restored values.
    /// </summary>
    public static void ResetFsmValue(PlayMakerFSM _mFsm, FsmInt[] _source)
    {
        if (_source.Length == 0) return;
        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.IntVariables[i].Value = _source[i].Value;
        }
    }

    public static void ResetFsmValue(PlayMakerFSM _mFsm, FsmFloat[] _source)
    {
        if (_source.Length == 0) return;
        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.FloatVariables[i].Value = _source[i].Value;
        }
    }

    public static void ResetFsmValue(PlayMakerFSM _mFsm, FsmColor[] _source)
    {
        if (_source.Length == 0) return;
        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.ColorVariables[i].Value = _source[i].Value;
        }
    }

    public static void ResetFsmValue(PlayMakerFSM _mFsm, FsmVector2[] _source)
    {
        if (_source.Length == 0) return;
        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.Vector2Variables[i].Value = _source[i].Value;
        }
    }

    public static void ResetFsmValue(PlayMakerFSM _mFsm, FsmVector3[] _source)
    {
        if (_source.Length == 0) return;
        for (int i = 0; i < _source.Length; i++)
        {
            _mFsm.FsmVariables.Vector3Variables[i].Value = _source[i].Value;
        }
    }

    #endregion
}
