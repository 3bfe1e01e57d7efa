/*
 * Singleton that sets up and drives the game's main camera. Init instantiates the main camera and
 * battle ship camera prefabs and keeps them across scene loads. It caches the proxy controller,
 * its Camera, the smooth-follow component and the PlayMakerFSM into static fields that most other
 * methods read, so Init must run first. Victory shots, shakes and restores work by sending named
 * events and parameters to that FSM, while position, FOV and enabling go through the proxy. A
 * separate scene movie camera, assigned through SceneCameraController, plays scripted movies and
 * takes priority in CurrentActiveCamera.
 */
using UnityEngine;

//-----------------------------------------------------------------
//	cMainCameraManager
//	用于摄像机的移动、摄像机的动作控制
//-----------------------------------------------------------------
public class cMainCameraManager
{
    // ********** static & const define begin	 ********** //
    public static readonly string mCameraLookPointName = "CameraLookPoint";
    public static readonly string mCameraPositionName = "CameraPosition";
    public static readonly string mMainCameraContorllerAssetName = "MainCamera";
    public static readonly string mMainCameraObjectName = "MainCamera";
    public static readonly string mMainCameraMoveObjectName = "Move";
    public static readonly string mMovieCameraObjectName = "MovieCamera";
    public static readonly string mBattleShipAssertName = "BattleShipCamara";

    public static readonly string CameraMovieIDFsmName_Mode0 = "CameraMovie_MovieID_Mode0";
    public static readonly string CameraMovieIDFsmName_Mode1 = "CameraMovie_MovieID_Mode1";
    public static readonly string CameraMovieIDFsmName_Mode2 = "CameraMovie_MovieID_Mode2";

    /// <summary>
    /// Names of FSM variables written through PMHelper.SetFsmParamter; they have to match the
    /// variable names in the main camera's PlayMakerFSM.
    /// </summary>
    public static readonly string CenterPosition_Vector3 = "CenterPosition";
    public static readonly string CenterPositionLocal_Vector3 = "CenterPositionLocal";
    public static readonly string RadiusFactor_Float = "RadiusFactor";

    /// <summary>
    /// ShakeCamera writes ShakeCameraCount and StopShakeCamera resets it to 0;
    /// RestoreCameraToStandard sends RestoreCameraToStandard_Event.
    /// </summary>
    public static readonly string ShakeCameraCount_int = "ShakeCameraCount";
    public static readonly string RestoreCameraToStandard_Event = "RestoreCameraToStandard_Event";

    public static readonly string CameraMovie_PlayerEnterScene_Mode0 = "CameraMovie_PlayerEnterScene_Mode0";
    public static readonly string CameraMovie_PlayerEnterScene_Mode1 = "CameraMovie_PlayerEnterScene_Mode1";
    public static readonly string CameraMovie_PlayerEnterScene_Mode2 = "CameraMovie_PlayerEnterScene_Mode2";

    public static readonly string CameraSpecialAction_Mode0 = "CameraSpecialAction_Mode0";
    public static readonly string CameraSpecialAction_Mode1 = "CameraSpecialAction_Mode1";
    public static readonly string CameraSpecialAction_Mode2 = "CameraSpecialAction_Mode2";
    public static readonly string CameraSpecialAction_Mode3 = "CameraSpecialAction_Mode3";
    public static readonly string CameraSpecialAction_BossDead = "CameraSpecialAction_BossDead";

    public static readonly string CameraAction_Victory_Event = "CameraAction_Victory_Event";

    /// <summary>
    /// Selected by the mode argument of PlayCameraVictory, with 0 to 3 mapping to these four names.
    /// </summary>
    public static readonly string CameraAction_Victory_Mode0 = "CameraAction_Victory_Mode0";
    public static readonly string CameraAction_Victory_Mode1 = "CameraAction_Victory_Mode1";
    public static readonly string CameraAction_Victory_Mode2 = "CameraAction_Victory_Mode2";
    public static readonly string CameraAction_Victory_Mode3 = "CameraAction_Victory_Mode3";

