/// <summary>
/// Exposes the inherited UISlider value as an overridable SetValue method.
/// </summary>
public class UISliderHP : UISlider
{
    public UISliderHP()
    {
    }

    public virtual void SetValue(float value)
    {
        this.value = value;
    }
}
