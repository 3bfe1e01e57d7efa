public class RechargeFestivalNode
{
}
