using System;

public class SkillControllerDescData
{
    public Int32 mFsmActionControllerRef;
    public Int32 mFsmCharacterPositionControllerRef;
    public Int32 mFsmHitEventHandlerRef;
    public Int32 mFsmMainControllerRef;
    public Int32 mFsmSkillAttributeHandlerRef;
    public Int32 mFsmSkillEffectHandlerRef;
}
