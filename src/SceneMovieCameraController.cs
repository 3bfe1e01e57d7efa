/*
 * Plays named camera animations in a scene by switching a bound camera and Animation on and off.
 * It also registers itself with cMainCameraManager so other code can reach it.
 */
using UnityEngine;

/// <summary>
/// 场景镜头动画控制器：场景中带动画的镜头，按名称播放镜头动画；播放时启用绑定的相机
/// </summary>
public class SceneMovieCameraController : MonoBehaviour
{
    public Camera BindCamera;
    public Animation BindAnimation;
    public RadialBlurAgent RadialBlurController;

    void Awake()
    {
        if (BindCamera == null)
        {
            // References left empty in the Inspector are looked up on this object and its
            // children. The play and stop methods skip any that are still missing.
            BindCamera = GetComponentInChildren<Camera>();
        }
        if (BindAnimation == null)
        {
            BindAnimation = GetComponentInChildren<Animation>();
        }
        if (RadialBlurController == null)
        {
            RadialBlurController = GetComponentInChildren<RadialBlurAgent>();
        }
        cMainCameraManager.SceneCameraController = this;
    }

    void OnDestroy()
    {
        // Clears the registration only if it still points here, so a controller registered by a
        // later Awake is not lost.
        if (cMainCameraManager.SceneCameraController == this)
        {
            cMainCameraManager.SceneCameraController = null;
        }
    }

    public void PlaySceneCameraMovie(string _movieName)
    {
        if (BindCamera != null)
        {
            BindCamera.enabled = true;
        }
        if (BindAnimation != null)
        {
            BindAnimation.enabled = true;
            BindAnimation.Play(_movieName);
        }
    }

    public void StopSceneCameraMovie()
    {
        if (BindAnimation != null)
        {
            BindAnimation.Stop();
            BindAnimation.enabled = false;
        }
        if (BindCamera != null)
        {
            BindCamera.enabled = false;
        }
    }
}
