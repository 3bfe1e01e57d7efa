public class NoticeMessage
{
    public string NoticeID;
    public string Parameter1;
    public string Parameter2;
    public string Parameter3;
    public string Parameter4;
}
