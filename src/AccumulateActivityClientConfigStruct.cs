/// <summary>
/// Holds client display settings for an accumulate activity, with no behaviour: UI prefab, banner
/// icon, title and note strings with gradient pairs, reward text, direct type and icon.
/// </summary>
public class AccumulateActivityClientConfigStruct : ViSealedData
{
    public string UIPrefabName;
    public string BannerIcon;
    public string BannerTitle;

    public string BannerTitleGradientTop;
    public string BannerTitleGradientBottom;
    public string BannerNote;
    public string BannerNoteGradientTop;
    public string BannerNoteGradientBottom;
    public string RewardTxt;
    public ViEnum32<TaskDirectType> DirectType;
    public string ActivityIcon;
}
