public class BuffControllerContextConfigData
{
    public enum BuffExitType
    {
        NORMALEXIT,
    }
    public enum UIEffectType
    {
        BOSSMAINUIEFFECT,
    }
}
