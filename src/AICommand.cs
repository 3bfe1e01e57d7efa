/// <summary>
/// AI指令
/// </summary>
public class AICommand
{
    /// <summary>
    /// AICommand_EmptyCommand is pinned to 0 and the rest count up in declaration order, 1 through
    /// 10, so inserting or reordering shifts every later value.
    /// </summary>
    public enum Command
    {
        AICommand_EmptyCommand = 0,
        AICommand_Move,
        AICommand_Sprint,
        AICommand_RotateTo,
        AICommand_DirectSyncPosition,
        AICommand_FireSkill_Local,
        AICommand_FireSkill_ToPosition,
        AICommand_FireSkill_ToCharacter,
        AICommand_AttachBuff_ToSelf,
        AICommand_AttachBuff_ToCharacter,
        AICommand_SpecialAction,
    }
}
