/// <summary>
/// 一个技能依赖的资源（特效、攻击对象与声音），预加载用
/// </summary>
[System.Serializable]
public class SkillResDepDesc
{
    public int TemplateID;
    public ResDepDesc[] Effects;
    public ResDepDesc[] AttackObjects;
    /// <summary>
    /// Sounds are plain strings, while effects and attack objects use ResDepDesc.
    /// </summary>
    public string[] Sounds;
}
