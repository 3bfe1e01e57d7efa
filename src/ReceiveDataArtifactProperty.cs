public class ReceiveDataArtifactProperty : ViReceiveDataNode
{
}
