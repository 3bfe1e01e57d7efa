/// <summary>
/// The dialog that asks before switching to another server's lobby. It holds no controls of its own beyond the sub panel.
/// </summary>
public class DialogSwitchLobby : BaseSubPanelComp
{
}
