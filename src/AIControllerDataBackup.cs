/*
 * Holds PlayMaker variable arrays of five value types and has no logic of its own.
 */
using HutongGames.PlayMaker;

/// <summary>
/// AI控制器状态机变量的初始值备份（按AI模板保存，重新绑定时恢复）
/// </summary>
public class AIControllerDataBackup
{
    public FsmBool[] BoolVariables;
    public FsmInt[] IntVariables;
    public FsmFloat[] FloatVariables;
    public FsmVector2[] Vector2Variables;
    public FsmVector3[] Vector3Variables;
}
