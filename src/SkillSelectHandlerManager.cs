/*
 * Creates and releases SkillSelectHandler instances for characters through a lazily created
 * singleton. BindSkills takes a pooled handler and binds it only when the host has a battle
 * entity; UnbindSkills unbinds the handler and returns it to the pool.
 */
using UnityEngine;

public class SkillSelectHandlerManager : iMemoryEventInterface
{
    static SkillSelectHandlerManager _mInstance = null;

    /// <summary>
    /// Returns null for a null host, an empty pool or a host without a battle entity; the entity
    /// check lets that case be logged with the host's ids and prefab name.
    /// </summary>
    public SkillSelectHandler BindSkills(iCharacterControllerBaseInterface _host)
    {
        if (_host == null)
        {
            return null;
        }

        SkillSelectHandler kHandler = SkillSelectHandler.GetInstance();
        if (kHandler == null)
        {
            return null;
        }

        GameBattleEntity kEntity = GameEntityManager.Get(_host.ID);
        if (kEntity == null)
        {
            HayDebug.LogError("@[SKILL绑定严重错误][角色属性实例不存在][实例ID: " + _host.ID + " ][角色模板: " + _host.TemplateID + " ][PREFAB: " + _host.Root.name + " ]");
            return null;
        }
        kHandler.BindCharacter(_host);
        return kHandler;
    }

    public void UnbindSkills(SkillSelectHandler _handler)
    {
        if (_handler == null)
        {
            return;
        }
        // Unbinding first returns the handler's cells and drops its host before the handler itself
        // goes back to the pool.
        _handler.UnbindCharacter();
        SkillSelectHandler.Discard(_handler);
    }

    public static SkillSelectHandlerManager Instance
    {
        get
        {
            // Created on first access and registered for memory events at that moment.
            if(_mInstance == null)
            {
                _mInstance = new SkillSelectHandlerManager();
                _mInstance.RegisterListenMemoryEvent();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
    }
}
