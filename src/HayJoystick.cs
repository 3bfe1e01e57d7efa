using UnityEngine;

/// <summary>
/// 虚拟摇杆：挂在界面的摇杆节点上；记录拖动的屏幕位置并算出方向，可隐藏
/// </summary>
public class HayJoystick : MonoBehaviour
{
    private static HayJoystick mInstance = null;

    public static HayJoystick Instance
    {
        get { return mInstance; }
    }

    /// <summary>
    /// 摇杆最大拖动半径（屏幕像素）
    /// </summary>
    public float Radius = 100f;

    private bool mPressed = false;
    private Vector2 mPressPosition;
    private Vector2 mDirection = Vector2.zero;

    /// <summary>
    /// Puts the joystick on the node (once) and makes it the current one.
    /// </summary>
    public static HayJoystick CreateInstance(Transform _root, bool _show)
    {
        if (_root == null)
        {
            return null;
        }
        HayJoystick _joystick = _root.GetComponent<HayJoystick>();
        if (_joystick == null)
        {
            _joystick = _root.gameObject.AddComponent<HayJoystick>();
        }
        mInstance = _joystick;
        _joystick.HideJoyStick(!_show);
        return _joystick;
    }

    void OnDestroy()
    {
        if (mInstance == this)
        {
            mInstance = null;
        }
    }

    public void HideJoyStick(bool _hide)
    {
        gameObject.SetActive(!_hide);
        if (_hide)
        {
            mPressed = false;
            mDirection = Vector2.zero;
        }
    }

    /// <summary>
    /// A press starts dragging at the current pointer position; a release centres the stick.
    /// </summary>
    public void JianghuOnPress(bool _pressed)
    {
        mPressed = _pressed;
        if (_pressed)
        {
            mPressPosition = Input.mousePosition;
        }
        mDirection = Vector2.zero;
    }

    public void UpdateDragging(Vector2 _screenPosition)
    {
        if (!mPressed)
        {
            mPressed = true;
            mPressPosition = _screenPosition;
        }
        Vector2 _delta = _screenPosition - mPressPosition;
        mDirection = Radius > 0f ? Vector2.ClampMagnitude(_delta / Radius, 1f) : Vector2.zero;
    }
}
