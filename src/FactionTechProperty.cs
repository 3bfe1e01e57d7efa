public class FactionTechProperty
{
}
