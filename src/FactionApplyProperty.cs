public class FactionApplyProperty
{
}
