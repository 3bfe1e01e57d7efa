public class ReceiveDataEquipProperty : ViReceiveDataNode
{
}
