/// <summary>
/// Extends base Init by caching the UISliderHP found under the HP child.
/// </summary>
public class UIRoleComponent : BaseHPTemplete
{
    protected UISliderHP _slider;

    public override void Init()
    {
        base.Init();
        _slider = base.transform.Find("HP").GetComponent<UISliderHP>();
    }
}
