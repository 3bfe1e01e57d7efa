/// <summary>
/// Elite HP bar built on the HP-with-buff bar, adding a colour sprite choice and an element tag.
/// </summary>
public class UIEliteHPComponent : HPBuffComponet
{
    public UIEliteHPComponent()
    {
    }

    public virtual void SetHPStyle(BlockHPColorStyle colorType)
    {
        // The sprite name comes from the stored _colorType: GREEN and BLUE get their own sprites,
        // and any other value uses the red one.
        string name = string.Empty;
        switch(_colorType)
        {
            case((int)BlockHPColorStyle.GREEN):
                name = "hp_green_s";
                break;
            case((int)BlockHPColorStyle.BLUE):
                name = "hp_blue_s";
                break;
            case((int)BlockHPColorStyle.RED):
                name = "hp_red_s";
                break;
            default:
                name = "hp_red_s";
                break;
        }
        _hpDamp.SetHPStyle(name);
    }

    public override void SetElementType(int type)
    {
        // The tag shows only for types above 0. The type is then clamped to the EARTH..WIND range,
        // so an out-of-range value gets the nearest end's icon.
        _eliteObj.gameObject.SetActive(type > 0);
        if (type < (int)HeroElementType.ELEMENT_TYPE_EARTH)
            type = (int)HeroElementType.ELEMENT_TYPE_EARTH;
        else if (type > (int)HeroElementType.ELEMENT_TYPE_WIND)
            type = (int)HeroElementType.ELEMENT_TYPE_WIND;

        _eliteObj.transform.Find("Tag").GetComponent<UISprite>().spriteName = ElementEnumDAL.Instance.GetIcon((HeroElementType)type);
    }
}
