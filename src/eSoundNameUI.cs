/// <summary>
/// 界面音效在音效名表中的序号
/// </summary>
public enum eSoundNameUI
{
    Hero_Advanced = 20,
    Cari_ChouSi_2 = 21,
}
