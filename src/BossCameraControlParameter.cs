/*
 * Holds start and end camera settings for a boss, under a name. The component registers itself
 * with CameraControlParameterContainer, which decides how the values are used.
 */
using UnityEngine;

/// <summary>
/// 首领镜头参数：按名称登记到镜头参数容器，首领出现时镜头在起止参数之间过渡
/// </summary>
public class BossCameraControlParameter : MonoBehaviour
{
    public string BossCameraName = string.Empty;
    public float BossCameraTranFactor = 0.1f;

    public float CameraRelativelyStartPositionDistance = 7.2f;
    public float CameraRelativelyStartPositionHeight = 6.1f;
    public float CameraRelativelyStartLookAtDistance = 0.0f;
    public float CameraRelativelyStartLookAtHeight = 0.7f;
    public float CameraStartFov = 45.0f;

    public float CameraRelativelyEndPositionDistance = 7.2f;
    public float CameraRelativelyEndPositionHeight = 6.1f;
    public float CameraRelativelyEndLookAtDistance = 0.0f;
    public float CameraRelativelyEndLookAtHeight = 0.7f;
    public float CameraEndFov = 45.0f;

    public float CameraRange = 30.0f;
    public float BossRadius = 1.0f;

    public AnimationCurve Curve = null;
    public float CurveLenght = 0.0f;

    public bool HasCurve
    {
        // True whenever a curve is assigned; CurveLenght plays no part in this.
        get { return Curve != null; }
    }

    void Start()
    {
        // Registration happens in Start, so the container sees this component only from its first
        // enabled frame.
        CameraControlParameterContainer.Instance.RegisterBossCameraControlParamter(this);
    }
}
