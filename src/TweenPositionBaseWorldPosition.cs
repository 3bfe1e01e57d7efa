/*
 * Each tween update projects World through camera to screen space (or uses it as-is without a
 * camera), drops z, subtracts ParentPos and adds the from-to offset, so World and ParentPos must
 * be set before the tween runs.
 */
using UnityEngine;

/// <summary>
/// 跟随世界坐标的位置动画：UI元素停在某个世界点的屏幕投影上（减去父节点位置），再在 from 与 to 之间做偏移动画
/// </summary>
public class TweenPositionBaseWorldPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    /// <summary>
    /// 投影世界点使用的相机；为空时直接使用世界点
    /// </summary>
    public new Camera camera;

    private Vector3 mWorld = Vector3.zero;
    private Vector3 mParentPos = Vector3.zero;

    /// <summary>
    /// 跟随的世界点
    /// </summary>
    public Vector3 World
    {
        get { return mWorld; }
        set { mWorld = value; }
    }

    /// <summary>
    /// 父节点在同一坐标系中的位置
    /// </summary>
    public Vector3 ParentPos
    {
        get { return mParentPos; }
        set { mParentPos = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        Vector3 _anchor = camera != null ? camera.WorldToScreenPoint(mWorld) : mWorld;
        _anchor.z = 0f;
        // The offset is a linear blend: with from (0,0,0), to (100,0,0) and factor 0.25 it adds
        // (25,0,0).
        transform.localPosition = _anchor - mParentPos + from * (1f - factor) + to * factor;
    }
}
