/// <summary>
/// Ids of UI texts (UITextStruct rows) that the windows read by name. The code gives no row
/// number, so the member keeps its implicit value.
/// </summary>
public enum _allTextType
{
    ENUM_TOWER_NPC_TALK_TIP,
}
