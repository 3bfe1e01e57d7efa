/// <summary>
/// 一类角色的动画片段表
/// </summary>
[System.Serializable]
public class CharacterAnimationClipDesc
{
    /// <summary>
    /// A serializable pair of a name and an array of clip attributes, with no behavior.
    /// </summary>
    public string Name;
    public CharacterAnimationClipAttribute[] ClipAttribute;
}
