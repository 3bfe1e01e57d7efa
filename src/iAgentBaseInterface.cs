using UnityEngine;

/// <summary>
/// 角色代理组件基类：挂在角色预制体上，由角色控制器设置 Owner，并随角色的生命周期收到通知
/// </summary>
public class iAgentBaseInterface : MonoBehaviour
{
    /// <summary>
    /// 所属角色控制器
    /// </summary>
    public iCharacterControllerBaseInterface Owner;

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

    public virtual void Revive()
    {
    }

    /// <summary>
    /// Drops the owner; derived agents clear their own references first.
    /// </summary>
    public virtual void Destory()
    {
        Owner = null;
    }
}
