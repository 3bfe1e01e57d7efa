public class ReceiveDataRobFightPlayer : ViReceiveDataNode
{
}
