/// <summary>
/// 战斗界面提示框的操作: the alert's button values (UIAlertWndCompoent.BUTTON_*): confirm leaves, the skip button
/// clears the scene; the cancel button (2) is neither and goes on fighting.
/// </summary>
public enum cAlertAction
{
    Qualit = 1,
    ClearScene = 4,
}
