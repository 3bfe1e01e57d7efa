public class RechargeFestivalProperty
{
}
