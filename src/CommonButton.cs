using UnityEngine;

/// <summary>
/// NGUI button wrapper with a background, label, mask, tip dot and a callback that carries data.
/// </summary>
public class CommonButton : MonoBehaviour
{
    #region bind

    [SerializeField]
    private UISprite m_sprite;

    [SerializeField]
    public UILabel m_label;

    [SerializeField]
    private UISprite m_maskSprite;

    [SerializeField]
    private GameObject m_tipPoint;

    #endregion

    #region Private Method

    /// <summary>
    /// 按钮回调函数
    /// </summary>
    private UIDelegate.Dele<object> m_callback;

    private object m_callbackData;

    #endregion

    #region Public Method

    private GameObject m_buttonObj;

    /// <summary>
    /// SetButtonObj must run before IsActive or the SetActive methods, because m_buttonObj starts
    /// out unset.
    /// </summary>
    public bool IsActive { get { return m_buttonObj.activeSelf; } }

    public void SetActiveTrue()
    {
        if (IsActive == false)
        {
            m_buttonObj.SetActive(true);
        }
    }
    public void SetActiveFalse()
    {
        if (IsActive == true)
        {
            m_buttonObj.SetActive(false);
        }
    }
    /// <summary>
    /// 显示按钮背景
    /// </summary>
    public void ShowBG()
    {
        m_sprite.enabled = true;
    }

    /// <summary>
    /// 隐藏按钮背景
    /// </summary>
    public void HideBG()
    {
        m_sprite.enabled = false;
    }

    /// <summary>
    /// 显示按钮标签
    /// </summary>
    public void ShowLabel()
    {
        m_label.enabled = true;
    }

    /// <summary>
    /// 隐藏按钮标签
    /// </summary>
    public void HideLabel()
    {
        m_label.enabled = false;
    }

    /// <summary>
    /// 显示按钮遮罩
    /// </summary>
    public void ShowMask()
    {
        m_maskSprite.enabled = true;
    }

    /// <summary>
    /// 隐藏按钮遮罩
    /// </summary>
    public void HideMask()
    {
        m_maskSprite.enabled = false;
    }

    /// <summary>
    /// 设置按钮对象
    /// </summary>
    public void SetButtonObj(GameObject obj = null)
    {
        if (obj != null)
        {
            m_buttonObj = obj;
        }
        else
        {
            m_buttonObj = this.gameObject;
        }
    }
    /// <summary>
    /// 设置按钮回调函数
    /// </summary>
    /// <param name="callback"> 按钮回调函数 </param>
    public void SetCallback(UIDelegate.Dele<object> callback, object callbackData)
    {
        m_callback = callback;
        m_callbackData = callbackData;
    }

    /// <summary>
    /// 设置按钮背景
    /// </summary>
    /// <param name="spriteName"> 图片的名字 </param>
    public void SetSprite(string spriteName)
    {
        m_sprite.spriteName = spriteName;
        // MakePixelPerfect resizes the sprite to the size of the new image.
        m_sprite.MakePixelPerfect();
    }

    /// <summary>
    /// 设置按钮标签文字
    /// </summary>
    /// <param name="labelContent"> 按钮标签文字 </param>
    public void SetLabel(string labelContent)
    {
        m_label.text = labelContent;
    }

    /// <summary>
    /// 设置按钮标签位置
    /// </summary>
    /// <param name="pos"> 按钮标签位置 </param>
    public void SetLabelPosition(Vector3 pos)
    {
        m_label.cachedTransform.localPosition = pos;
    }

    /// <summary>
    /// 设置按钮标签枢纽位置
    /// </summary>
    /// <param name="pivot"> 按钮标签枢纽位置 </param>
    public void SetLabelPivot(UIWidget.Pivot pivot)
    {
        m_label.pivot = pivot;
    }

    /// <summary>
    /// 设置按钮标签颜色
    /// </summary>
    /// <param name="Bottom"> 下Color值 </param>
    /// <param name="top"> 上Color值 </param>
    public void SetLabelGradient(Color top, Color bottom)
    {
        m_label.gradientTop = top;
        m_label.gradientBottom = bottom;
    }

    /// <summary>
    /// 设置按钮红点状态
    /// </summary>
    /// <param name="value"> bool值 </param>
    public void SetPointState(bool value)
    {
        m_tipPoint.SetActive(value);
    }

    #endregion

    #region Private Method

    /// <summary>
    /// 按钮按下回调
    /// </summary>
    void OnClick()
    {
        // With no callback set, a click plays no sound and does nothing.
        if (m_callback != null)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)CommonUISound.COMMON_UI_SOUND_CLICK_A], 150, 1f);
            m_callback(m_callbackData);
        }
    }

    #endregion
}
