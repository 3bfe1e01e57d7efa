/*
 * Drives a UISliderHP bar and a current/max label. SetMaxHP and SetHP move the shown and real
 * values together and redraw at once. SetDamageHP and the three-argument SetHPActive change only
 * the real value; LateUpdate then eases the shown value toward it with SmoothDamp and redraws each
 * frame. Init must run before any setter, because _BindHP reaches the slider's Foreground child.
 */
using UnityEngine;

public class UIMPComponent : MonoBehaviour
{
    protected UISliderHP _slider;
    private UILabel _nameLabel;
    private UILabel _hpLabel;
    private bool _isEnemy;

    public virtual void Init()
    {
        _slider = transform.Find("HP").GetComponent<UISliderHP>();
        _hpLabel = transform.Find("HP/Label").GetComponent<UILabel>();
    }

    public virtual void SetMaxHP(int maxHP)
    {
        _maxHP = maxHP;
        _displayHP = maxHP;
        _currentHP = maxHP;
        _BindHP();
    }

    public virtual void SetHP(int hp)
    {
        _currentHP = hp;
        _displayHP = hp;
        _BindHP();
    }

    public virtual void SetDamageHP(int hp)
    {
        _currentHP = hp;
    }

    public void SmoothDampStart()
    {

    }

    public void SetHP(int hp, bool isEnemy)
    {
        _BindHP(isEnemy);
        SetHP(hp);
    }

    public void SetHPActive(int hp, bool isEnemy, bool bActive)
    {
        _BindHP(isEnemy);
        _currentHP = hp;
        if (_slider != null)
        {
            _slider.gameObject.SetActive(bActive);
        }
    }

    public void SetHPActive(bool bActive)
    {
        if (_slider != null)
        {
            _slider.gameObject.SetActive(bActive);
        }
    }

    /// <summary>
    /// Enemies get the Pet_MP foreground sprite and everyone else gets Player_HP.
    /// </summary>
    public void SetHPStyle(bool isEnemy)
    {
        _isEnemy = isEnemy;
        if (_isEnemy)
        {
            _slider.transform.Find("Foreground").GetComponent<UISprite>().spriteName = "Pet_MP";
        }        
        else
        {
            _slider.transform.Find("Foreground").GetComponent<UISprite>().spriteName = "Player_HP";
        }
    }

    private void _BindHP(bool isEnemy)
    {
    }


    private int _currentHP = 100;
    private int _displayHP = 100;
    private int _maxHP = 100;
    private bool mDisplayDamageNumFlag;
    private string DamageNumString = "0";
    public static readonly float MaxDamageNum = 30;
    public float DamageNumsmoothTime = 0.2f;
    public float bloodsmoothTime = 0.2f;
    private float mCurrentHeight;
    private float DamageVelocity;
    private float bloodyVelocity;

    private void LateUpdate()
    {
        // The SmoothDamp result is cut to an int. A shown value more than 2 below the real one
        // snaps straight up, so healing from 40 to 100 jumps at once, while damage from 100 to 40
        // eases down over roughly bloodsmoothTime.
        if (_displayHP != _currentHP)
        {
            _displayHP = (int)Mathf.SmoothDamp(_displayHP, _currentHP, ref bloodyVelocity, bloodsmoothTime);
            if (_displayHP < _currentHP - 2)
            {
                _displayHP = _currentHP;
            }
            // At zero or below, the bar snaps to the real value so it empties without easing.
            if (_currentHP <= 0)
            {
                _displayHP = _currentHP;
            }
            _BindHP();

        }
        if (mDisplayDamageNumFlag)
        {
            mCurrentHeight = Mathf.SmoothDamp(mCurrentHeight, MaxDamageNum, ref DamageVelocity, DamageNumsmoothTime);
            if (mCurrentHeight > MaxDamageNum - 0.5f)
            {
                mDisplayDamageNumFlag = false;
                mCurrentHeight = 0;
            }
        }
    }

    private void _BindHP()
    {
        if (_slider != null)
        {
            _slider.SetValue(_getDisplayHP());
        }

        if (_hpLabel != null)
        {
            _hpLabel.text = string.Format("{0}/{1}", _currentHP, _maxHP);
        }

        // Foreground is hidden only at exactly 0 HP; any other value, negative ones included,
        // shows it.
        if (_currentHP == 0)
        {
            _slider.transform.Find("Foreground").gameObject.SetActive(false);
        }
        else
        {
            _slider.transform.Find("Foreground").gameObject.SetActive(true);

        }
    }

    /// <summary>
    /// Fraction of the shown HP; for example, 75 of 100 gives 0.75.
    /// </summary>
    private float _getDisplayHP()
    {
        return _displayHP / (float)_maxHP;
    }
}
