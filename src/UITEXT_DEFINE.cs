/// <summary>
/// Ids of UI texts (UITextStruct rows) used by name.
/// </summary>
public enum UITEXT_DEFINE
{
    OPEN_LEVEL = 100630,    // follows a level number: "... opens at this level"
}
