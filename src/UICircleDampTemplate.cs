/// <summary>
/// Draws a damped value as a sprite fill. _Init activates the Slider sprite, and after the base
/// binding _BindData sets the fill amount to _getDisplayHP's fraction.
/// </summary>
public class UICircleDampTemplate : UIBaseDampTemplete
{
    UISprite _slider;
    public UICircleDampTemplate()
    {
    }

    protected override void _Init()
    {
        base._Init();
        _slider = transform.Find("Slider").GetComponent<UISprite>();
        _slider.gameObject.SetActive(true);
    }

    void LateUpdate()
    {
        _TryUpdate2();
    }
    protected override void _BindData()
    {
        base._BindData();
        if (_slider != null)
        {
            _slider.fillAmount = _getDisplayHP();
        }
    }
}
