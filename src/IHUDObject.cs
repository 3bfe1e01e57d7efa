/// <summary>
/// A window panel of the HUD, as the windows add them to themselves.
/// </summary>
public interface IHUDObject
{
}
