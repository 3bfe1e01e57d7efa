/// <summary>
/// 战斗界面提示框的操作
/// </summary>
public enum cAlertAction
{
    Qualit = 1,
    ClearScene = 2,
}