    private static readonly string mShakeActionModuleName = "ShakeAction";
    // ********** static & const define end    ********** //



    // ********** field & property define begin	********** //
    private static GameObject mMainCameraHierarchyRootGameObjectRef = null;
    private static GameObject BattleShipCamaraRef = null;

    public GameObject CameraHierarchyRoot { get { return mMainCameraHierarchyRootGameObjectRef; } }
    public Transform MainCameraTransform { get { return mMainCamera.transform; } }
    public static Camera mMainCamera = null;
    public static Camera MainCamera { get { return mMainCamera; } }

    public static GameObject BattleShipCamarac
    {
        get { return BattleShipCamaraRef; }
    }
    /// <summary>
    /// Returns the BattleShipCamara component that Init adds to the ship camera object, or null
    /// before Init.
    /// </summary>
    public static BattleShipCamara ShipCamara
    {
        get 
        {
            return BattleShipCamaraRef != null ? BattleShipCamaraRef.GetComponent<BattleShipCamara>() : null;
        }
    }

    public static GameObject mMainCameraPositionDummy = null;
    public static GameObject mMainCameraLookAtDummy = null;

    public static GameObject MainCameraPosition { get { return mMainCameraPositionDummy; } }

    /// <summary>
    /// Init fills CameraSmoothFollowController and mCameraProxyController. On low memory it
    /// destroys and nulls the blur components if they are set.
    /// </summary>
    public static CameraSmoothFollow CameraSmoothFollowController = null;
    public static RadialBlurAgent RadialBlurController = null;
    public static MotionBlur BlurController = null;
    public static CameraProxyController mCameraProxyController = null;

    /// <summary>
    /// Found in the camera hierarchy by Init; every FSM event and parameter for camera actions goes
    /// through it.
    /// </summary>
    public static PlayMakerFSM mMainCameraFsmController = null;
    public static PlayMakerFSM MainCameraFsmController { get { return mMainCameraFsmController; } }

    /// <summary>
    /// Toggles the first Camera found under the smooth-follow controller. Does nothing if the
    /// proxy, the follow controller or the camera is missing.
    /// </summary>
    public static void EnableFollowCamera(bool value)
    {
        if(null != mCameraProxyController)
        {
            if(null != mCameraProxyController.CameraSmoothFollowController)
            {
                Camera camera = mCameraProxyController.CameraSmoothFollowController.GetComponentInChildren<Camera>();
                if(camera != null)
                    camera.enabled = value;
            }
        }
    }

    public static void SetFlowCharacter(bool bIsFlow)
    {
        if (null != mCameraProxyController)
        {
            if (null != mCameraProxyController.CameraSmoothFollowController)
            {
                mCameraProxyController.CameraSmoothFollowController.m_bIsFlowCharacter = bIsFlow;
            }
        }
    }

    public static void SetEnableFieldViewAutoFit(bool bIsAuto)
    {
        if (null != mCameraProxyController)
        {
            mCameraProxyController.EnableFieldViewAutoFit = bIsAuto;
        }
    }

    public static GameObject m_ObjCameraDummyPos;
    private static SceneMovieCameraController mSceneCameraController = null;

    public GameObject mMovieCamera = null;
    /// <summary>
    /// Set while a victory shot runs. ShakeCamera refuses to shake while it is true, and
    /// StopCameraVictory clears it.
    /// </summary>
    public static bool VictoryMovieIsProcess = false;
    // ********** field & property define end    ********** //

    public static SceneMovieCameraController SceneCameraController
    {
        get { return mSceneCameraController; }
        set { mSceneCameraController = value; }
    }

