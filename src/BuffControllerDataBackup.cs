/*
 * Holds the initial PlayMaker variable values of a buff's controllers, one array of arrays for
 * each variable type. The outer arrays have ControllerCount slots, and each inner array is null
 * until it is filled.
 */
using HutongGames.PlayMaker;

/// <summary>
/// Buff控制器各状态机变量的初始值备份（按Buff模板保存）；每种变量一个数组，下标为Buff的各个控制器
/// </summary>
public class BuffControllerDataBackup
{
    /// <summary>
    /// Buff的控制器数目（主控制器与各子控制器）
    /// </summary>
    public static readonly int ControllerCount = 4;

    public FsmBool[][] BuffController_BoolVariables = new FsmBool[ControllerCount][];
    public FsmInt[][] BuffController_IntVariables = new FsmInt[ControllerCount][];
    public FsmFloat[][] BuffController_FloatVariables = new FsmFloat[ControllerCount][];
    public FsmColor[][] BuffController_ColorVariables = new FsmColor[ControllerCount][];
    public FsmVector2[][] BuffController_Vector2Variables = new FsmVector2[ControllerCount][];
    public FsmVector3[][] BuffController_Vector3Variables = new FsmVector3[ControllerCount][];
}
