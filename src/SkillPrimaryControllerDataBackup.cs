/*
 * Holds one jagged array per PlayMaker variable kind, each with ControllerCount (6) outer slots,
 * one per controller, so index i in every array refers to the same controller.
 */
using HutongGames.PlayMaker;

/// <summary>
/// 技能主控制器各状态机变量的初始值备份（按技能模板保存）；每种变量一个数组，下标为技能的各个控制器
/// </summary>
public class SkillPrimaryControllerDataBackup
{
    /// <summary>
    /// 技能的控制器数目（主控制器与各子控制器）
    /// </summary>
    public static readonly int ControllerCount = 6;

    /// <summary>
    /// Only the outer arrays are allocated; each inner slot stays null until it is filled.
    /// </summary>
    public FsmBool[][] SkillPrimaryController_BoolVariables = new FsmBool[ControllerCount][];
    public FsmInt[][] SkillPrimaryController_IntVariables = new FsmInt[ControllerCount][];
    public FsmFloat[][] SkillPrimaryController_FloatVariables = new FsmFloat[ControllerCount][];
    public FsmColor[][] SkillPrimaryController_ColorVariables = new FsmColor[ControllerCount][];
    public FsmVector2[][] SkillPrimaryController_Vector2Variables = new FsmVector2[ControllerCount][];
    public FsmVector3[][] SkillPrimaryController_Vector3Variables = new FsmVector3[ControllerCount][];
}
