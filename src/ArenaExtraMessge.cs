public class ArenaExtraMessge
{
}
