/*
 * A singleton that forwards floating combat text requests to DamageTextWnd.Instance and picks a
 * font style for each kind of event. Numeric requests pass the amount through unformatted.
 * Immunity and absorb messages first read their wording from UI text rows, and PlayDamageEffect
 * sends an image effect instead of text.
 */
using UnityEngine;

public class DamageTextDAL
{
    public DamageTextDAL() { }

    #region 单体实例
    /// <summary>
    /// 单体实例
    /// </summary>
    static DamageTextDAL _mInstance = null;
    public static DamageTextDAL Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new DamageTextDAL();
            }
            return _mInstance;
        }
    }
    #endregion

    /// <summary>
    /// Enemy hits use WHITE for normal and YELLOW for critical. The hero variants below use the two
    /// red styles.
    /// </summary>
    public void PlayEnemyNormalDamageText(Vector3 pos, int damage)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.WHITE, pos, damage);
    }
    
    public void PlayEnemyCriticalHitDamageText(Vector3 pos, int damage)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.YELLOW, pos, damage);
    }

    public void PlayHeroNormalDamageText(Vector3 pos, int damage)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalRed, pos, damage);
    }

    public void PlayHeroCriticalHitDamageText(Vector3 pos, int damage)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.CriticalRed, pos, damage);
    }

    /// <summary>
    /// Cure variants pass the healed amount through the parameter named damage, in the two green
    /// styles.
    /// </summary>
    public void PlayNormalCureText(Vector3 pos, int damage)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NormalGreen, pos, damage);
    }

    public void PlayCriticalCureText(Vector3 pos, int damage)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.CriticalGreen, pos, damage);
    }

    /// <summary>
    /// Uses PlayImageEffect rather than text, with the effect chosen by type.
    /// </summary>
    public void PlayDamageEffect(Vector3 pos, DamageTextWnd.EffectStyle type)
    {
        DamageTextWnd.Instance.PlayImageEffect(pos, type);
    }

    public void PlaySkillText(Vector3 pos, string text, GameObject objPos = null)
    {
    }

    /// <summary>
    /// Shows the given string as is, in NORMAL style, through the string overload of
    /// PlayTextEffect.
    /// </summary>
    public void PlaySkillFailTips(Vector3 pos, string text)
    {
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.NORMAL, pos, text);
    }

    public void PlayImmunityText(Vector3 pos)
    {
        // Text row 185 is shown without formatting, in the same BuffText style as the absorb
        // message.
        string str = UITextDAL.Instance.GetTextName(185);
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.BuffText, pos, str);
    }

    /// <summary>
    /// Text row 184 is used as a format string and absorbedAmount fills its {0} slot. A placeholder beyond {0}
    /// in that row makes string.Format throw FormatException.
    /// </summary>
    public void PlayAbSorbText(Vector3 pos, int absorbedAmount)
    {
        string str = UITextDAL.Instance.GetTextName(184);
        str = string.Format(str, absorbedAmount);
        DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.BuffText, pos, str);
    }
}
