public class FactionTechPropertyList
{
}
