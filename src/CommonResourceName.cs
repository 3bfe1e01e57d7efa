/// <summary>
/// Names of the common sounds, drop items and UI prefabs, indexed by the sound enums. The game
/// gives no names for them, so each is its list's name followed by its index; every length is 0.
/// </summary>
public class CommonResourceName
{
    public enum UISoundName
    {
        ARTIFACT_MERGE_SUCCESS,
        Result_BarEnter,
    }

    public enum UISound
    {
        UpLevel,
    }

    public enum SOUND_INDEX
    {
        AWARD_EXRESS1,
        SUCCESS,
    }

    public enum UIStype
    {
        CloseWnd,
    }

    public enum CommonUISoundType
    {
        UISoundType_Back,
    }

    public class UISoundIndexes
    {
        public readonly int Leave1 = 0;
    }

    public static readonly CommonResourceName Instance = new CommonResourceName();

    public readonly UISoundIndexes eUISoundNames = new UISoundIndexes();

    public static readonly string[] UISoundNames = MakeNames("UISound", 64);
    public static readonly float[] UISoundLenght = new float[64];
    public static readonly string[] EffectSoundNames = MakeNames("EffectSound", 64);
    public static readonly float[] EffectSoundLenght = new float[64];
    public static readonly string[] SceneSoundNames = MakeNames("SceneSound", 64);
    public static readonly float[] SceneSoundLenght = new float[64];
    public static readonly string[] DropItemNames = MakeNames("DropItem", 8);
    public static readonly string[] UIDynamicPrefabNames = MakeNames("UIDynamicPrefab", 27);

    private static string[] MakeNames(string prefix, int count)
    {
        string[] names = new string[count];
        for (int i = 0; i < count; ++i)
        {
            names[i] = prefix + i;
        }
        return names;
    }
}
