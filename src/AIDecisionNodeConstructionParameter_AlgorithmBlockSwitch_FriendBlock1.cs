/// <summary>
/// Serializable algorithm-block switch construction parameter; Self returns
/// AIDECISION_AlgorithmBlockSwitch_FriendBlock1, and every other member is inherited unchanged from
/// the base class.
/// </summary>
[System.Serializable]
public class AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock1 : AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_Base {
    public AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock1() {}
    public override AIDecisionNodeDefine.AIDecision Self { get { return AIDecisionNodeDefine.AIDecision.AIDECISION_AlgorithmBlockSwitch_FriendBlock1; } }
}
