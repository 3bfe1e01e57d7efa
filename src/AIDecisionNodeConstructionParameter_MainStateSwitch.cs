/// <summary>
/// 判断战场类型：主城、挑战副本或江湖大厅 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_MainStateSwitch : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// One link for each battlefield kind: main city, challenge dungeon and JiangHu lobby; only one
    /// is followed per decision.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNodeCity;
    public AIDecisionNodeConstructionParameterBase NextNodeChallenge;
    public AIDecisionNodeConstructionParameterBase NextNodeJiangHuLobby;

    /// <summary>
    /// Makes AIDecisionNodeCreater build a new AIDecisionNode_MainStateSwitch.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainStateSwitch; }
    }
}
