/*
 * Weapon models all go through the shared GameObjectPoolManager under ResType.T_PlayerWeapon, and
 * Init initialises that same pool. The manager itself is a single instance, created the first time
 * Instance is read.
 */
using UnityEngine;

/// <summary>
/// 角色武器模型：按武器编号得到武器预制体名，从对象池取出与回收武器模型
/// </summary>
public class CharacterWeaponManager
{
    /// <summary>
    /// 武器预制体名的前缀：武器 1001 的预制体名为 "Weapon_1001"
    /// </summary>
    public static readonly string WeaponPrefabPrefix = "Weapon_";

    private static CharacterWeaponManager _mInstance = null;
    public static CharacterWeaponManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new CharacterWeaponManager();
            }
            return _mInstance;
        }
    }

    public void Init()
    {
        GameObjectPoolManager.Instance.Init();
    }

    /// <summary>
    /// Concatenates the prefix and the number, so 7 gives "Weapon_7" and -3 gives "Weapon_-3".
    /// </summary>
    public string WeaponName(int _weaponID)
    {
        return WeaponPrefabPrefix + _weaponID;
    }

    public GameObject GetObject(string _weaponName)
    {
        // A null or empty name returns null without reaching the pool.
        if (string.IsNullOrEmpty(_weaponName))
        {
            return null;
        }
        return GameObjectPoolManager.Instance.GetObject(_weaponName, ResType.T_PlayerWeapon);
    }

    public void Discard(GameObject _weapon)
    {
        if (_weapon == null)
        {
            return;
        }
        // A live weapon is deactivated before it is handed to the pool; one that is already
        // inactive goes straight in.
        if (_weapon.activeSelf)
        {
            _weapon.SetActive(false);
        }
        GameObjectPoolManager.Instance.Discard(_weapon);
    }
}
