public class MentalBookProperty
{
}
