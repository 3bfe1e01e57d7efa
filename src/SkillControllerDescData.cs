using System;

public class SkillControllerDescData
{
    public UInt32 mFsmActionControllerRef;
    public UInt32 mFsmCharacterPositionControllerRef;
    public UInt32 mFsmHitEventHandlerRef;
    public UInt32 mFsmMainControllerRef;
    public UInt32 mFsmSkillAttributeHandlerRef;
    public UInt32 mFsmSkillEffectHandlerRef;
}
