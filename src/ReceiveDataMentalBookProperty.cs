public class ReceiveDataMentalBookProperty : ViReceiveDataNode
{
}
