/// <summary>
/// Holds the nested ATKType enum, whose only member PhyAtk has value 0.
/// </summary>
public class ForcesAvatarData
{
    public enum ATKType
    {
        PhyAtk,
    }
}
