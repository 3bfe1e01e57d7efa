public class ArenaDefencePropertyList
{
}
