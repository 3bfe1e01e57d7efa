/// <summary>
/// The entities panel of the copy (level) window; the prefab holds what it shows.
/// </summary>
public class EnitiesComponent : BaseSubPanelComp
{
}
