/*
 * A single tab button bound to an ActivityTabData. Setting data moves the OnSelect and OnTip
 * subscriptions from the old object to the new one, then redraws the tab. OnSelect switches the
 * tab's UIToggle on, and OnTip shows or hides the state icon. Release sets data to null, which
 * unsubscribes and hides the tab.
 */
using UnityEngine;

public class ActivityTabItem : MonoBehaviour
{
    /// <summary>
    /// 对应状态下的背景
    /// </summary>
    public UITexture Bg;

    /// <summary>
    /// 有状态变更时的提示
    /// </summary>
    public UISprite StateIcon;

    public UITexture textureIcon;

    /// <summary>
    /// 标签名称
    /// </summary>
    public UILabel labelName;

    private UIToggle toggleComponent;

    private ActivityTabData _data;
    public ActivityTabData data
    {
        get { return _data; }
        // Handlers are removed from the old data before being added to the new, so assigning the
        // same object again does not subscribe twice.
        set
        {
            if(_data != null)
            {
                _data.OnSelect -= onDataSelect;
                _data.OnTip -= onTipStateChange;
            }

            if(value != null)
            {
                _data = value;
                _data.OnSelect += onDataSelect;
                _data.OnTip += onTipStateChange;
            }
            else
            {
                if (_data != null)
                {
                    _data.OnSelect -= onDataSelect;
                    _data.OnTip -= onTipStateChange;
                }
                _data = null;
            }

            // Runs on every assignment, so a null value hides the tab at once.
            updateView();
        }
    }

    void onDataSelect(ActivityTabData d)
    {
        // The toggle is looked up only when first needed. The Unity null check on this skips the
        // lookup when the component has been destroyed but its handler is still subscribed.
        if (toggleComponent == null && this != null)
        {
            toggleComponent = GetComponent<UIToggle>();
        }

        if (toggleComponent != null)
        {
            toggleComponent.value = true;
        }
    }

    void onTipStateChange(bool bShowTip)
    {
        showTip = bShowTip;
    }

    public bool showTip
    {
        get
        {
            // With no state icon assigned, the tip reads as off and setting it does nothing.
            if(StateIcon == null)
            {
                return false;
            }
            return StateIcon.gameObject.activeSelf;
        }

        set
        {
            if (StateIcon != null)
            {
                NGUITools.SetActive(StateIcon.gameObject, value);
            }
        }
    }

    public bool visible
    {
        get
        {
            return gameObject.activeSelf;
        }

        set
        {
            NGUITools.SetActive(gameObject, value);
        }
    }

    void updateView()
    {
        if(_data == null)
        {
            visible = false;
            return;
        }
        visible = true;
        if(labelName != null)
        {
            labelName.gameObject.SetActive(true);
            labelName.text = data.name;
        }

        if (textureIcon != null)
        {
            textureIcon.textureName = SysInfosVars.GetPNGFileName(data.iconName);
        }

        // The initial tip state comes from ActivityManager; later changes arrive through OnTip.
        showTip = ActivityManager.Instance.CheckTipState(data);
    }

    public void Release()
    {
        data = null;
    }
}
