public class ReceiveDataMentalBookList : ViReceiveDataNode
{
}
