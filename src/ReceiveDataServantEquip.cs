public class ReceiveDataServantEquip : ViReceiveDataNode
{
}
