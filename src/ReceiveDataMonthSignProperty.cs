public class ReceiveDataMonthSignProperty : ViReceiveDataNode
{
}
