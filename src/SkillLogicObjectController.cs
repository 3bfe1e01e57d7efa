/// <summary>
/// 技能逻辑对象：技能运行时动态创建的逻辑物件，记录所属技能与施放者
/// </summary>
public class SkillLogicObjectController : DynamicObjectInterface
{
    /// <summary>
    /// 所属技能上下文的唯一编号
    /// </summary>
    public int mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
    /// <summary>
    /// 施放者
    /// </summary>
    public ulong mOwnerID = cCharacterManager.ErrorUniqueCharacterID;

    /// <summary>
    /// 逻辑对象的全局唯一编号（即动态对象编号）
    /// </summary>
    public uint mGobalUniqueSkillLogicObjectID
    {
        // Returns the inherited UniqueID, so this name and UniqueID always give the same number.
        get { return UniqueID; }
    }

    /// <summary>
    /// Puts both fields back to their initial sentinels, int.MinValue and ErrorUniqueCharacterID,
    /// before the base discard runs, so no skill context or caster outlives the discard.
    /// </summary>
    public override void ProcessDiscard(bool _callInDisable)
    {
        mBundingGlobalSkillControllerContextUniqueID = int.MinValue;
        mOwnerID = cCharacterManager.ErrorUniqueCharacterID;
        base.ProcessDiscard(_callInDisable);
    }
}