    #region special action interface
    /// <summary>
    /// Restarts the radial blur with new timing: disabling and then re-enabling puts the component
    /// through a disable and enable cycle even if it was already playing. Runs only at the high
    /// render quality level and only when a blur component is set.
    /// </summary>
    public void PlayRadialBlurEffect(float durationTime = 3.0f,
                                     float blurFadeinTime = 1.0f,
                                     float blurFadeOutTime = 0.0f,
                                     float blurStrength = 0.8f)
    {
        if (!RenderQualityManager.IsHighLevel())
            return;
        if (RadialBlurController != null)
        {
            if (RadialBlurController.enabled == true)
                RadialBlurController.enabled = false;

            RadialBlurController.durationTime = durationTime;
            RadialBlurController.blurFadeinTime = blurFadeinTime;
            RadialBlurController.blurFadeOutTime = blurFadeOutTime;
            RadialBlurController.blurStrength = blurStrength;

            if (RadialBlurController.enabled == false)
                RadialBlurController.enabled = true;
        }
    }

    /// <summary>
    /// Forwarded to the follow controller, only at the high render quality level; the boss death
    /// action calls it with these defaults.
    /// </summary>
    public void	 PlayMotionBlurEffect(float blurAmount = 0.8f, bool _extraBlur = false, float _fadeOutSpeed = 0.6f)
    {
        if (!RenderQualityManager.IsHighLevel())
            return;
        if (CameraSmoothFollowController != null)
        {
            CameraSmoothFollowController.PlayMotionBlurEffect(blurAmount, _extraBlur, _fadeOutSpeed);
        }
    }

    public void SetCameraFov(float fov)
    {
        if (mCameraProxyController != null)
        {
            mCameraProxyController.SetCameraFov(fov);
        }
    }

    /// <summary>
    /// Culling mask saved from the main camera by the first Init. The value -11 marks it as not yet
    /// captured, and ResetCamera restores the mask only after it has been captured.
    /// </summary>
    private int m_nCameraMask = -11;

    /// <summary>
    /// 是否显示角色
    /// </summary>
    public bool m_bIsShowRole = true;

    /// <summary>
    /// 是否显示场景
    /// </summary>
    public bool m_bIsShowScene = true;

    /// <summary>
    /// Chooses a mask from this flag and the stored scene flag. Role and scene restores the saved
    /// mask, role only shows the dynamic-light layer, and scene only shows the hidden-scene-node
    /// layer. Neither gives mask 1, which is layer 0 alone. The flag is stored only when a main
    /// camera exists.
    /// </summary>
    public void CameraShowRole(bool bIsShowRole)
    {
        if (null != MainCamera)
        {
            if (bIsShowRole)
            {
                if (m_bIsShowScene)
                {
                    MainCamera.cullingMask = m_nCameraMask;
                }
                else
                {
                    MainCamera.cullingMask = 1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight);
                }
            }
            else
            {
                if (m_bIsShowScene)
                {
                    MainCamera.cullingMask = 1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_SceneNodeHidden);
                }
                else
                {
                    MainCamera.cullingMask = 1;
                }
            }

