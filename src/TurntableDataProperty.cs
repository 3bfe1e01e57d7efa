public class TurntableDataProperty
{
}
