/// <summary>
/// 角色代理执行器基类：同一个代理按控制方式（AI、手动、资源……）换用不同的执行器
/// </summary>
public class iCharacterAgentExecutorInterface
{
    /// <summary>
    /// 执行器所属角色
    /// </summary>
    public iCharacterControllerBaseInterface Master;

    /// <summary>
    /// Master is the only state; every lifecycle hook below is empty, so a subclass overrides only
    /// the phases it needs.
    /// </summary>
    public iCharacterAgentExecutorInterface(iCharacterControllerBaseInterface CharacterController)
    {
        Master = CharacterController;
    }

    public virtual void InitObject()
    {
    }

    public virtual void BindToCharacter()
    {
    }

    public virtual void UnbindCharacter()
    {
    }

    public virtual void Actived()
    {
    }

    public virtual void Deactived()
    {
    }

    public virtual void Dead()
    {
    }

    public virtual void Destory()
    {
        // Clears the back-reference; an override that skips base.Destory keeps Master set.
        Master = null;
    }
}
