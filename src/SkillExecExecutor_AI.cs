/// <summary>
/// Casts skills in two steps. ReadyFriedSkill refuses while Master.ProcessCommand is false or
/// cGameChiefDispatcher.mChallengeSellteIsProcessing is set. Otherwise it creates a context from
/// the template, attaches it to the character, registers it with the agent, writes its UniqueID
/// into the FSM, sets the targets and starts it. FiredSkill later finds that context by the same
/// UniqueID and fires it. Every refusal and every failed lookup is reported through SkillHasError
/// and returns nothing.
/// </summary>
public class SkillExecExecutor_AI : iSkillExecExecutorInterface
{
    public SkillExecExecutor_AI(iCharacterControllerBaseInterface CharacterController,
        SkillExecModuleAgent agent) : base(CharacterController,agent)
    {
    }

    public override SkillControllerContext ReadyFriedSkill(int SkillTemplateID, string TargetCharacterID, UnityEngine.Vector3 SkillTargetPosition)
    {
        if (!Master.ProcessCommand || cGameChiefDispatcher.mChallengeSellteIsProcessing)
        {
            mSkillExecModuleAgentRef.SkillHasError();
            return null;
        }

        // A null context reports an error and returns null, so callers must check the result.
        SkillControllerContext skillControllerContext = SkillControllerContextManager.Instance.CreateSkillControllerContext(SkillTemplateID);
        if (skillControllerContext==null)
        {
            mSkillExecModuleAgentRef.SkillHasError();
            return null;
        }


        skillControllerContext.LoadSkillControllerContextToCharacter(Master);
        mSkillExecModuleAgentRef.AddToRunningSkillControllerContextDict(skillControllerContext);

        PMHelper.SetFsmParamter(MainControllerModule, FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Skill_UniqueID_int, 
            skillControllerContext.UniqueID);
        // The fired-skill and special-skill FSM variables are reset to ErrorSkillTemplateID, which
        // leaves UniqueID as the only skill reference written for this cast.
        PMHelper.SetFsmParamter(MainControllerModule,
           FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, SkillControllerContextManager.ErrorSkillTemplateID);
        PMHelper.SetFsmParamter(MainControllerModule,
            FSM_Character_Variable_Name.FsmVarName_Skill_Player_SpecialSkill_ID, SkillControllerContextManager.ErrorSkillTemplateID);

        // Both targets are set before Start(true) here, whereas the manual executor starts the
        // context first and sets the targets afterwards.
        skillControllerContext.SetSkillTarget(TargetCharacterID);
        skillControllerContext.SetSkillTarget(SkillTargetPosition);
        skillControllerContext.Start(true);
        return skillControllerContext;
    }

    public override void FiredSkill(int skillUniqueID, string TargetCharacterID, UnityEngine.Vector3 SkillTargetPosition)
    {
        if (!Master.ProcessCommand || cGameChiefDispatcher.mChallengeSellteIsProcessing)
        {
            mSkillExecModuleAgentRef.SkillHasError();
            return;
        }

        // Only contexts registered through ReadyFriedSkill can be found; an ID with no match
        // reports an error.
        SkillControllerContext skillControllerContext
            = mSkillExecModuleAgentRef.GetRunningSkillContorllerContext(skillUniqueID);
        if (skillControllerContext!=null)
        {
            skillControllerContext.Fired();
        }else
        {
            mSkillExecModuleAgentRef.SkillHasError();
        }
    }

    
}
