/// <summary>
/// Gives one donation's item cost and the tech experience, money, contribution and count it adds.
/// </summary>
public class TechDonateCostStruct : ViSealedData
{
    public int ItemID;
    public int ItemCount;
    public int AddTechExp;
    public int AddFactionMoney;
    public int AddContribute;
    public int AddDonateCount;
}
