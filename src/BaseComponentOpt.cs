/*
 * Base HP bar behaviour for NGUI: Init finds the Slider child and its foreground sprite, then
 * SetMaxHP and SetHP write current divided by max into the slider value. Most other setters are
 * empty hooks for subclasses to override. Init must run before any setter that touches the slider.
 */
using UnityEngine;

public class BaseComponentOpt : MonoBehaviour
{
    protected UISlider Slider;
    protected float _maxHP;
    protected float _currentHP;
    protected UISprite foreground;

    public virtual void Init()
    {
        Slider = base.transform.Find("Slider").GetComponent<UISlider>();
        foreground = Slider.transform.Find("foreground").GetComponent<UISprite>();
    }
    public virtual void SetElite(bool bActive)
    {
    }

    public virtual void SetElementType(int type)
    {
    }

    public virtual void SetHPStyle(int hpStyle)
    {
    }

    /// <summary>
    /// Uses the stored current HP, so setting current 50 and then max 200 shows 0.25.
    /// </summary>
    public virtual void SetMaxHP(int maxHP)
    {
        _maxHP = maxHP;
        Slider.value = _currentHP / _maxHP;
    }

    public virtual void SetHP(float hp)
    {
        _currentHP = hp;
        Slider.value = hp / _maxHP;
    }

    public virtual void SetHPActive(bool active)
    {
    }

    /// <summary>
    /// Stores the value only; the slider moves on the next SetHP or SetMaxHP call.
    /// </summary>
    public virtual void SetDamageHP(int hp)
    {
        _currentHP = hp;
    }

    public void SetShow(bool bIsShow)
    {
        gameObject.SetActive(bIsShow);
    }

    public virtual void SetHPLayerCount(int layCount)
    {

    }

    /// <summary>
    /// Codes 0, 1 and 3 give green, blue and yellow; 2 and any other code give red.
    /// </summary>
    protected virtual string _GetForegroundSpriteName(int color)
    {
        string strSpriteName = "hp_red_s";

        switch (color)
        {
            case 0: //绿
                strSpriteName = "hp_green_s";
                break;
            case 1: //蓝
                strSpriteName = "hp_blue_s";
                break;
            case 3://黄
                strSpriteName = "hp_yellow_s";
                break;
            case 2: //红
                strSpriteName = "hp_red_s";
                break;

            default:
                strSpriteName = "hp_red_s";
                break;
        }

        return strSpriteName;
    }
}