            m_bIsShowRole = bIsShowRole;
        }
    }

    /// <summary>
    /// Mirror of CameraShowRole, keyed on the scene flag. Both shown sets -1, every layer bit,
    /// rather than the saved mask. Role without scene ORs the mUnityLayer_DynamicLight,
    /// mUnityLayer_Unkown and mUnityLayer_Default bits, e.g. layers 8, 9 and 0 would give 256|512|1
    /// = 769.
    /// </summary>
    public void CameraShowScene(bool bIsShowScene)
    {
        if (null != MainCamera)
        {
            if (bIsShowScene)
            {
                if (m_bIsShowRole)
                {
                    MainCamera.cullingMask = -1;
                }
                else
                {
                    MainCamera.cullingMask = 1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_SceneNodeHidden);
                }
            }
            else
            {
                if (m_bIsShowRole)
                {
                    MainCamera.cullingMask =  (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_DynamicLight)) | 
                                                    (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Unkown)) | 
                                                    (1 << LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Default));
                }
                else
                {
                    MainCamera.cullingMask = 1;
                }
            }
            m_bIsShowScene = bIsShowScene;
        }
    }

    /// <summary>
    /// Both getters return Vector3.zero when there is no proxy, which callers cannot tell apart
    /// from a real zero offset.
    /// </summary>
    public Vector3 GetCameraRelativelyPosition()
    {
        if (mCameraProxyController != null)
        {
            return mCameraProxyController.GetCameraRelativelyPosition();
        }
        return Vector3.zero;
    }

    public Vector3 GetCameraRelativelyLookAt()
    {
        if (mCameraProxyController != null)
        {
            return mCameraProxyController.GetCameraRelativelyLookAt();
        }
        return Vector3.zero;
    }

    public void	SetCameraRelativelyPosition(Vector3	_relativelyPosition)
    {
        if (mCameraProxyController != null)
        {
            mCameraProxyController.SetCameraRelativelyPosition(_relativelyPosition);
        }
    }

    public void SetCameraMoveSpeed(float fSpeed)
    {
        if (mCameraProxyController != null)
        {
            mCameraProxyController.SetCameraMoveSpeed(fSpeed);
        }
    }

    public void SetCameraRelativelyLookAt(Vector3 _relativelyLookAt)
    {
        if (mCameraProxyController != null)
        {
            mCameraProxyController.SetCameraRelativelyLookAt(_relativelyLookAt);
        }
    }

    public void SetCameraRelatively(Vector3 _relativelyPosition, Vector3 _relativelyLookAt)
    {
        if (mCameraProxyController != null)
        {
            mCameraProxyController.SetCameraRelatively(_relativelyPosition, _relativelyLookAt);
        }
    }

    /// <summary>
    /// Needs Init to have set the proxy, which is dereferenced here without a null check, as in the
    /// other unguarded forwarders.
    /// </summary>
    public void NeedResetCamera()
    {
        mCameraProxyController.NeedResetCamera();
    }

    public void SetChallengeCameraFollowAngle(float _eulerAngleYDelta)
    {
        mCameraProxyController.SetChallengeCameraFollowAngle(_eulerAngleYDelta);
    }

    /// <summary>
    /// Leaves a camera movie. It restores the standard camera through the FSM and the proxy, turns
    /// smooth follow back on and shows the HUD target if the battle HUD has one.
    /// </summary>
    public void StopCameraMovie()
    {
        DelinkCameraRoot();
        RestoreCameraToStandard();

        if (!CameraSmoothFollowController.enabled)
        {
            CameraSmoothFollowController.enabled = true;
        }
        if (AllWndInstance.Instance.BattleWndInstance.HudComp != null)
        {
            AllWndInstance.Instance.BattleWndInstance.HudComp.ShowTarget(true);
        }

    }

    /// <summary>
    /// Hands the camera from smooth follow to the FSM. The player's "center" dummy position becomes
    /// CenterPosition, then the mode picks the event, e.g. mode 2 sends CameraAction_Victory_Mode2.
    /// A mode outside 0 to 3 sends nothing but still sets VictoryMovieIsProcess, which blocks
    /// shakes until StopCameraVictory.
    /// </summary>
    public void PlayCameraVictory(int mode = 0)
    {
        if (CameraSmoothFollowController.enabled)
        {
            CameraSmoothFollowController.enabled = false;
        }

        if (cCharacterManager.Instance.Player != null)
        {
            GameObject center = cCharacterManager.Instance.Player.GetDummyObject("center");
            if (center != null)
            {
                PMHelper.SetFsmParamter(mMainCameraFsmController, CenterPosition_Vector3, center.transform.position);
            }

            if (cCharacterManager.Instance.Player.Root != null)
            {
                SyncCameraRootToObject(cCharacterManager.Instance.Player.Root);
            }
        }
        switch (mode)
        {
            case 0:
                PMHelper.SendEvent(mMainCameraFsmController, CameraAction_Victory_Mode0);
                break;
            case 1:
                PMHelper.SendEvent(mMainCameraFsmController, CameraAction_Victory_Mode1);
                break;
            case 2:
                PMHelper.SendEvent(mMainCameraFsmController, CameraAction_Victory_Mode2);
                break;
            case 3:
                PMHelper.SendEvent(mMainCameraFsmController, CameraAction_Victory_Mode3);
                break;
        }
        VictoryMovieIsProcess = true;
    }

    /// <summary>
    /// Clears the victory flag first so shakes are allowed again, then restores the standard camera
    /// and re-enables smooth follow.
    /// </summary>
    public void StopCameraVictory()
    {
        VictoryMovieIsProcess = false;
        RestoreCameraToStandard();
        if (!CameraSmoothFollowController.enabled)
        {
            CameraSmoothFollowController.enabled = true;
        }
    }

    /// <summary>
    /// Same restart sequence as PlayRadialBlurEffect, applied to the scene movie camera's own blur
    /// agent. Returns without effect below high quality or without a scene camera controller.
    /// </summary>
    public void SceneCameraPlayRadialBlurEffect(float durationTime = 3.0f,
                                         float blurFadeinTime = 1.0f,
                                         float blurFadeOutTime = 0.0f,
                                         float blurStrength = 0.8f)
    {
        if (!RenderQualityManager.IsHighLevel())
            return;
        if (SceneCameraController == null)
            return;

        RadialBlurAgent sceneRadialBlurAgent = SceneCameraController.RadialBlurController;

        if (sceneRadialBlurAgent != null)
        {
            if (sceneRadialBlurAgent.enabled == true)
                sceneRadialBlurAgent.enabled = false;

            sceneRadialBlurAgent.durationTime = durationTime;
            sceneRadialBlurAgent.blurFadeinTime = blurFadeinTime;
            sceneRadialBlurAgent.blurFadeOutTime = blurFadeOutTime;
            sceneRadialBlurAgent.blurStrength = blurStrength;

            if (sceneRadialBlurAgent.enabled == false)
                sceneRadialBlurAgent.enabled = true;
        }
    }

    /// <summary>
    /// Position is set before LookAt, because LookAt computes the rotation from the transform's
    /// current position toward the target.
    /// </summary>
    public void SetSceneMovieCameraParameter(Vector3 _position, Vector3 _lookAt)
    {
        if (SceneCameraController != null)
        {
            SceneCameraController.transform.position = _position;
            SceneCameraController.transform.LookAt(_lookAt);
        }
    }

    public void ManualActiveSceneMovieCamera()
    {
        if (SceneCameraController != null)
        {
            if (SceneCameraController.BindCamera != null)
            {
                if (!SceneCameraController.BindCamera.enabled)
                {
                    SceneCameraController.BindCamera.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// The bound animation is disabled only when a bound camera exists; with BindCamera null
    /// nothing is touched.
    /// </summary>
    public void ManualDeactiveSceneMovieCamera()
    {
        if (SceneCameraController != null)
        {
            if (SceneCameraController.BindCamera != null)
            {
                if (SceneCameraController.BindCamera.enabled)
                {
                    SceneCameraController.BindCamera.enabled = false;
                }
                if (SceneCameraController.BindAnimation.enabled)
                {
                    SceneCameraController.BindAnimation.enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Disables the main camera through the proxy before the scene movie starts, then hides the
    /// input markers. Does nothing without a scene camera controller.
    /// </summary>
    public void PlaySceneCameraMovie(string _movieName)
    {
        if (SceneCameraController != null)
        {
            mCameraProxyController._SetMainCameraEnabled(false);
            SceneCameraController.PlaySceneCameraMovie(_movieName);
            UseInputFlagManager.HideDrogMove();
            UseInputFlagManager.HideMoveTargetFlag();
            UseInputFlagManager.HideAttackFlag();
            UseInputFlagManager.HideAllFlag();
            UseInputFlagManager.HideDrogFlag();
            UseInputFlagManager.HideJiHuo();
        }
    }

    /// <summary>
    /// Turns the main camera back on and stops the movie; the markers hidden by
    /// PlaySceneCameraMovie are not shown again here.
    /// </summary>
    public void StopSceneCameraMovie()
    {
        if (SceneCameraController != null)
        {
            mCameraProxyController._SetMainCameraEnabled(true);
            SceneCameraController.StopSceneCameraMovie();
        }
    }

    /// <summary>
    /// Like StopCameraMovie, but instead of showing the HUD target it calls Actived_Command on the
    /// player when one exists.
    /// </summary>
    public void StopCameraAction()
    {
        DelinkCameraRoot();
        RestoreCameraToStandard();

        if (!CameraSmoothFollowController.enabled)
        {
            CameraSmoothFollowController.enabled = true;
        }
        if (cCharacterManager.Instance.Player != null)
        {
            cCharacterManager.Instance.Player.Actived_Command();
        }
    }

    /// <summary>
    /// Restores in two places: the FSM receives its restore event and the proxy resets its own
    /// state. Requires Init.
    /// </summary>
    public void RestoreCameraToStandard()
    {
        PMHelper.SendEvent(mMainCameraFsmController, RestoreCameraToStandard_Event);
        mCameraProxyController.RestoreCameraToStandard();
    }

    /// <summary>
    /// Touches only the proxy, not the FSM. The saved mask is put back unless a big skill is in
    /// progress. The field of view is set to 50 whenever a camera exists and a mask has been saved.
    /// </summary>
    public void ResetCamera()
    {
        if(null != mCameraProxyController)
        {
            mCameraProxyController.RestoreCameraToStandard();
        }
        if (null != MainCamera && m_nCameraMask != -11)
        {
            if (!cCharacterManager.Instance.InBigSkill())
            {
                MainCamera.cullingMask = m_nCameraMask;
            }
            //老的恢复摄像机fov参数
            MainCamera.fieldOfView = 50;
        }
    }

    public void ActiveMainCamera()
    {
        //调用CameraProxyController来开启相机功能
        mCameraProxyController.ActiveCamera();
    }

    public void DeactiveMainCamera()
    {
        mCameraProxyController.DectivedCamera();
    }

    public void StartFloatMovedMode()
    {
        CameraSmoothFollowController.StartFloatMovedMode();
    }

    public void StopFloatMovedMode()
    {
        if (CameraSmoothFollowController != null)
        {
            CameraSmoothFollowController.StopFloatMovedMode();
        }
    }

    /// <summary>
    /// Zeroes the shake count and disables the FSM so it stops driving the camera. It then stops
    /// any Animation playing on the FSM's object, which is expected to carry one.
    /// </summary>
    public void StopShakeCamera()
    {
        PMHelper.SetFsmParamter(mMainCameraFsmController, ShakeCameraCount_int, 0);
        MainCameraFsmController.enabled = false;
        Animation anim = MainCameraFsmController.transform.GetComponent<Animation>();
        if (anim.isPlaying)
        {
            anim.Stop();
        }
    }

    /// <summary>
    /// Skipped while a victory shot runs. Re-enables the FSM that StopShakeCamera turns off, writes
    /// the count and sends an event built from the id, e.g. modeID 2 sends
    /// CameraEvent_Shake_Mode_2.
    /// </summary>
    public void ShakeCamera(int modeID, int _shakeCount = 0)
    {
        if (mShakeActionModuleName == null)
            return;
        if (VictoryMovieIsProcess)
            return;

        if (!MainCameraFsmController.enabled)
        {
            MainCameraFsmController.enabled = true;
        }
        // Using the value itself as the upper bound means this only raises negatives to 0: -3
        // becomes 0, while 5 stays 5.
        _shakeCount = Mathf.Clamp(_shakeCount, 0, _shakeCount);
        PMHelper.SetFsmParamter(mMainCameraFsmController, ShakeCameraCount_int, _shakeCount);

        string eventName = "CameraEvent_Shake_Mode_" + modeID.ToString();
        PMHelper.SendEvent(mMainCameraFsmController, eventName);
    }
    #endregion

    /// <summary>
    /// Must run before the camera methods are used. Each call instantiates fresh copies of both
    /// prefabs and overwrites the static references.
    /// </summary>
    public void Init()
    {
        //init api's camera gameobject
        mMainCameraHierarchyRootGameObjectRef = MonoBehaviour.Instantiate(Resources.Load<GameObject>(mMainCameraContorllerAssetName), Vector3.zero, Quaternion.identity) as GameObject;
        BattleShipCamaraRef = MonoBehaviour.Instantiate(Resources.Load<GameObject>(mBattleShipAssertName), Vector3.zero, Quaternion.identity) as GameObject;

        // Both roots survive Unity scene loads, so the camera setup persists between scenes.
        GameObject.DontDestroyOnLoad(mMainCameraHierarchyRootGameObjectRef);
        GameObject.DontDestroyOnLoad(BattleShipCamaraRef);

        // This added component is what the ShipCamara property returns.
        BattleShipCamara ship = BattleShipCamaraRef.AddComponent<BattleShipCamara>();

        // The camera parts that the rest of the class reads come from the loaded hierarchy.
        mCameraProxyController = mMainCameraHierarchyRootGameObjectRef.GetComponentInChildren<CameraProxyController>();
        mMainCamera = mCameraProxyController.MainCamera;
        CameraSmoothFollowController = mCameraProxyController.CameraSmoothFollowController;
        mMainCameraFsmController = mMainCameraHierarchyRootGameObjectRef.GetComponentInChildren<PlayMakerFSM>();

        // Resets the root transform, puts the root on the logic layer and tag under the asset
        // name, then makes sure it is active.
        mMainCameraHierarchyRootGameObjectRef.transform.position = Vector3.zero;
        mMainCameraHierarchyRootGameObjectRef.transform.rotation = Quaternion.identity;
        mMainCameraHierarchyRootGameObjectRef.transform.localScale = Vector3.one;
        mMainCameraHierarchyRootGameObjectRef.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_Logic);
        mMainCameraHierarchyRootGameObjectRef.tag = UnityLayerAndTags.mUnityTag_Logic;
        mMainCameraHierarchyRootGameObjectRef.name = mMainCameraContorllerAssetName;

        if (!mMainCameraHierarchyRootGameObjectRef.activeSelf)
        {
            mMainCameraHierarchyRootGameObjectRef.SetActive(true);
        }

        // Captured only once, so later Init calls keep the first mask that CameraShowRole and
        // ResetCamera restore.
        if (m_nCameraMask == -11)
        {
            m_nCameraMask = MainCamera.cullingMask;
        }

        // With RadialBlurController nulled, PlayRadialBlurEffect becomes a no-op on low-memory
        // devices.
        if (RenderQualityManager.Memory == RenderQualityManager.MemeoryLevel.MEMORY_LOW)
        {
            if (RadialBlurController != null)
            {
                MonoBehaviour.Destroy(RadialBlurController);
                RadialBlurController = null;
            }
            if (BlurController != null)
            {
                MonoBehaviour.Destroy(BlurController);
                BlurController = null;
            }
        }
    }

    private static cMainCameraManager _mInstance = null;
    public static cMainCameraManager Instance
    {
        // Lazily created on first access; unlike ConfigDataModuleManager and cSceneManager, it is
        // not registered for memory events.
        get { if (_mInstance == null) _mInstance = new cMainCameraManager(); return _mInstance; }
    }

    public enum CameraMode
    {
        CHALLENGEMODE	= 0,
        MAINCITYMODE	= 1
    }

    /// <summary>
    /// Starts in main city mode. The setter stores the new value before notifying the proxy and
    /// needs Init to have set the proxy.
    /// </summary>
    private CameraMode mMainCameraMode = CameraMode.MAINCITYMODE;
    public CameraMode Mode
    {
        get
        {
            return this.mMainCameraMode;
        }
        set
        {
            this.mMainCameraMode = value;
            mCameraProxyController.ChangeCameraMode();
        }
    }

    public void SetCamera(float angle, float height, float fov, float offset)
    {
    }


    public void SetCameraAngle(float angle)
    {
    }
    #region battle interface

    #region	CameraMovie
    public void	PlaySceneCameraMovie()
    {
    }
    #endregion

    #region CameraAction
    public void PlayCameraAction(ulong _tragetID)
    {
    }

    public void	PlayCameraAction_PlayerDead(ulong _targetID)
    {
        // Searches every character group and returns if the target is not found. With a scene
        // camera controller present, it turns off FOV auto-fit and points smooth follow at the
        // target.
        iCharacterControllerBaseInterface target = cCharacterManager.Instance.GetCharacterInAllGroup(_targetID);
        if (target == null)
            return;

        if (SceneCameraController != null)
        {
            SetEnableFieldViewAutoFit(false);

            if (CameraSmoothFollowController)
            {
                CameraSmoothFollowController.followingCharacter = target;
            }
        }
    }

    public void	PlayCameraAction_BossDead(ulong _targetID)
    {
        // Same as the player death action, plus a motion blur at strength 0.8 with fade-out speed
        // 0.6.
        iCharacterControllerBaseInterface target = cCharacterManager.Instance.GetCharacterInAllGroup(_targetID);
        if (target == null)
            return;

        if (SceneCameraController != null)
        {
            PlayMotionBlurEffect(0.8f, false, 0.6f);
            SetEnableFieldViewAutoFit(false);

            if (CameraSmoothFollowController)
            {
                CameraSmoothFollowController.followingCharacter = target;
            }
        }
    }

    public void SetFollowingCharacter(iCharacterControllerBaseInterface pCharacter)
    {
        // Null is ignored, so this cannot clear the target; StopCameraAction_DeadProcess does
        // that.
        if (pCharacter == null)
            return;
        CameraSmoothFollowController.followingCharacter = pCharacter;
    }

    public void	StopCameraAction_DeadProcess()
    {
        // Clears the follow target and sets Time.timeScale back to 1, normal speed, in case a
        // death sequence changed it.
        CameraSmoothFollowController.followingCharacter = null;
        Time.timeScale = 1.0f;
    }
    #endregion

    #region DUMMYCONNECT
    private void LinkCameraRootToObject(GameObject _object)
    {
    }

    private void SyncCameraRootToObject(GameObject _object)
    {
    }

    private void DelinkCameraRoot()
    {
    }
    #endregion
    #region CameraMovie
    public void StartCameraMovie(int MovieID)
    {
    }
    #endregion
    #endregion

    #region touch interface
    public void SetCameraHeight(float height)
    {
    }
    public void SetCameraOffset(float offset)
    {
    }
    #endregion


    

    public GameObject MovieCamera
    {
        get { return mMovieCamera; }
    }
    /// <summary>
    /// 目前激活的相机
    /// </summary>
    public static Camera CurrentActiveCamera()
    {
        // The scene movie camera wins when it exists and is enabled; otherwise the proxy's main
        // camera if enabled, else null. Unity's bool conversion also treats destroyed objects as
        // missing.
        if (SceneCameraController && SceneCameraController.BindCamera && SceneCameraController.BindCamera.enabled)
        {
            return SceneCameraController.BindCamera;
        }
        else if (mCameraProxyController && mCameraProxyController.MainCamera && mCameraProxyController.MainCamera.enabled)
        {
            return mCameraProxyController.MainCamera;
        }
        return null;
    }

    public static void PlayMovie()
    {
        // Plays a fixed video file full screen on a handheld device over black; any input cancels
        // it.
        Handheld.PlayFullScreenMovie("CG_CuttingV21e.mp4", Color.black,  FullScreenMovieControlMode.CancelOnInput);   
    }

    public static MoviePlayWnd GetMovieWnd()
    {
        return null;
    }

    public static void CloseMovie()
    {
    }

    public void BlurScene()
    {
    }
    public void DisBlurScene()
    {
    }
}
