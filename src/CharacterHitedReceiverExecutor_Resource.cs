/// <summary>
/// Shows a configured hit effect instead of driving reactions. Every Respond method ignores the
/// attacker position, the knock values and the attacker. When the character config names an effect
/// and gives it a positive length, the method plays that effect once through DynamicEffectManager,
/// at the root position and with the root's local rotation. No FSM event is sent, nothing is turned
/// and no hit state is attached, so a hit shows only that effect.
/// </summary>
public class CharacterHitedReceiverExecutor_Resource : iCharacterHitedReceiverExecutorInterface
{
    public CharacterHitedReceiverExecutor_Resource(iCharacterControllerBaseInterface CharacterController, CharacterHitedReceiverAgent agent)
        : base(CharacterController,agent)
    {

    }
    public override void RespondSkillPushEvent(UnityEngine.Vector3 attackerPosition, float knockUpHeight, float knockBackDistance,
        float fKnockTime, float fKonckLoopTime, iCharacterControllerBaseInterface attacker)
    {
        // A null or empty effect name, or a length of zero or less, skips playback. For example, a
        // named effect with length 0 plays nothing.
        if (Master.mCharaceterConfig.HitedEffectName != null && Master.mCharaceterConfig.HitedEffectName != string.Empty
           && Master.mCharaceterConfig.HitedEffectTiemLenght > 0)
        {
            // This uses the local rotation, not the world rotation. If the root has a rotated
            // parent, the effect can face differently from the character.
            DynamicEffectManager.Instance.PlayEffectOnce(Master.RootPosition, Master.mCharaceterConfig.HitedEffectName,
                Master.Root.transform.localRotation, Master.mCharaceterConfig.HitedEffectTiemLenght);
        }
    }

    /// <summary>
    /// Same guard and effect as the push response; the attacker position is not used.
    /// </summary>
    public override void RespondSkillHitEvent(UnityEngine.Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
        if (Master.mCharaceterConfig.HitedEffectName != null && Master.mCharaceterConfig.HitedEffectName != string.Empty
        && Master.mCharaceterConfig.HitedEffectTiemLenght > 0)
        {
            DynamicEffectManager.Instance.PlayEffectOnce(Master.RootPosition, Master.mCharaceterConfig.HitedEffectName,
                Master.Root.transform.localRotation, Master.mCharaceterConfig.HitedEffectTiemLenght);
        }
        
    }

    public override void RespondSkillHitDownEvent(UnityEngine.Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
        if (Master.mCharaceterConfig.HitedEffectName != null && Master.mCharaceterConfig.HitedEffectName != string.Empty
        && Master.mCharaceterConfig.HitedEffectTiemLenght > 0)
        {
            DynamicEffectManager.Instance.PlayEffectOnce(Master.RootPosition, Master.mCharaceterConfig.HitedEffectName,
                Master.Root.transform.localRotation, Master.mCharaceterConfig.HitedEffectTiemLenght);
        }
    }

    public override void RespondSkillIdleHitEvent(UnityEngine.Vector3 AttackerPosition, iCharacterControllerBaseInterface attacker)
    {
       
        if (Master.mCharaceterConfig.HitedEffectName != null && Master.mCharaceterConfig.HitedEffectName != string.Empty
        && Master.mCharaceterConfig.HitedEffectTiemLenght > 0)
        {
            DynamicEffectManager.Instance.PlayEffectOnce(Master.RootPosition, Master.mCharaceterConfig.HitedEffectName,
                Master.Root.transform.localRotation, Master.mCharaceterConfig.HitedEffectTiemLenght);
        }
    }

    /// <summary>
    /// Heavy hits get the same single effect as every other hit type, and the knock parameters are
    /// not applied.
    /// </summary>
    public override void RespondSkillHeavyHitEvent(UnityEngine.Vector3 attackerPosition, float knockUpHeight, float knockBackDistance,
        float fKnockTime, float fKonckLoopTime, iCharacterControllerBaseInterface attacker)
    {

        if (Master.mCharaceterConfig.HitedEffectName != null && Master.mCharaceterConfig.HitedEffectName != string.Empty
       && Master.mCharaceterConfig.HitedEffectTiemLenght > 0)
        {
            DynamicEffectManager.Instance.PlayEffectOnce(Master.RootPosition, Master.mCharaceterConfig.HitedEffectName,
                Master.Root.transform.localRotation, Master.mCharaceterConfig.HitedEffectTiemLenght);
        }
    }

    
}
