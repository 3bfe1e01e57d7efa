/// <summary>
/// The panel that binds an e-mail address to the account. It holds no controls of its own beyond the sub panel.
/// </summary>
public class BindEmailWndComponent : BaseSubPanelComp
{
}
