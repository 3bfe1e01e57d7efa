/// <summary>
/// One data row describing how an activity is shown in the UI: its action type, background, icon
/// and banner asset names, plus ShowIndex and TipOnce integers.
/// </summary>
public class ActivityUIConfigStruct : ViSealedData
{
    public ViEnum32<OperatorActionType> ActionType;
    public string ActivityBG;
    public string ActivityIcon;
    public string WordIcon;
    public string UIPrefabName;
    public string BannerBG;
    public string BannerText;
    public string BannerAvatar;
    public int ShowIndex;
    public int TipOnce;
};
