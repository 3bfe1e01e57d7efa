/// <summary>
/// 为手动玩家提供的施放技能的执行器，供给MainExecutor使用
/// </summary>
public class SkillExecExecutor_Manual : iSkillExecExecutorInterface
{
    public static readonly float DeafultSkillMaxAttackDistance = 50;
    private System.Collections.Generic.List<iCharacterController_Damaged_Interface> _enemyTargets= new System.Collections.Generic.List<iCharacterController_Damaged_Interface>();
    public SkillExecExecutor_Manual(iCharacterControllerBaseInterface CharacterController,
        SkillExecModuleAgent agent) : base(CharacterController,agent)
    {

    }

    public override SkillControllerContext ReadyFriedSkill(int SkillTemplateID, string TargetCharacterID, UnityEngine.Vector3 SkillTargetPosition)
    {
        // Same gate as the AI executor: commands disabled or mChallengeSellteIsProcessing set
        // reports SkillHasError and returns null.
        if (!Master.ProcessCommand || cGameChiefDispatcher.mChallengeSellteIsProcessing)
        {
            mSkillExecModuleAgentRef.SkillHasError();
            return null;
        }

        // A template that yields no context reports an error and returns null, and nothing is
        // registered.
        SkillControllerContext skillControllerContext = SkillControllerContextManager.Instance.CreateSkillControllerContext(SkillTemplateID);
        if (skillControllerContext==null)
        {
            mSkillExecModuleAgentRef.SkillHasError();
            return null;
        }


        skillControllerContext.LoadSkillControllerContextToCharacter(Master);
        // Registration with the agent is what lets FiredSkill find this context later by UniqueID.
        mSkillExecModuleAgentRef.AddToRunningSkillControllerContextDict(skillControllerContext);

        // The FSM receives the UniqueID, while the fired-skill and special-skill IDs are reset to
        // ErrorSkillTemplateID.
        PMHelper.SetFsmParamter(MainControllerModule, 
            FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Skill_UniqueID_int, skillControllerContext.UniqueID);
        PMHelper.SetFsmParamter(MainControllerModule,
            FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, SkillControllerContextManager.ErrorSkillTemplateID);
        PMHelper.SetFsmParamter(MainControllerModule,
            FSM_Character_Variable_Name.FsmVarName_Skill_Player_SpecialSkill_ID, SkillControllerContextManager.ErrorSkillTemplateID);

        // Starts before the targets are set, the reverse of the AI executor's order. The character
        // ID and the position are applied to a context that has already started.
        skillControllerContext.Start(true);
        skillControllerContext.SetSkillTarget(TargetCharacterID);
        skillControllerContext.SetSkillTarget(SkillTargetPosition);
        return skillControllerContext;
    }

    public override void FiredSkill(int skillUniqueID, string TargetCharacterID, UnityEngine.Vector3 SkillTargetPosition)
    {
        // Firing is blocked by the same gate as readying, so a context readied earlier is not
        // fired while commands are off.
        if (!Master.ProcessCommand || cGameChiefDispatcher.mChallengeSellteIsProcessing)
        {
            mSkillExecModuleAgentRef.SkillHasError();
            return;
        }

        SkillControllerContext skillControllerContext
            = mSkillExecModuleAgentRef.GetRunningSkillContorllerContext(skillUniqueID);
        // Fires only a context registered under skillUniqueID; a missing one reports an error.
        if (skillControllerContext!=null)
        {
            // Sets mIsBundingCharacter on the context before Fired, a step the AI executor leaves
            // out.
            skillControllerContext.mIsBundingCharacter = true;
            skillControllerContext.Fired();
        }else
        {
            mSkillExecModuleAgentRef.SkillHasError();
        }
    }

   
}
