public class StrongholdGerneralProperty
{
}
