/// <summary>
/// 技能逻辑对象（技能运行时动态创建的逻辑物件）的获取
/// </summary>
public class DynamicSkillLogicObjectManager
{
    /// <summary>
    /// Lazy singleton that fetches skill logic objects from DynamicObjectManager under
    /// ResType.T_Skill_LogicObject; unlike the attack object manager, it keeps no list and stamps
    /// no ids.
    /// </summary>
    private static DynamicSkillLogicObjectManager _mInstance = null;
    public static DynamicSkillLogicObjectManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new DynamicSkillLogicObjectManager();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        DynamicObjectManager.Instance.Init();
    }

    public SkillLogicObjectController GetObject(string _prefabName)
    {
        return DynamicObjectManager.Instance.GetObject<SkillLogicObjectController>(_prefabName, ResType.T_Skill_LogicObject);
    }
}
