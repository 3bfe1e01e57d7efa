using UnityEngine;
using System;


/// <summary>
/// One option in an NPC dialogue list.
/// </summary>
public class TalkData
{
    /// <summary>
    /// Receives the TalkData of the option that was clicked.
    /// </summary>
    public delegate void OnClickCallBack(TalkData data);

    /// <summary>
    /// 文本ID
    /// 对应 Talk.txt 表格中的文本ID
    /// </summary>
    public int textID;

    /// <summary>
    /// 用户提供的数值
    /// 会在选项被点击的时候, 传给NPCTalkBaseWnd类或者其子类实现的
    /// public virtual void onTalkItemSelected ( int textID, int index, object data )
    /// 函数中
    /// </summary>
    public System.Object data;

    /// <summary>
    /// 点击回调
    /// </summary>
    public OnClickCallBack onClickCallBack;

    /// <summary>
    /// 按钮是否可用
    /// </summary>
    public bool isButtonEnable = true;
}
