/// <summary>
/// A window that shows one kind of guide page; the guide managers hide it through this when a
/// guide group ends or the player signs out.
/// </summary>
public interface UIGuidePageTemplateInterface
{
    void hidePage();

    void handleWaitingEvent(string eventName);
}
