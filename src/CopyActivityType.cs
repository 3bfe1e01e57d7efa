/// <summary>
/// Copy activity kinds; CHAPTER is the only member, with value 0.
/// </summary>
public enum CopyActivityType
{
    CHAPTER,
}
