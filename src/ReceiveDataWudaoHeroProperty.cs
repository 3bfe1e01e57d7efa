public class ReceiveDataWudaoHeroProperty : ViReceiveDataNode
{
}
