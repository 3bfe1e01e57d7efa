public class ReceiveDataPlayerTitleProperty : ViReceiveDataNode
{
    public ViReceiveDataString TitleID;
    public ViReceiveDataString TitleLifeTime;
}
