public class SpaceSectionUnitManager
{
}
