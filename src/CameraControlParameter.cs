/*
 * A scene component holding one set of camera offset, look-at point, field of view, range and
 * optional curve. It registers itself in Start with CameraControlParameterContainer, which decides
 * when and how the values apply.
 */
using UnityEngine;

/// <summary>
/// 场景镜头参数点：放在场景中，角色靠近时镜头按此处的相对位置、注视点和视角调整；启动时登记到镜头参数容器
/// </summary>
public class CameraControlParameter : MonoBehaviour
{
    /// <summary>
    /// 参数组（0 组登记后即生效，其余组需要激活）
    /// </summary>
    public int GroupID = 0;
    public Vector3 CameraRelativelyPosition = Vector3.zero;
    public Vector3 CameraRelativelyLookAt = Vector3.zero;
    public float CameraFov = 45.0f;
    public float Range = 20.0f;
    public AnimationCurve Curve = null;
    public float CurveLenght = 0.0f;

    public bool HasCurve
    {
        // True whenever a curve is assigned, whatever CurveLenght holds.
        get { return Curve != null; }
    }

    void Start()
    {
        CameraControlParameterContainer.Instance.RegisterSceneCameraControlParamter(this);
    }
}
