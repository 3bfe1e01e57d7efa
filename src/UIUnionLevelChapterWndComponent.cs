using UnityEngine;

/// <summary>
/// Union stage chapter window panel.
/// </summary>
public class UIUnionLevelChapterWndComponent : BaseWinPanel
{
}
