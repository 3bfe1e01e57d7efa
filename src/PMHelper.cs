/*
 * Writes values into PlayMaker FSM variables by name, either on one PlayMakerFSM component through
 * the SetFsmParamter overloads or in the shared global variable set through the SetGlobalParamter
 * overloads, and also forwards events to a component and audits its variables. Each setter runs a
 * short chain of early returns and then looks the variable up with the Find method that matches
 * the value's type, assigning only when a variable comes back. A missing variable or a rejected
 * argument therefore leaves everything unchanged, with no error and no log. None of the methods
 * keep state between calls.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using System;
using Object = UnityEngine.Object;
public class PMHelper
{
    /// <summary>
    /// Sets the int variable named _FsmParaName on this one component's FSM; the global set is
    /// handled by SetGlobalParamter instead.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, int _Paramter)
    {
        if (_FsmComponent == null)
        {
            return;
        }
        // Only the empty string is rejected here; a null name is not caught by this comparison and
        // goes on to the lookup.
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        // Returns null when this FSM has no int variable with that name, and the value is then
        // dropped.
        FsmInt _fsmInt = _FsmComponent.FsmVariables.FindFsmInt(_FsmParaName);
        if (_fsmInt != null)
        {
            _fsmInt.Value = _Paramter;
        }
    }

    /// <summary>
    /// Same guard-then-lookup sequence as the int overload, for float variables; an int argument
    /// still binds to the int overload because that match is exact.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, float _Paramter)
    {
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmFloat _fsmFloat = _FsmComponent.FsmVariables.FindFsmFloat(_FsmParaName);
        if (_fsmFloat != null)
        {
            _fsmFloat.Value = _Paramter;
        }

    }

    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, bool _Paramter)
    {
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmBool _fsmBool = _FsmComponent.FsmVariables.FindFsmBool(_FsmParaName);
        if (_fsmBool != null)
        {
            _fsmBool.Value = _Paramter;
        }

    }

    /// <summary>
    /// The string value itself is not checked, so null or empty text is written into the variable
    /// as given.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, string _Paramter)
    {
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmString _fsmString = _FsmComponent.FsmVariables.FindFsmString(_FsmParaName);
        if (_fsmString != null)
        {
            _fsmString.Value = _Paramter;
        }

    }

    /// <summary>
    /// Vector2, Vector3, Color, Quaternion and Rect are value types, so their overloads have no
    /// value check and guard only the component and the name.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, Vector2 _Paramter)
    {
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmVector2 _fsmVector2 = _FsmComponent.FsmVariables.FindFsmVector2(_FsmParaName);
        if (_fsmVector2 != null)
        {
            _fsmVector2.Value = _Paramter;
        }
    }

    /// <summary>
    /// A Vector2 argument binds to the Vector2 overload above rather than converting to Vector3,
    /// since an exact match wins.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, Vector3 _Paramter)
    {
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmVector3 _fsmVector3 = _FsmComponent.FsmVariables.FindFsmVector3(_FsmParaName);
        if (_fsmVector3 != null)
        {
            _fsmVector3.Value = _Paramter;
        }
    }

    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, Color _Paramter)
    {
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmColor _fsmColor = _FsmComponent.FsmVariables.FindFsmColor(_FsmParaName);
        if (_fsmColor != null)
        {
            _fsmColor.Value = _Paramter;
        }
    }
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, Quaternion _Paramter)
    {
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmQuaternion _fsmQuaternion = _FsmComponent.FsmVariables.FindFsmQuaternion(_FsmParaName);
        if (_fsmQuaternion != null)
        {
            _fsmQuaternion.Value = _Paramter;
        }
    }

    /// <summary>
    /// For reference-type values the value is checked first, so a null value returns early and
    /// these overloads cannot set a variable to null.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, GameObject _Paramter)
    {
        // This == is Unity's overloaded comparison, so a destroyed object also counts as null and
        // is skipped.
        if (_Paramter == null)
        {
            return;
        }
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }
        FsmGameObject _fsmGameObject = _FsmComponent.FsmVariables.FindFsmGameObject(_FsmParaName);
        if (_fsmGameObject != null)
        {
            _fsmGameObject.Value = _Paramter;
        }
    }

    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, Material _Paramter)
    {
        if (_Paramter == null)
        {
            return;
        }
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmMaterial _fsmMaterial = _FsmComponent.FsmVariables.FindFsmMaterial(_FsmParaName);
        if (_fsmMaterial != null)
        {
            _fsmMaterial.Value = _Paramter;
        }
    }

    /// <summary>
    /// Accepts any Texture subtype, such as Texture2D or RenderTexture, through implicit reference
    /// conversion.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, Texture _Paramter)
    {
        if (_Paramter == null)
        {
            return;
        }
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmTexture _fsmTexture = _FsmComponent.FsmVariables.FindFsmTexture(_FsmParaName);
        if (_fsmTexture != null)
        {
            _fsmTexture.Value = _Paramter;
        }
    }

    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, Rect _Paramter)
    {
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmRect _fsmRect = _FsmComponent.FsmVariables.FindFsmRect(_FsmParaName);
        if (_fsmRect != null)
        {
            _fsmRect.Value = _Paramter;
        }
    }

    /// <summary>
    /// Catches Unity objects that no narrower overload matches; an argument whose static type is
    /// GameObject, Material or Texture binds to its own overload instead, because C# picks the most
    /// specific parameter type.
    /// </summary>
    public static void SetFsmParamter(PlayMakerFSM _FsmComponent, string _FsmParaName, Object _Paramter)
    {
        if (_Paramter == null)
        {
            return;
        }
        if (_FsmComponent == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmObject _fsmObject = _FsmComponent.FsmVariables.FindFsmObject(_FsmParaName);
        if (_fsmObject != null)
        {
            _fsmObject.Value = _Paramter;
        }
    }

    /// <summary>
    /// Global counterpart of the int setter: the variable is looked up in
    /// PlayMakerGlobals.Instance.Variables, the shared global set, rather than on a component.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName, int _Paramter)
    {
        // With no component argument, the empty-name check is the only guard before the lookup.
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmInt _fsmInt = PlayMakerGlobals.Instance.Variables.FindFsmInt(_FsmParaName);
        if (_fsmInt != null)
        {
            _fsmInt.Value = _Paramter;
        }
    }

    public static void SetGlobalParamter(string _FsmParaName, float _Paramter)
    {
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmFloat _fsmFloat = PlayMakerGlobals.Instance.Variables.FindFsmFloat(_FsmParaName);
        if (_fsmFloat != null)
        {
            _fsmFloat.Value = _Paramter;
        }

    }

    public static void SetGlobalParamter(string _FsmParaName, bool _Paramter)
    {
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmBool _fsmBool = PlayMakerGlobals.Instance.Variables.FindFsmBool(_FsmParaName);
        if (_fsmBool != null)
        {
            _fsmBool.Value = _Paramter;
        }

    }

    /// <summary>
    /// As in the component version, the string value is written even when it is null or empty.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName, string _Paramter)
    {
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmString _fsmString = PlayMakerGlobals.Instance.Variables.FindFsmString(_FsmParaName);
        if (_fsmString != null)
        {
            _fsmString.Value = _Paramter;
        }

    }

    public static void SetGlobalParamter(string _FsmParaName, Vector2 _Paramter)
    {
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmVector2 _fsmVector2 = PlayMakerGlobals.Instance.Variables.FindFsmVector2(_FsmParaName);
        if (_fsmVector2 != null)
        {
            _fsmVector2.Value = _Paramter;
        }
    }

    public static void SetGlobalParamter(string _FsmParaName, Vector3 _Paramter)
    {
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmVector3 _fsmVector3 = PlayMakerGlobals.Instance.Variables.FindFsmVector3(_FsmParaName);
        if (_fsmVector3 != null)
        {
            _fsmVector3.Value = _Paramter;
        }
    }

    public static void SetGlobalParamter(string _FsmParaName, Color _Paramter)
    {
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmColor _fsmColor = PlayMakerGlobals.Instance.Variables.FindFsmColor(_FsmParaName);
        if (_fsmColor != null)
        {
            _fsmColor.Value = _Paramter;
        }
    }
    public static void SetGlobalParamter(string _FsmParaName, Quaternion _Paramter)
    {
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmQuaternion _fsmQuaternion = PlayMakerGlobals.Instance.Variables.FindFsmQuaternion(_FsmParaName);
        if (_fsmQuaternion != null)
        {
            _fsmQuaternion.Value = _Paramter;
        }
    }

    /// <summary>
    /// The value is checked before the name, so a null GameObject returns early even when the name
    /// is also empty; either way nothing is written.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName, GameObject _Paramter)
    {
        if (_Paramter == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }
        FsmGameObject _fsmGameObject = PlayMakerGlobals.Instance.Variables.FindFsmGameObject(_FsmParaName);
        if (_fsmGameObject != null)
        {
            _fsmGameObject.Value = _Paramter;
        }
    }

    public static void SetGlobalParamter(string _FsmParaName, Material _Paramter)
    {
        if (_Paramter == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmMaterial _fsmMaterial = PlayMakerGlobals.Instance.Variables.FindFsmMaterial(_FsmParaName);
        if (_fsmMaterial != null)
        {
            _fsmMaterial.Value = _Paramter;
        }
    }

    public static void SetGlobalParamter(string _FsmParaName, Texture _Paramter)
    {
        if (_Paramter == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmTexture _fsmTexture = PlayMakerGlobals.Instance.Variables.FindFsmTexture(_FsmParaName);
        if (_fsmTexture != null)
        {
            _fsmTexture.Value = _Paramter;
        }
    }

    public static void SetGlobalParamter(string _FsmParaName, Rect _Paramter)
    {
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmRect _fsmRect = PlayMakerGlobals.Instance.Variables.FindFsmRect(_FsmParaName);
        if (_fsmRect != null)
        {
            _fsmRect.Value = _Paramter;
        }
    }

    /// <summary>
    /// Catch-all for other UnityEngine.Object values in the global set, with the same overload
    /// binding as the component Object setter.
    /// </summary>
    public static void SetGlobalParamter(string _FsmParaName, Object _Paramter)
    {
        if (_Paramter == null)
        {
            return;
        }
        if (_FsmParaName == string.Empty)
        {
            return;
        }

        FsmObject _fsmObject = PlayMakerGlobals.Instance.Variables.FindFsmObject(_FsmParaName);
        if (_fsmObject != null)
        {
            _fsmObject.Value = _Paramter;
        }
    }



    /// <summary>
    /// Forwards EventName to the component's FSM; unlike the setters it uses IsNullOrEmpty, so a
    /// null event name is rejected too, and the component check comes second.
    /// </summary>
    public static void SendEvent(PlayMakerFSM _FsmComponent, string EventName)
    {

        if (string.IsNullOrEmpty(EventName))
        {
            return;
        }
        if (_FsmComponent != null)
        {
            _FsmComponent.SendEvent(EventName);
        }
    }


    /// <summary>
    /// 检查FSM变量
    /// </summary>
    [System.Diagnostics.Conditional("_CHECKFSMVARIABLE_")]
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    public static void CheckFsmVariable(PlayMakerFSM _FsmRef)
    {
        // Because of the two Conditional attributes above, calls to this method are compiled only
        // where _CHECKFSMVARIABLE_ or UNITY_EDITOR is defined; elsewhere each call, including
        // evaluation of its argument, is removed from the build.
        if (_FsmRef == null)
        {
            return;
        }
        // Gathers every named variable of the FSM, whatever its type, so one pass covers all of
        // them.
        NamedVariable[] namedVariables = _FsmRef.FsmVariables.GetAllNamedVariables();
        if (namedVariables.Length > 0)
        {
            // Each variable is tested against three independent conditions, so one variable can
            // produce up to three warnings in a single pass.
            for (int _index = 0; _index < namedVariables.Length; _index++)
            {
                NamedVariable _namedVariable = namedVariables[_index];


                // Warns when the variable reports IsNone; the message records the GameObject name,
                // FSM name, variable name, tooltip and real time since startup so the variable can
                // be located.
                if (_namedVariable.IsNone)
                {

                    HayDebug.LogWarning("<<|FSM变量为空|>> -- " + " < 物件名称 : " + _FsmRef.gameObject.name + "|FSM名称 :" + _FsmRef.FsmName + ">" + "< 变量名称 :" + _namedVariable.Name + ">" + "< 变量附加描述 ：" + _namedVariable.Tooltip + ">" + "<时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
                }
                if (!_namedVariable.UseVariable)
                {

                    HayDebug.LogWarning("<<|FSM变量没有被使用|>> -- " + " < 物件名称 : " + _FsmRef.gameObject.name + "|FSM名称 :" + _FsmRef.FsmName + ">" + "< 变量名称 :" + _namedVariable.Name + ">" + "< 变量附加描述 ：" + _namedVariable.Tooltip + ">" + "<时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
                }
                // Uses the same message text as the UseVariable warning, so a variable failing
                // both checks shows two identical lines in the log.
                if (!_namedVariable.UsesVariable)
                {

                    HayDebug.LogWarning("<<|FSM变量没有被使用|>> -- " + " < 物件名称 : " + _FsmRef.gameObject.name + "|FSM名称 :" + _FsmRef.FsmName + ">" + "< 变量名称 :" + _namedVariable.Name + ">" + "< 变量附加描述 ：" + _namedVariable.Tooltip + ">" + "<时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
                }
            }
        }
    }


}
