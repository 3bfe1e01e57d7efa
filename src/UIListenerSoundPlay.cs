/*
 * Provides a lazily created singleton whose press handler plays the shared UI click when a press
 * is released. The click is skipped if the released object carries a UIPlaySound with a clip of
 * its own.
 */
using UnityEngine;

/// <summary>
/// 游戏UI声音监听模块
/// </summary>
public class UIListenerSoundPlay
{
    protected static UIListenerSoundPlay _mInstance = null;

    public static UIListenerSoundPlay Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UIListenerSoundPlay();
            }
            return _mInstance;
        }
    }


    //dont used 
    //传递参数的点击
    public void UIEventOnClick(GameObject go)
    {
        UIPlaySound c1 = go.GetComponent<UIPlaySound>();
        if (c1)
        {
        }
        else
        {
        }
    }

    //dont used 
    /// <summary>
    /// 传递参数的拖拽
    /// </summary>
    public void UIEventOnDrag(GameObject go, Vector2 delta)
    {
        UIPlaySound c1 = go.GetComponent<UIPlaySound>();
        if (c1)
        {
        }
        else
        {

        }
    }

    /// <summary>
    /// 按下的声音监听（同时按下拖时只播放按下的声音）
    /// </summary>
    public void UIEventOnPress(GameObject go, bool isPressed)
    {
        //抬起响应
        if (!isPressed)
        {
            //区分按钮类型
            UIPlaySound c1 = go.GetComponent<UIPlaySound>();
            // Only the release reaches this point. Objects with a UIPlaySound that has a clip are
            // skipped, while objects with none, or with an empty clip, get entry 27 of the UI
            // sound table.
            if (c1 && c1.audioClip != null)
            {
                return;
            }
            else
            {
                SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[27]);
            }
        }
    }
}
