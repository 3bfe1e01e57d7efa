/// <summary>
/// Kinds of UI sound; a small button click is the only one.
/// </summary>
public enum UISoundType
{
    ClickButtonSmall,
}
