/*
 * Shows floating combat text above a character. It looks the character up by ID across all groups
 * and uses the TOP dummy point as the anchor. It then picks a DamageTextDAL call from the display
 * type and, for damage only, from the target's faction. Cure, miss, immunity and absorb texts look
 * the same for both sides.
 */
using UnityEngine;

/// <summary>
/// 伤害飘字：按伤害显示类型和受击方阵营，在角色头顶显示伤害、治疗、闪避、免疫或吸收
/// </summary>
public class DamageDisplayHelper
{
    /// <summary>
    /// Enemies get the white/yellow damage texts, our side the red ones; a character not on the
    /// field shows nothing.
    /// </summary>
    public static void DamageDisplay(ulong _characterID, Faction _faction, DamageDisplayType _type, int _value)
    {
        iCharacterControllerBaseInterface _character = cCharacterManager.Instance.GetCharacterInAllGroup(_characterID);
        if (_character == null)
        {
            return;
        }
        // The position is read once and shared by every branch.
        Vector3 _top = _character.GetDummyPoint(FutterTextType.TOP);
        // Only Faction.ENEMY counts as enemy; every other faction takes the hero branch.
        bool _enemy = _faction == Faction.ENEMY;
        // A display type that has no case below matches nothing and shows nothing.
        switch (_type)
        {
            case DamageDisplayType.DAMAGE_DISPLAY_NORMAL:
                if (_enemy)
                {
                    DamageTextDAL.Instance.PlayEnemyNormalDamageText(_top, _value);
                }
                else
                {
                    DamageTextDAL.Instance.PlayHeroNormalDamageText(_top, _value);
                }
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_CIRTICAL:
                if (_enemy)
                {
                    DamageTextDAL.Instance.PlayEnemyCriticalHitDamageText(_top, _value);
                }
                else
                {
                    DamageTextDAL.Instance.PlayHeroCriticalHitDamageText(_top, _value);
                }
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_CURE:
                DamageTextDAL.Instance.PlayNormalCureText(_top, _value);
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_CURE_CRITICAL:
                DamageTextDAL.Instance.PlayCriticalCureText(_top, _value);
                break;
            // Miss and immunity ignore _value; only the effect or the text is shown.
            case DamageDisplayType.DAMAGE_DISPLAY_MISS:
                DamageTextDAL.Instance.PlayDamageEffect(_top, DamageTextWnd.EffectStyle.MISS);
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_IMMUNITY:
                DamageTextDAL.Instance.PlayImmunityText(_top);
                break;
            case DamageDisplayType.DAMAGE_DISPLAY_ABSORB:
                DamageTextDAL.Instance.PlayAbSorbText(_top, _value);
                break;
        }
    }
}
