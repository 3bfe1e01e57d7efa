/// <summary>
/// Nests the AIType enum, which lists the two AI kinds by number.
/// </summary>
public class AIAlgorithmDefine
{
    public enum AIType
    {
        NPCAI_NORMAL = 0,
        NPCAI_TELDEVIO = 1,
    }
}
