public class SpaceSectionUnit
{
}
