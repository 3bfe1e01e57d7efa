/// <summary>
/// Adds nothing to its base: the constructor forwards controller, agent and root, leaving the FSM
/// argument unused, and Destory only calls the base.
/// </summary>
public class EvniDataSupportSyncExecutor_AI : iEvniDataSupportSyncExecutorInterface
{
    public EvniDataSupportSyncExecutor_AI(iCharacterControllerBaseInterface CharacterController,
        EvniDataSupportSyncModuleAgent agent, UnityEngine.GameObject rootObject, PlayMakerFSM FsmMainLogicModule)
        : base(CharacterController, agent, rootObject)
    {
        
    }

    public override void Destory()
    {
        base.Destory();
    }

   

   
}
