/// <summary>
/// 一个动画片段的名称与时长
/// </summary>
[System.Serializable]
public class CharacterAnimationClipAttribute
{
    public string Name;
    public float Lenght;
}
