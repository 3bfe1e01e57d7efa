/// <summary>
/// The panel that lists the accounts saved on this device. It holds no controls of its own beyond the sub panel.
/// </summary>
public class AccountManageWndComponent : BaseSubPanelComp
{
}
