/// <summary>
/// Forwards construction and Destory to the base and leaves the FSM argument unused. Its FSM calls
/// go through MainControllerModule, which StopNormalAttack uses to send the normal-attack stop
/// event.
/// </summary>
public class EvniDataSupportSyncExecutor_Manual : iEvniDataSupportSyncExecutorInterface
{
    public bool mEnableAutoLockTarget = false;
    public float mLastUpdateTargetInfoTime =0;

    public EvniDataSupportSyncExecutor_Manual(iCharacterControllerBaseInterface CharacterController,
        EvniDataSupportSyncModuleAgent agent, UnityEngine.GameObject rootObject, PlayMakerFSM FsmMainLogicModule)
        : base(CharacterController, agent, rootObject)
    {
    }

    /// <summary>
    /// Read from Master.AcitvedFsmController on every access, so it follows whichever FSM is active
    /// at the time.
    /// </summary>
    public PlayMakerFSM MainControllerModule
    {
        get
        {
            return Master.AcitvedFsmController;
        }
    }

    //停止普通攻击
    private void StopNormalAttack()
    {
        PMHelper.SendEvent(MainControllerModule, FSM_Character_Event_Name.EventName_NormalAttack_Stop_Event);
    }
    public override void Destory()
    {
        base.Destory();
    }

   

   
}
