public class PayResult
{
}
