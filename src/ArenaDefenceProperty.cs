public class ArenaDefenceProperty
{
}
