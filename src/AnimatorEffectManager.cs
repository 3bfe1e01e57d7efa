/// <summary>
/// 带 Animator 的特效的管理：从动态特效池中取出并回收
/// </summary>
public class AnimatorEffectManager
{
    private static AnimatorEffectManager _mInstance = null;
    /// <summary>
    /// Created on first access and reused afterwards.
    /// </summary>
    public static AnimatorEffectManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new AnimatorEffectManager();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// Only initializes the shared dynamic effect pool.
    /// </summary>
    public void Init()
    {
        DynamicEffectManager.Instance.Init();
    }

    public AnimatorEffectInstanceController GetObject(string prefabName, ResType _resType)
    {
        // A null from the pool is returned as is.
        AnimatorEffectInstanceController _effect = DynamicEffectManager.Instance.GetObject<AnimatorEffectInstanceController>(prefabName, _resType);
        if (_effect != null)
        {
            // Reset to 1 on every fetch, so an instance taken from the pool does not keep an
            // earlier speed.
            _effect.EffectSpeed = 1.0f;
        }
        return _effect;
    }
}
