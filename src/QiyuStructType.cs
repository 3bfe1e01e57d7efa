/// <summary>
/// Enumerates struct kinds; Question is its only member.
/// </summary>
public enum QiyuStructType
{
    Question,
}
