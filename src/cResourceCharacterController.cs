/// <summary>
/// 资源NPC：不会移动，可被攻击，受击时使用资源类受击处理
/// </summary>
public class cResourceCharacterController : iCharacterController_Static_Damaged_Interface
{
    public override void ProcessCharacterHitedReceiverExcutor()
    {
        base.ProcessCharacterHitedReceiverExcutor();
        // Resource hit handling: the executor is built over HitedReceiverAgent after the base hook
        // and is held only in a local, as this class keeps no executor field.
        CharacterHitedReceiverExecutor_Resource Executor = new CharacterHitedReceiverExecutor_Resource(this, HitedReceiverAgent);
        Executor.InitObject();
    }

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_RESOURCE_NPC;
        }
    }

    public override ResType CharacterResType
    {
        get
        {
            // Same ResType as enemy NPCs; only Cate differs.
            return ResType.T_NPC;
        }
    }
}
