public class UIBindData
{
}
