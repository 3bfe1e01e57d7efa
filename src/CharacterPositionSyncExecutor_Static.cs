/// <summary>
/// Marks the agent as not movable and leaves all other position handling to the base class.
/// </summary>
public class CharacterPositionSyncExecutor_Static : iCharacterPositionSyncExecutorInterface
{
    public CharacterPositionSyncExecutor_Static(iCharacterControllerBaseInterface CharacterController,
        CharacterPositionSyncAgent agent, UnityEngine.GameObject root)
        : base(CharacterController,agent,root)
    {
        agent.mIsMovable = false;
    }
}
