/*
 * Hands out pooled effect objects and tracks every one that is live. GetObject takes an instance
 * from DynamicObjectManager, deactivates and initializes it, and records it in a static dictionary
 * keyed by UniqueID. Discard resets the instance, removes it from the dictionary and returns it to
 * the pool. The bulk methods walk that dictionary with lockobj set, which makes DelEffectFromDict
 * skip removals so the dictionary is not changed while it is being enumerated. All state is
 * static; the instance itself is created lazily on first use of Instance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特效分为3种类型：
///  1 已经全部配置好的特效 且不需要Playmaker等逻辑驱动 完全是一个Effect模型并持续播放
///  2 已经全部配置好的特效 并且需要 PlaymakerFSM等逻辑控制 比如说连招用的特效
///  3 特效一大部分参数在C#中定义 如 井架符 ，在里面有很多运动学参数 需要C#脚本实时控制 
/// </summary>
public class DynamicEffectManager : iMemoryEventInterface
{
    public static readonly float EffectAliveTimeLenghtMax = 20.0f;     //对于每一个动态创建的特效 允许他存活的时间最大值 超过了这个时间 强制删除
    /// <summary>
    /// True only during the bulk loops below; DelEffectFromDict returns early while it is set.
    /// </summary>
    private static bool lockobj = false;

    public static readonly Vector3 DefaultDiscardEffectPosition = new Vector3(20000.0f, 20000.0f, 20000.0f);     //把动态特效隐藏所在地

    /// <summary>
    /// An effect stays here from GetObject until Discard removes it or DisabledAllEffect clears the
    /// whole dictionary.
    /// </summary>
    static Dictionary<uint, EffectInstanceController> mEffectInstanceDict = new Dictionary<uint, EffectInstanceController>();   //记录全部动态特效

    #region
    private static DynamicEffectManager _mInstance = null;
    #endregion

    public void PlayEffectOnce(Vector3 _effectPos, string _effectName, Quaternion _rot, float _effectTimeLenght = 2.0f)
    {
        EffectInstanceController _effectController = GetObject(_effectName, ResType.T_SkillEffect);

        if (_effectController == null)
        {
            return;
        }

        // Position and rotation are set while the object is still inactive from GetObject, so it
        // first appears at the target.
        _effectController.gameObject.transform.position = _effectPos;
        _effectController.gameObject.transform.localRotation = _rot;
        _effectController.gameObject.SetActive(true);

        // Negative lengths become 1 second: -3 plays for 1.0, while 0 is passed through unchanged.
        _effectTimeLenght = _effectTimeLenght >= 0.0f ? _effectTimeLenght : 1.0f;
        _effectController.PlayEffectOnce(_effectTimeLenght);
    }

    /// <summary>
    /// 获取一个动态创建出来的对象
    /// </summary>
    /// <param name="prefabName"></param>
    /// <param name="_resType"></param>
    /// <returns></returns>
    public EffectInstanceController GetObject(string prefabName, ResType _resType)
    {
        EffectInstanceController _effectController = GetObject<EffectInstanceController>(prefabName, _resType);
        if (_effectController == null)
        {
            return null;
        }

        return _effectController;
    }
    public T GetObject<T>(string prefabName, ResType _resType) where T : EffectInstanceController
    {
        T _effect = DynamicObjectManager.Instance.GetObject<T>(prefabName, _resType);
        if (_effect == null)
        {
            return null;
        }
        // Returned inactive so callers can place it before it shows; PlayEffectOnce activates it
        // itself.
        if (_effect.gameObject.activeSelf)
        {
            _effect.gameObject.SetActive(false);
        }

        if (!_effect.IsInited)
        {
            _effect.Init();
        }

        // Dictionary.Add throws on an existing key, so an instance must be discarded before its
        // UniqueID is registered again.
        AddEffectToDict(_effect);

        return _effect;
    }

    /// <summary>
    /// 回收一个DynamicObjectInterface对象
    /// </summary>
    public void Discard<T>(GameObject _obj) where T : EffectInstanceController
    {
        if (_obj == null)
        {
            return;
        }

        T _effectController = _obj.GetComponent<T>();

        // A GameObject without a T component is ignored rather than reported.
        if (_effectController == null)
        {
            return;
        }
        Discard(_effectController);
    }

    public void Discard<T>(T _controller) where T : EffectInstanceController
    {
        if (_controller == null)
        {
            return;
        }

        //构造时重设
        _controller.gameObject.SetActive(false);       // 在这里Disable  故而声明后不用disable直接重复使用了
        // Clears and stops particles and restores trail times; position is left as it is, and only
        // rotation and scale are reset.
        _controller.ResetEffect();
        _controller.gameObject.transform.rotation = Quaternion.identity;
        _controller.gameObject.transform.localScale = Vector3.one;

        // Removal is skipped while a bulk loop holds lockobj; DisabledAllEffect clears the
        // dictionary afterwards instead.
        DelEffectFromDict(_controller);

        DynamicObjectManager.Instance.Discard(_controller);
    }

    public void DiscardImmediately(uint _effectID)
    {
        if (_effectID == DynamicObjectManager.ErrorUniqueDynamicObjectID)
        {
            return;
        }
        if (mEffectInstanceDict.ContainsKey(_effectID))
        {
            EffectInstanceController _controller = mEffectInstanceDict[_effectID];
            // An inactive effect is activated but parked at DefaultDiscardEffectPosition, so it
            // runs its discard out of view.
            if (_controller != null && _controller.gameObject != null && !_controller.gameObject.activeSelf)
            {
                _controller.gameObject.SetActive(true);
                _controller.transform.position = DefaultDiscardEffectPosition;
            }
            // Unity's bool conversion is false for destroyed objects, so an entry whose object was
            // destroyed is skipped.
            if (_controller && _controller.gameObject)
            {
                _controller.DiscardImmediately();
            }
        }
    }

    /// <summary>
    /// 立刻删除动态特效 实际操作 是将其移除屏幕外头 直到销毁后才可再用
    /// </summary>
    /// <param name="_controller"></param>
    public void DiscardImmediately<T>(T _controller) where T : EffectInstanceController
    {
        if (_controller == null)
        {
            return;
        }

        _controller.DiscardImmediately();
    }

    /// <summary>
    /// 预用数量为count的prefabName的effect
    /// </summary>
    /// <param name="prefabName"></param>
    /// <param name="count"></param>
    public System.Collections.IEnumerator PreLoadEffect(string prefabName, int count)
    {
        // Nothing is created for a count below 1.
        if (count < 1)
        {
            yield break;
        }

        List<EffectInstanceController> _preLoadObject = new List<EffectInstanceController>();
        for (int _i = 0; _i < count; ++_i)
        {
            //创建出来
            EffectInstanceController _effectController = GetObject<EffectInstanceController>(prefabName, ResType.T_SkillEffect);
            // Failed loads are skipped, so fewer than count effects may be preloaded.
            if (_effectController)
            {
                //因为ProessDestory的Invoke 则其会被另外的特效使用 并且这里会被快速回收到特 此处设置特效到看不到的地方
                _effectController.gameObject.transform.position = new Vector3(0.0f, -5000.0f, 0.0f);     

                //强制初始化
                _effectController.gameObject.SetActive(true);
                _preLoadObject.Add(_effectController);
            }
        }

        // Every instance is held for two seconds before any of them is discarded, so all of them
        // exist at the same time.
        yield return new WaitForSeconds(2.0f);

        if (_preLoadObject.Count > 0)
        {
            //在丢到池里
            for (int _i = 0; _i < _preLoadObject.Count; ++_i)
            {
                Discard(_preLoadObject[_i]);
            }
        }

        _preLoadObject.Clear();
    }


    private static void AddEffectToDict(EffectInstanceController _controller)
    {
        if (_controller == null)
        {
            return;
        }
        mEffectInstanceDict.Add(_controller.UniqueID, _controller);
    }

    /// <summary>
    /// 强制让所有当前激活中的特效立刻销毁
    /// </summary>
    public static void DisabledAllEffect()
    {
        lockobj = true;
        // A Discard inside this loop may try to remove its own entry; lockobj turns that into a
        // no-op, and the whole dictionary is cleared after the loop.
        foreach (KeyValuePair<uint, EffectInstanceController> kvp in mEffectInstanceDict) 
        {
            if (kvp.Value != null && kvp.Value.gameObject != null)
            {
                kvp.Value.Discard(false);
            }
        }
        mEffectInstanceDict.Clear();

        lockobj = false;
    }

    /// <summary> 
    /// 释放掉附在HeroObj身上的特效
    /// </summary>
    /// <param name="icharacterObj"></param>
    public static void DisableHeroEffect(GameObject icharacterObj)
    {
        lockobj = true;
        // Matches either binding. Entries stay in the dictionary, which lets EnableHeroEffect find
        // and reactivate the same effects.
        foreach (KeyValuePair<uint, EffectInstanceController> kvp in mEffectInstanceDict) 
        {
            if (icharacterObj == kvp.Value.m_ObjBindPos || icharacterObj == kvp.Value.m_ObjBindRol)
            {
                kvp.Value.gameObject.SetActive(false);
            }
        }
        
        lockobj = false;
    }

    public static void EnableHeroEffect(GameObject icharacterObj)
    {
        lockobj = true;
        foreach (KeyValuePair<uint, EffectInstanceController> kvp in mEffectInstanceDict)
        {
            if (icharacterObj == kvp.Value.m_ObjBindPos || icharacterObj == kvp.Value.m_ObjBindRol)
            {
                kvp.Value.gameObject.SetActive(true);
            }
        }

        lockobj = false;
    }

    private static void DelEffectFromDict(EffectInstanceController _controller)
    {
        if (lockobj)
        {
            return;
        }
        if (_controller == null)
        {
            return;
        }
        mEffectInstanceDict.Remove(_controller.UniqueID);
    }

    public static DynamicEffectManager Instance
    {
        get
        {
            if (_mInstance == null)
                _mInstance = new DynamicEffectManager();

            return _mInstance;
        }
    }

    #region 集成eventinterface方法
    public void Init()
    {
    }

    public bool IsCharacterContainEffect(GameObject icharacter)
    {
        foreach (KeyValuePair<uint, EffectInstanceController> kvp in mEffectInstanceDict)
        {
            // Only the position binding counts here; an effect bound only by rotation is not
            // found.
            if (icharacter == kvp.Value.m_ObjBindPos)
                return true;
        }
        return false;
    }

    public EffectInstanceController GetUsedEffect(GameObject icharacter)
    {
        foreach (KeyValuePair<uint, EffectInstanceController> kvp in mEffectInstanceDict)
        {
            // When several effects share the character, the first match in dictionary enumeration
            // order is returned.
            if (icharacter == kvp.Value.m_ObjBindPos)
                return kvp.Value;
        }
        return null;
    }
    #endregion
}
