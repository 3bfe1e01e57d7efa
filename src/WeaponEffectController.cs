using UnityEngine;

/// <summary>
/// 武器光效控制器：挂在角色模型根上，按武器星级和套装品阶显示模型上对应档位的光效
/// </summary>
public class WeaponEffectController : MonoBehaviour
{
    private WeaponStarEffect.EffectLadder mStarLadder = WeaponStarEffect.EffectLadder.None;
    private SuiteRankEffect.EffectLadder mSuiteLadder = SuiteRankEffect.EffectLadder.None;
    private bool mShow = true;

    private static WeaponEffectController Get(GameObject _root)
    {
        if (_root == null)
        {
            return null;
        }
        WeaponEffectController _controller = _root.GetComponent<WeaponEffectController>();
        if (_controller == null)
        {
            _controller = _root.AddComponent<WeaponEffectController>();
        }
        return _controller;
    }

    /// <summary>
    /// Shows the weapon effect of the star rank and the suite effect of the suite rank on the model.
    /// </summary>
    public static void CheckWeaponSuiteEffect(GameObject _root, HeroStruct _hero, int _starRank, int _suiteRank, bool _uiMode)
    {
        DisplayHeroWeaponEffect(_root, _hero, WeaponStarEffect.ConvertRankToEffectLadder(_starRank));
        DisplaySuiteEffect(_root, _hero, SuiteRankEffect.ConvertRankToEffectLadder(_suiteRank));
    }

    /// <summary>
    /// A monster model shows the weapon and suite effects its table row gives.
    /// </summary>
    public static void CheckWeaponSuiteEffect(GameObject _root, MonsterBasic _monster, bool _uiMode)
    {
        CheckWeaponSuiteEffect(_root, null, _monster.WeaponEffectRank, _monster.SuitEffectRank, _uiMode);
    }

    public static void DisplayHeroWeaponEffect(GameObject _root, HeroStruct _hero, WeaponStarEffect.EffectLadder _ladder)
    {
        WeaponEffectController _controller = Get(_root);
        if (_controller != null)
        {
            _controller.mStarLadder = _ladder;
            _controller.Refresh();
        }
    }

    public static void DisplaySuiteEffect(GameObject _root, HeroStruct _hero, SuiteRankEffect.EffectLadder _ladder)
    {
        WeaponEffectController _controller = Get(_root);
        if (_controller != null)
        {
            _controller.mSuiteLadder = _ladder;
            _controller.Refresh();
        }
    }

    /// <summary>
    /// Hides every weapon and suite effect on the model.
    /// </summary>
    public static void ClearWeaponSuiteEffect(GameObject _root)
    {
        if (_root == null)
        {
            return;
        }
        WeaponEffectController _controller = _root.GetComponent<WeaponEffectController>();
        if (_controller != null)
        {
            _controller.Discard();
        }
    }

    /// <summary>
    /// Shows or hides the current effects without changing their levels.
    /// </summary>
    public void ToggleEffect(bool _show)
    {
        mShow = _show;
        Refresh();
    }

    /// <summary>
    /// Drops both levels, so no effect shows until set again.
    /// </summary>
    public void Discard()
    {
        mStarLadder = WeaponStarEffect.EffectLadder.None;
        mSuiteLadder = SuiteRankEffect.EffectLadder.None;
        Refresh();
    }

    private void Refresh()
    {
        WeaponStarEffect[] _stars = GetComponentsInChildren<WeaponStarEffect>(true);
        for (int i = 0; i < _stars.Length; ++i)
        {
            _stars[i].gameObject.SetActive(mShow && _stars[i].Ladder == mStarLadder && mStarLadder != WeaponStarEffect.EffectLadder.None);
        }
        SuiteRankEffect[] _suites = GetComponentsInChildren<SuiteRankEffect>(true);
        for (int i = 0; i < _suites.Length; ++i)
        {
            _suites[i].gameObject.SetActive(mShow && _suites[i].Ladder == mSuiteLadder && mSuiteLadder != SuiteRankEffect.EffectLadder.None);
        }
    }
}
