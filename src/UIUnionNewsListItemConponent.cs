/*
 * Holds the name, level, VIP, time and news labels and the head texture of one guild news list
 * row.
 */
using UnityEngine;

/// <summary>
/// 帮派动态面板列表项
/// </summary>
public class UIUnionNewsListItemConponent : MonoBehaviour
{
    public UILabel lblName;

    public UILabel lblLevel;

    public UILabel lblVip;

    public UILabel lblTime;

    public UILabel lblNews;

    public UITexture headIcon;

    public void SetData()
    {
    }   
}
