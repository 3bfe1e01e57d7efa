/// <summary>
/// 主城好友跟随需求块 构造器
/// </summary>
public class AIDecisionNodeConstructionParameter_MainCityFriendBlock : AIDecisionNodeConstructionParameterBase
{
    /// <summary>
    /// The node has two outgoing links, the move branch and the STBY branch; an unset link stays
    /// null.
    /// </summary>
    public AIDecisionNodeConstructionParameterBase NextNodeMove;
    public AIDecisionNodeConstructionParameterBase NextNodeSTBY;

    /// <summary>
    /// Makes AIDecisionNodeCreater build a new AIDecisionNode_MainCityFriendBlock.
    /// </summary>
    public override AIDecisionNodeDefine.AIDecision Self
    {
        get { return AIDecisionNodeDefine.AIDecision.AIDECISION_MainCityFriendBlock; }
    }
}
