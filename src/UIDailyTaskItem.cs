public class UIDailyTaskItem
{
}
