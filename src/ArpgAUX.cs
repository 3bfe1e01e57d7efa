/*
 * Static helpers with several jobs: bulk edits of shaders and material properties across
 * renderers, points on or inside a circle on the XZ plane, and character lookups that turn a
 * string ID into HP, last-hit state or a dummy object. It also looks up controller contexts for a
 * GameObject. Every material setter follows the same pattern: return early on null or empty input,
 * then walk each material of each renderer, optionally filtered by exact shader name. String-ID
 * overloads turn the ID into the ulong ID and forward to the ulong overloads. The context getters
 * write into ref cache fields that the action base classes own.
 */
using UnityEngine;
using System;

public class ArpgAUX
{

    #region 操作Material

    /// <summary>
    /// 设置Material的Shader
    /// </summary>
    /// <param name="_renders">_renders</param>
    /// <param name="_shader">_shader</param>
    /// <param name="_shaderMatchName">可以匹配特定Shader，例如topmatcap_2</param>
    public static void SetMaterialShader(Renderer[] _renders, Shader _shader, string _shaderMatchName = null)
    {
        // A null or empty renderer array, or a null shader, returns before any material is
        // touched.
        if (_renders == null)
        {
            return;
        }

        if (_renders.Length == 0)
        {
            return;
        }

        if (_shader == null)
        {
            return;
        }

        for (int i = 0; i < _renders.Length; i++)
        {
            // Unity's Renderer.materials gives this renderer's own material instances, so edits
            // here affect only this renderer and not the shared asset. Every element of _renders
            // must be non-null.
            Material[] mats = _renders[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                // With no match name, every material gets the shader. Otherwise the material's
                // current shader name must equal _shaderMatchName exactly; == on strings is an
                // ordinal, case-sensitive comparison.
                if (_shaderMatchName == null)
                {
                    mats[j].shader = _shader;
                }
                else
                {
                    if (mats[j].shader.name == _shaderMatchName)
                    {
                        mats[j].shader = _shader;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置Material的Float属性
    /// </summary>
    /// <param name="_renders"></param>
    /// <param name="_PropertyName"></param>
    /// <param name="_value"></param>
    /// <param name="_shaderMatchName"></param>
    public static void SetMaterialPropertyValue(Renderer[] _renders, string _PropertyName, float _value, string _shaderMatchName = null)
    {
        if (_renders == null)
        {
            return;
        }

        if (_renders.Length == 0)
        {
            return;
        }

        // A null or empty property name returns early, the same as string.IsNullOrEmpty.
        if (_PropertyName == null)
        {
            return;
        }

        if (_PropertyName == string.Empty)
        {
            return;
        }

        for (int i = 0; i < _renders.Length; i++)
        {
            Material[] mats = _renders[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                // When a match name is given, the shader filter is applied first and the property
                // check second. A material must pass both before it is written.
                if (_shaderMatchName == null)
                {
                    // HasProperty skips materials whose shader lacks the property. This lets
                    // renderers with mixed shaders be updated in one pass without warnings.
                    if (mats[j].HasProperty(_PropertyName))
                    {
                        mats[j].SetFloat(_PropertyName, _value);
                    }
                }
                else
                {
                    if (mats[j].shader.name == _shaderMatchName)
                    {
                        if (mats[j].HasProperty(_PropertyName))
                        {
                            mats[j].SetFloat(_PropertyName, _value);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置Material的Vector3属性
    /// </summary>
    /// <param name="_renders"></param>
    /// <param name="_PropertyName"></param>
    /// <param name="_value"></param>
    /// <param name="_shaderMatchName"></param>
    public static void SetMaterialPropertyValue(Renderer[] _renders, string _PropertyName, Vector3 _value, string _shaderMatchName = null)
    {
        // Same guards, filter order and HasProperty check as the float overload; only the setter
        // differs (SetVector).
        if (_renders == null)
        {
            return;
        }

        if (_renders.Length == 0)
        {
            return;
        }

        if (_PropertyName == null)
        {
            return;
        }

        if (_PropertyName == string.Empty)
        {
            return;
        }

        for (int i = 0; i < _renders.Length; i++)
        {
            Material[] mats = _renders[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                if (_shaderMatchName == null)
                {
                    if (mats[j].HasProperty(_PropertyName))
                    {
                        mats[j].SetVector(_PropertyName, _value);
                    }
                }
                else
                {
                    if (mats[j].shader.name == _shaderMatchName)
                    {
                        if (mats[j].HasProperty(_PropertyName))
                        {
                            mats[j].SetVector(_PropertyName, _value);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置Material的Color属性
    /// </summary>
    /// <param name="_renders"></param>
    /// <param name="_PropertyName"></param>
    /// <param name="_value"></param>
    /// <param name="_shaderMatchName"></param>
    public static void SetMaterialPropertyValue(Renderer[] _renders, string _PropertyName, Color _value, string _shaderMatchName = null)
    {
        // Same flow as the float overload, writing a Color through SetColor.
        if (_renders == null)
        {
            return;
        }

        if (_renders.Length == 0)
        {
            return;
        }

        if (_PropertyName == null)
        {
            return;
        }

        if (_PropertyName == string.Empty)
        {
            return;
        }

        for (int i = 0; i < _renders.Length; i++)
        {
            Material[] mats = _renders[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                if (_shaderMatchName == null)
                {
                    if (mats[j].HasProperty(_PropertyName))
                    {
                        mats[j].SetColor(_PropertyName, _value);
                    }
                }
                else
                {
                    if (mats[j].shader.name == _shaderMatchName)
                    {
                        if (mats[j].HasProperty(_PropertyName))
                        {
                            mats[j].SetColor(_PropertyName, _value);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置Material的Matrix4x4属性
    /// </summary>
    /// <param name="_renders"></param>
    /// <param name="_PropertyName"></param>
    /// <param name="_value"></param>
    /// <param name="_shaderMatchName"></param>
    public static void SetMaterialPropertyValue(Renderer[] _renders, string _PropertyName, Matrix4x4 _value, string _shaderMatchName = null)
    {
        // Same flow as the float overload, writing a Matrix4x4 through SetMatrix.
        if (_renders == null)
        {
            return;
        }

        if (_renders.Length == 0)
        {
            return;
        }

        if (_PropertyName == null)
        {
            return;
        }

        if (_PropertyName == string.Empty)
        {
            return;
        }

        for (int i = 0; i < _renders.Length; i++)
        {
            Material[] mats = _renders[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                if (_shaderMatchName == null)
                {
                    if (mats[j].HasProperty(_PropertyName))
                    {
                        mats[j].SetMatrix(_PropertyName, _value);
                    }
                }
                else
                {
                    if (mats[j].shader.name == _shaderMatchName)
                    {
                        if (mats[j].HasProperty(_PropertyName))
                        {
                            mats[j].SetMatrix(_PropertyName, _value);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置Material的Texture属性
    /// </summary>
    /// <param name="_renders"></param>
    /// <param name="_PropertyName"></param>
    /// <param name="_value"></param>
    /// <param name="_shaderMatchName"></param>
    public static void SetMaterialPropertyValue(Renderer[] _renders, string _PropertyName, Texture _value, string _shaderMatchName = null)
    {
        // Same flow as the float overload. _value itself is not checked, so a null texture is
        // passed straight to SetTexture.
        if (_renders == null)
        {
            return;
        }

        if (_renders.Length == 0)
        {
            return;
        }

        if (_PropertyName == null)
        {
            return;
        }

        if (_PropertyName == string.Empty)
        {
            return;
        }

        for (int i = 0; i < _renders.Length; i++)
        {
            Material[] mats = _renders[i].materials;
            for (int j = 0; j < mats.Length; j++)
            {
                if (_shaderMatchName == null)
                {
                    if (mats[j].HasProperty(_PropertyName))
                    {
                        mats[j].SetTexture(_PropertyName, _value);
                    }
                }
                else
                {
                    if (mats[j].shader.name == _shaderMatchName)
                    {
                        if (mats[j].HasProperty(_PropertyName))
                        {
                            mats[j].SetTexture(_PropertyName, _value);
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region 数学函数

    /// <summary>
    /// 获取某个角度，某个半径，某个位置的圆周位置
    /// </summary>
    /// <param name="pos">位置</param>
    /// <param name="r">半径</param>
    /// <param name="angle">角度</param>
    /// <returns>圆周位置</returns>
    public static Vector3 GetPostionOnCircle(Vector3 pos, float r, float angle)
    {
        // The angle is converted from degrees to radians. Sin drives x and cos drives z, so 0°
        // lies along +z and 90° along +x. For example, pos (0,0,0), r 2, angle 90 gives sin 1 and
        // cos 0, so the result is (2,0,0). Y is left unchanged.
        double angleHude = Math.PI * angle / 180.0f;
        Vector3 offset = pos;

        offset.x += (float)Math.Sin(angleHude) * r;
        offset.z += (float)Math.Cos(angleHude) * r;
        return offset;
    }

    /// <summary>
    /// 随机获取某个半径，某个位置的圆内位置
    /// </summary>
    /// <param name="pos">位置</param>
    /// <param name="range">半径</param>
    /// <param name="angle">角度</param>
    /// <returns>圆内位置</returns>
    public static Vector3 GetRandomPostionInCircle(Vector3 pos, float range, float angle = -1)
    {
        if (angle < 0.0f)
        {
            angle = UnityEngine.Random.Range(0.0f, 360.0f);
        }

        // insideUnitCircle scaled by range gives a uniformly distributed point within that radius.
        // Its x and y are added to the world x and z, and pos.y is kept.
        Vector2 ranRadiusPos = UnityEngine.Random.insideUnitCircle * range;

        Vector3 offset = pos;
        offset.x += ranRadiusPos.x;
        offset.z += ranRadiusPos.y;

        return offset;
    }

    /// <summary>
    /// 获得LayerGround有效，逻辑地面无效的随机点
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="range"></param>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static Vector3 GetValidRandomPostionInCircle(Vector3 pos, float range, float angle = -1)
    {
        if (angle < 0.0f)
        {
            angle = UnityEngine.Random.Range(0.0f, 360.0f);
        }

        Vector3 posNew = pos;
        double angleHude = Math.PI * angle / 180.0f;

        // Up to 30 samples are tried, and the first one whose XZ is not blocked on the navigation
        // ground layer is returned. If all 30 are blocked, the last sample is returned anyway, so
        // the result alone does not show whether a free point was found.
        const int maxCount = 30;
        for (int i = 0; i < maxCount; i++)
        {
            Vector2 ranRadiusPos = UnityEngine.Random.insideUnitCircle * range;
            posNew.x = pos.x + ranRadiusPos.x;
            posNew.z = pos.z + ranRadiusPos.y;

            if (!NavigationCommon.IsBlockNavLayerGround(posNew.x, posNew.z))
            {
                return posNew;
            }
        }

        return posNew;
    }

    #endregion

    #region 人物类型和技能类型相关

    // characterID -> int
    public static int GetCharacterHP(string characterID)
    {
        // Only the exact empty string short-circuits. Both that and an ID that maps to
        // ErrorUniqueCharacterID return 0, the same value as a character with zero HP.
        if (characterID == string.Empty)
        {
            return 0;
        }

        ulong id = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(characterID);
        if (id == cCharacterManager.ErrorUniqueCharacterID)
        {
            return 0;
        }

        return GameUnit.GetHp(id);
    }

    // 是否为最后一击，判断血量是否小于等于0
    public static bool IsLastHit(string characterID)
    {
        // An empty or unknown ID returns false rather than asking GameUnit.
        if (characterID == string.Empty)
        {
            return false;
        }

        ulong id = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(characterID);
        if (id == cCharacterManager.ErrorUniqueCharacterID)
        {
            return false;
        }

        return GameUnit.IsLastHit(id);
    }

    public static void CreateCharacter(int uiNPCTemplateID, Vector3 kPos)
    {
        if (Player.LocalPlayer != null)
        {
            ViVector3 tmp1 = MathConvert.Convert(kPos);
        }
    }

    public static GameObject GetDummyObjectFromCharacter(ulong _characterID, string dummyObjectName)
    {
        // The character is searched across all groups; an unknown ID returns null instead of a
        // dummy.
        iCharacterControllerBaseInterface character = cCharacterManager.Instance.GetCharacterInAllGroup(_characterID);
        if (character == null)
        {
            return null;
        }

        return character.GetDummyObject(dummyObjectName);
    }

    // 获取Dummy相对于Dummy所属的角色坐标系下的Position和Euler
    public static void GetDummyPositionAndEulerFromCharacter(ulong _characterID, string dummyObjectName, Vector3 _offset, bool _isGround, Vector3 _errorPosition, ref Vector3 _position, ref Vector3 _eulerAngle)
    {
        // The outputs are preset to the caller's error position and a zero rotation. Every early
        // return therefore leaves defined values, and only a found character overwrites them.
        _position = _errorPosition;
        _eulerAngle = Vector3.zero;

        iCharacterControllerBaseInterface character = cCharacterManager.Instance.GetCharacterInAllGroup(_characterID);
        if (character == null)
        {
            return;
        }

        character.GetDummyPositionAndEuler(dummyObjectName, _offset, _isGround, ref _position, ref _eulerAngle);
    }

    public static GameObject GetDummyObjectFromCharacter(string _characterID, string dummyObjectName)
    {
        // The string ID is turned into the ulong ID; an unknown one returns null without a search.
        ulong id = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_characterID);
        if (id == cCharacterManager.ErrorUniqueCharacterID)
        {
            return null;
        }

        return GetDummyObjectFromCharacter(id, dummyObjectName);
    }

    // 获取Dummy相对于Dummy所属的角色坐标系下的Position和Euler
    public static void GetDummyPositionAndEulerFromCharacter(string _characterID, string dummyObjectName, Vector3 _offset, bool _isGround, Vector3 _errorPosition, ref Vector3 _position, ref Vector3 _eulerAngle)
    {
        // The outputs are preset here as well, because the ulong overload is never reached when
        // the ID is invalid.
        _position = _errorPosition;
        _eulerAngle = Vector3.zero;

        ulong id = cCharacterManager.Instance.GetCharacterUlongIDFromStringID(_characterID);
        if (id == cCharacterManager.ErrorUniqueCharacterID)
        {
            return;
        }

        GetDummyPositionAndEulerFromCharacter(id, dummyObjectName, _offset, _isGround, _errorPosition, ref _position, ref _eulerAngle);
    }
    #endregion

    #region 文件找不到，有时候放到这里防止让问题更加复杂化，之后要合并到其他文件里
    public static void CheckSkillController(SkillControllerContext _controller)
    {

    }
    #endregion

    #region 不该放到这里的函数

    public static AIContextExecutorBasic GetAIContextFromMainDispatcher(GameObject _currentOwner, ref GameObject _preOwner, ref AIContextExecutorBasic _preController)
    {
        // A null owner clears both cache refs and returns null. Otherwise the manager is queried
        // on every call and its result is written into _preController; _preOwner is left as it
        // was.
        if (_currentOwner == null)
        {
            _preOwner = null;
            _preController = null;
            return _preController;
        }

        _preController = AIContextManager.Instance.GetAIContextMainDispatcher(_currentOwner);
        return _preController;
    }

    public static AIContextExecutorBasic GetAIContextFromAIController(GameObject _currentOwner, ref GameObject _preOwner, ref AIContextExecutorBasic _preController)
    {
        if (_currentOwner == null)
        {
            _preOwner = null;
            _preController = null;
            return _preController;
        }

        // Same pattern as the main-dispatcher lookup, but it asks for the AI-controller context.
        _preController = AIContextManager.Instance.GetAIContextAIController(_currentOwner);
        return _preController;
    }

    public static SkillControllerContext GetSkillControllerContext(GameObject _currentOwner, ref GameObject _preOwner, ref SkillControllerContext _preController)
    {
        if (_currentOwner == null)
        {
            _preOwner = null;
            _preController = null;
            return _preController;
        }

        // Same pattern, with the skill context coming from SkillControllerContextManager.
        _preController = SkillControllerContextManager.Instance.GetSkillControllerContext(_currentOwner);
        return _preController;
    }

    public static BuffControllerContext GetBuffControllerContext(GameObject _currentOwner, ref GameObject _preOwner, ref BuffControllerContext _preController)
    {
        if (_currentOwner == null)
        {
            _preOwner = null;
            _preController = null;
            return _preController;
        }

        // Same pattern, with the buff context coming from BuffControllerContextManager.
        _preController = BuffControllerContextManager.Instance.GetBuffControllerContext(_currentOwner);
        return _preController;
    }

    public static iCharacterControllerBaseInterface GetCharacterFromMainController(GameObject _currentOwner, ref GameObject _preOwner, ref iCharacterControllerBaseInterface _preController)
    {
        if (_currentOwner == null)
        {
            _preOwner = null;
            _preController = null;
            return _preController;
        }

        // Same pattern, with the character controller looked up by cCharacterManager from its
        // main-controller object.
        _preController = cCharacterManager.Instance.GetCharacterFromMainController(_currentOwner);
        return _preController;
    }
    #endregion
}
