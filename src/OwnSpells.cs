public class OwnSpells
{
}
