/*
 * Plays a camera animation bound to a character. Awake looks up the camera and Animation among the
 * children when they are not assigned, and switches the camera off. StartCameraMovie switches the
 * camera on and plays the animation. Update waits until the animation stops playing, then switches
 * the camera off and calls the owner's CameraMovieIsEnd once.
 */
using UnityEngine;

/// <summary>
/// 绑定在角色身上的镜头动画：播放时启用自己的相机并播放动画，播完后关闭相机并通知角色
/// </summary>
public class CharacterBindCameraController : MonoBehaviour
{
    public iCharacterControllerBaseInterface Owner;
    public Camera BindCamera;
    public Animation BindAnimation;

    private bool mPlaying = false;

    void Awake()
    {
        if (BindCamera == null)
        {
            BindCamera = GetComponentInChildren<Camera>();
        }
        if (BindAnimation == null)
        {
            BindAnimation = GetComponentInChildren<Animation>();
        }
        if (BindCamera != null)
        {
            BindCamera.enabled = false;
        }
    }

    public void StartCameraMovie()
    {
        if (BindCamera != null)
        {
            BindCamera.enabled = true;
        }
        if (BindAnimation != null)
        {
            BindAnimation.Play();
        }
        mPlaying = true;
    }

    void Update()
    {
        if (!mPlaying)
        {
            return;
        }
        // With no Animation component, the movie ends on the first Update after it starts.
        if (BindAnimation != null && BindAnimation.isPlaying)
        {
            return;
        }
        mPlaying = false;
        if (BindCamera != null)
        {
            BindCamera.enabled = false;
        }
        if (Owner != null)
        {
            Owner.CameraMovieIsEnd();
        }
    }
}
