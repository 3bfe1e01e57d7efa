/// <summary>
/// 一个Buff依赖的资源（特效与声音），预加载用
/// </summary>
[System.Serializable]
public class BuffResDepDesc
{
    /// <summary>
    /// The key BuffControllerContextManager uses when indexing dependencies by buff template.
    /// </summary>
    public int TemplateID;
    public ResDepDesc[] Effects;
    public string[] Sounds;
}
