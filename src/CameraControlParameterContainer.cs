//
// CameraControlParameterContainer.cs
// 用于缓存当前所有已注册的CameraControlParameter使用的参数
//
using System.Collections.Generic;
using UnityEngine;

public class CameraControlParameterContainer : MonoBehaviour
{
    /// <summary>
    /// Scale factors applied to Range * (1 - BossCameraTranFactor) to give the lower and upper
    /// bounds of BossRadius in the Radius setter.
    /// </summary>
    public static readonly float BossRadiusMinValueFactor = 0.05f;
    public static readonly float BossRadiusMaxValueFactor = 0.5f;
    /// <summary>
    /// Seconds an unbound boss camera stays active before Update drops it, counted from the
    /// UnbindTime that _UnbindBossCameraControlParameter records.
    /// </summary>
    public static readonly float BossCameraUnbindDelayTimeLenght = 1.5f;

    public static bool EnableBossCameraProcess = true;

	/// <summary>
	/// Cached copy of one registered scene parameter; Position.x holds world x and Position.y holds
	/// world z, so distances are measured on the horizontal plane.
	/// </summary>
	public class SceneCameraParameterData
	{
		#region constructor
		public SceneCameraParameterData()
		{}
		#endregion
		
		#region property
		/// <summary>
		/// GroupID 0 or below is active from registration; any positive group starts inactive until
		/// ActivedSceneCameraParameterGroup turns it on.
		/// </summary>
		public int GroupID = 0;
		public bool IsActived = true;
		
		public Vector2 Position = Vector2.zero;
		/// <summary>
		/// Offset, look-at and FOV that apply fully at the centre of Range and fade toward the
		/// caller's base values at its edge.
		/// </summary>
		public Vector3 CameraRelativelyPosition = Vector3.zero;
		public Vector3 CameraRelativelyLookAt = Vector3.zero;
		public float CameraFov = 45.0f;
		public float Range = 20.0f;

        public AnimationCurve Curve = null;

        /// <summary>
        /// Multiplies (1 - tran) before Curve.Evaluate, so the curve is sampled from 0 at the edge
        /// of Range to CurveLenght at the centre.
        /// </summary>
        public float CurveLenght = 0.0f;

        public bool HasCurve
        {
            get { return Curve != null; }
        }
		#endregion
	}
    
    /// <summary>
    /// Cached copy of one registered boss camera, keyed by BossCameraName; BossPosition, BindBossID
    /// and UnbindTime change at run time through the sync, bind and unbind calls.
    /// </summary>
    public class BossCameraParameterData
    {
        #region constructor
        public BossCameraParameterData()
		{}
		#endregion
		
		#region property
		public string BossCameraName = string.Empty;
		
		public Vector2 BossPosition = Vector2.zero;
		
		/// <summary>
		/// Fraction of the band between BossRadius and Range, at its outer end, in which the result
		/// blends back to the base camera; it also narrows the allowed BossRadius bounds.
		/// </summary>
		public float BossCameraTranFactor = 0.1f;
		
		/// <summary>
		/// Start values apply at the outer edge of Range and End values at BossRadius; distances
		/// are horizontal offsets along the boss-to-focus direction and heights become the y of the
		/// offset.
		/// </summary>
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
		
		public float Range = 30.0f;
		
		public float BossRadius = 1.0f;

        /// <summary>
        /// float.MaxValue means no unbind is pending; any other value is the Time.time of the
        /// unbind that Update measures the delay from.
        /// </summary>
        public float UnbindTime = float.MaxValue;
        /// <summary>
        /// Holds the bound character ID, or cCharacterManager.ErrorUniqueCharacterID when nothing
        /// is bound.
        /// </summary>
        public ulong BindBossID = cCharacterManager.ErrorUniqueCharacterID;

        public AnimationCurve Curve = null;
        
        public float CurveLenght = 0.0f;

        public bool HasCurve
        {
            get { return Curve != null; }
        }

        /// <summary>
        /// Write-only; clamps into [Range*(1-F)*0.05, Range*(1-F)*0.5] with F =
        /// BossCameraTranFactor, e.g. Range 30 and F 0.1 give [1.35, 13.5], so Range and F must
        /// already be set when it is assigned.
        /// </summary>
        public float Radius
        {
            set { BossRadius = Mathf.Clamp(value, Range * (1.0f - BossCameraTranFactor) * BossRadiusMinValueFactor, Range * (1.0f - BossCameraTranFactor) * BossRadiusMaxValueFactor); }
        }
		#endregion
    }
    
    /// <summary>
    /// All three collections are static and so shared by every instance of the component; Clean
    /// empties them.
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    static List<SceneCameraParameterData> mSceneCameraParameters = new List<SceneCameraParameterData>();
    
    /// <summary>
    /// Every registered boss camera by name, bound or not; only entries also placed in
    /// mActivedBossCameraParameters take part in the calculation.
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    static Dictionary<string, BossCameraParameterData> mBossCameraParameters = new Dictionary<string, BossCameraParameterData>();
    
    /// <summary>
    /// Boss cameras currently in effect: binding adds, terminating removes at once, and Update
    /// removes unbound ones after the delay.
    /// </summary>
    [System.NonSerialized]
    [HideInInspector]
    static List<BossCameraParameterData> mActivedBossCameraParameters = new List<BossCameraParameterData>();

    /// <summary>
    /// One-entry lookup cache for GetBossCamera, reset by Clean.
    /// </summary>
    static string mLastBossCameraName = string.Empty;
    static BossCameraParameterData mLastBossCameraControlParameter = null;

    protected static CameraControlParameterContainer mInstance = null;

    /// <summary>
    /// Tries the boss cameras first and falls back to the scene parameters only when no boss camera
    /// covers the focus point; the return value is true only when a boss camera produced the
    /// result, since the scene call's result is discarded. The outputs always start from the base
    /// values.
    /// </summary>
    public static bool CalcCameraParameter(Vector3 _manualPos, Vector3 _cameraRelativelyBasePosition,
        Vector3 _cameraRelativelyBaseLookAt, float _baseFov, Vector3 _cameraRelativelyCurrentPosition,
        Vector3 _cameraRelativelyCurrentLookAt, float _currentFov, ref Vector3 _cameraRelativelyCalcPosition, 
        ref Vector3 _cameraRelativelyCalcLookAt, ref float _calcFov)
    {
        bool ret = true;
        ret = _CalcBossCameraParameter(_manualPos, _cameraRelativelyBasePosition, _cameraRelativelyBaseLookAt, _baseFov,
            _cameraRelativelyCurrentPosition, _cameraRelativelyCurrentLookAt, _currentFov,
            ref _cameraRelativelyCalcPosition, ref _cameraRelativelyCalcLookAt, ref _calcFov);
        if (!ret)
        {
            _CalcSceneCameraParameter(_manualPos, _cameraRelativelyBasePosition, _cameraRelativelyBaseLookAt, _baseFov,
                ref _cameraRelativelyCalcPosition, ref _cameraRelativelyCalcLookAt, ref _calcFov);
        }
        
        return ret;
    }
    
    /// <summary>
    /// Turns on every scene parameter with this group ID; an ID with no matching parameter changes
    /// nothing.
    /// </summary>
    public static void ActivedSceneCameraParameterGroup(int _group)
    {
        if (mSceneCameraParameters.Count > 0)
        {
            for (int i = 0; i < mSceneCameraParameters.Count; i++)
            {
                if (mSceneCameraParameters[i].GroupID == _group)
                {
                    mSceneCameraParameters[i].IsActived = true;
                }
            }
        }
    }
    
    /// <summary>
    /// Turns off every scene parameter with this group ID so _CalcSceneCameraParameter skips it.
    /// </summary>
    public static void DectivedSceneCameraParameterGroup(int _group)
    {
        if (mSceneCameraParameters.Count > 0)
        {
            for (int i = 0; i < mSceneCameraParameters.Count; i++)
            {
                if (mSceneCameraParameters[i].GroupID == _group)
                {
                    mSceneCameraParameters[i].IsActived = false;
                }
            }
        }
    }
    
    //////////////////////////////////////////////
    // boss相机功能相关接口
    //////////////////////////////////////////////
    #region boss camera
    public static void BindBossCamera(ulong _bossID, string _bossCameraName)
    {
        // Binding requires the boss among the enemy characters, a non-empty name and a registered
        // camera; any failure returns with nothing changed.
        iCharacterControllerBaseInterface charaInterface = cCharacterManager.Instance.GetEnemyCharacter(_bossID);
        
        if (charaInterface == null)
        {
            return;
        }
        
        if (string.IsNullOrEmpty(_bossCameraName))
        {
            return;
        }
        
        if (!ValidBossCameraParameter(_bossCameraName))
        {
            return;
        }
        
        // The container is updated before the character is told the name of its bound camera.
        _BindBossCamera(_bossCameraName, _bossID);
        charaInterface.BindBossCameraParameter(_bossCameraName);
    }
    
    static void _BindBossCamera(string _bossCameraName, ulong _bossID)
    {
        _BindBossCameraControlParameter(_bossCameraName, _bossID);
    }
    
    /// <summary>
    /// Keeps the camera active but starts the unbind delay; Update removes it once
    /// BossCameraUnbindDelayTimeLenght has passed.
    /// </summary>
    public static void UnbindBossCamera(string _bossCameraName)
    {
        _UnbindBossCameraControlParameter(_bossCameraName);
    }
    
    /// <summary>
    /// Unlike UnbindBossCamera, this removes the camera at once and tells the bound character.
    /// </summary>
    public static void TerminateBossCamera(string _bossCameraName)
    {
        _TerminateBossCameraControlParameter(_bossCameraName);
    }

    /// <summary>
    /// Only x and z of the position are kept; the height is dropped.
    /// </summary>
    public static void SyncBossPosition(string _bossCameraName, Vector3 _Position)
    {
        _SyncBossPosition(_bossCameraName, _Position);
    }

    /// <summary>
    /// Goes through the Radius setter, so the value is clamped against the camera's Range.
    /// </summary>
    public static void SetBossRadius(string _bossCameraName, float _radius)
    {
        _SetBossRadius(_bossCameraName, _radius);
    }

    /// <summary>
    /// True only for a non-empty name that is already registered; whether it is bound does not
    /// matter.
    /// </summary>
    public static bool ValidBossCameraParameter(string _bossCameraName)
    {
        if (string.IsNullOrEmpty(_bossCameraName))
        {
            return false;
        }
        
        if (!mBossCameraParameters.ContainsKey(_bossCameraName))
        {
            return false;
        }
        else
        {
            return true;
        }
    }
    
    /// <summary>
    /// Instance method writing static state, so it is called through Instance or a live component;
    /// each call appends a new entry with no duplicate check.
    /// </summary>
    public void RegisterSceneCameraControlParamter(CameraControlParameter _parameter)
    {
        if (_parameter == null)
        {
            return;
        }
        
        SceneCameraParameterData newSceneCameraParameter = new SceneCameraParameterData();
        
        newSceneCameraParameter.GroupID = _parameter.GroupID;
        if (newSceneCameraParameter.GroupID > 0)
        {
            newSceneCameraParameter.IsActived = false;
        }
        else
        {
            newSceneCameraParameter.IsActived = true;
        }
        // World x and z are packed into the Vector2 for horizontal distance checks.
        newSceneCameraParameter.Position.x = _parameter.transform.position.x;
        newSceneCameraParameter.Position.y = _parameter.transform.position.z;
        newSceneCameraParameter.CameraRelativelyPosition = _parameter.CameraRelativelyPosition;
        newSceneCameraParameter.CameraRelativelyLookAt = _parameter.CameraRelativelyLookAt;
        // FOV is clamped to 5..180 and Range to 1..1000, so Range is at least 1 where
        // _CalcSceneCameraParameter divides by it.
        newSceneCameraParameter.CameraFov = Mathf.Clamp(_parameter.CameraFov, 5.0f, 180.0f);
        newSceneCameraParameter.Range = Mathf.Clamp(_parameter.Range, 1.0f, 1000.0f);

        // Without a curve the calculation blends linearly over distance.
        if (_parameter.HasCurve)
        {
            newSceneCameraParameter.Curve = _parameter.Curve;
            newSceneCameraParameter.CurveLenght = _parameter.CurveLenght;
        }
        else
        {
            newSceneCameraParameter.Curve = null;
        }

        mSceneCameraParameters.Add(newSceneCameraParameter);
    }

    /// <summary>
    /// The first registration of a name wins; later ones with the same name are ignored, which also
    /// keeps Dictionary.Add from throwing on a duplicate key.
    /// </summary>
    public void RegisterBossCameraControlParamter(BossCameraControlParameter _parameter)
    {
        if (_parameter == null)
        {
            return;
        }

        if (mBossCameraParameters.ContainsKey(_parameter.BossCameraName))
        {
            return;
        }

        BossCameraParameterData newBossCameraControlParameter = new BossCameraParameterData();
        
        newBossCameraControlParameter.BossCameraName = _parameter.BossCameraName;
        newBossCameraControlParameter.BossCameraTranFactor = _parameter.BossCameraTranFactor;
        
        newBossCameraControlParameter.CameraRelativelyStartPositionDistance = _parameter.CameraRelativelyStartPositionDistance;
        newBossCameraControlParameter.CameraRelativelyStartPositionHeight = _parameter.CameraRelativelyStartPositionHeight;
        newBossCameraControlParameter.CameraRelativelyStartLookAtDistance = _parameter.CameraRelativelyStartLookAtDistance;
        newBossCameraControlParameter.CameraRelativelyStartLookAtHeight = _parameter.CameraRelativelyStartLookAtHeight;
        newBossCameraControlParameter.CameraStartFov = _parameter.CameraStartFov;
        
        newBossCameraControlParameter.CameraRelativelyEndPositionDistance = _parameter.CameraRelativelyEndPositionDistance;
        newBossCameraControlParameter.CameraRelativelyEndPositionHeight = _parameter.CameraRelativelyEndPositionHeight;
        newBossCameraControlParameter.CameraRelativelyEndLookAtDistance = _parameter.CameraRelativelyEndLookAtDistance;
        newBossCameraControlParameter.CameraRelativelyEndLookAtHeight = _parameter.CameraRelativelyEndLookAtHeight;
        newBossCameraControlParameter.CameraEndFov = _parameter.CameraEndFov;
        
        // Range must be assigned before Radius, because the Radius setter clamps against Range and
        // BossCameraTranFactor.
        newBossCameraControlParameter.Range = _parameter.CameraRange;
        
        newBossCameraControlParameter.Radius = _parameter.BossRadius;

        if (_parameter.HasCurve)
        {
            newBossCameraControlParameter.Curve = _parameter.Curve;
            newBossCameraControlParameter.CurveLenght = _parameter.CurveLenght;
        }
        else
        {
            newBossCameraControlParameter.Curve = null;
        }
        
        mBossCameraParameters.Add(newBossCameraControlParameter.BossCameraName, newBossCameraControlParameter);
    }

    /// <summary>
    /// Picks the nearest active boss camera whose Range covers the focus point and builds a camera
    /// offset around the boss; with none in range it returns false and leaves the base values in
    /// the outputs.
    /// </summary>
    public static bool _CalcBossCameraParameter(Vector3 _manualPos, Vector3 _cameraRelativelyBasePosition,
        Vector3 _cameraRelativelyBaseLookAt, float _baseFov, Vector3 _cameraRelativelyCurrentPosition,
        Vector3 _cameraRelativelyCurrentLookAt, float _currentFov, ref Vector3 _cameraRelativelyCalcPosition,
        ref Vector3 _cameraRelativelyCalcLookAt, ref float _calcFov)
    {
        _cameraRelativelyCalcPosition = _cameraRelativelyBasePosition;
        _cameraRelativelyCalcLookAt = _cameraRelativelyBaseLookAt;
        _calcFov = _baseFov;
        
        bool ret = false;
        
        if (mActivedBossCameraParameters.Count == 0)
        {
            return ret;
        }
        
        // Distances are measured on the XZ plane; world y is ignored.
        Vector2 manualPos = Vector2.zero;
        manualPos.x = _manualPos.x;
        manualPos.y = _manualPos.z;
        
        Vector2 bossPos = Vector2.zero;
        float dis = float.MaxValue;
        
        BossCameraParameterData limitBossCameraParameter = null;
        for (int i = 0; i < mActivedBossCameraParameters.Count; i++)
        {
            BossCameraParameterData bossCameraParameter = mActivedBossCameraParameters[i];
            bossPos = bossCameraParameter.BossPosition;
            float thisDis = Vector2.Distance(manualPos, bossPos);
            // Strict less-than: a focus point exactly at Range is out, and on a tie the earlier
            // entry in the list is kept.
            if (thisDis < bossCameraParameter.Range && thisDis < dis)
            {
                limitBossCameraParameter = bossCameraParameter;
                dis = thisDis;
            }
        }
        if (limitBossCameraParameter == null)
        {
            return ret;
        }
        ret = true;
        
        // Inside BossRadius the caller's current values are passed back unchanged, so the camera
        // holds whatever it already had.
        if (dis <= limitBossCameraParameter.BossRadius)
        {
            _cameraRelativelyCalcPosition = _cameraRelativelyCurrentPosition;
            _cameraRelativelyCalcLookAt = _cameraRelativelyCurrentLookAt;
            _calcFov = _currentFov;
            return ret;
        }
        
        Vector3 bossPosition = Vector3.zero;
        bossPosition.x = limitBossCameraParameter.BossPosition.x;
        // Giving the boss the focus point's height keeps the direction horizontal.
        bossPosition.y = _manualPos.y;
        bossPosition.z = limitBossCameraParameter.BossPosition.y;
        
        // Points from the boss toward the focus point.
        Vector3 manualToBossDir = (_manualPos - bossPosition).normalized;
        
        // tran is 0 at BossRadius and 1 at Range; e.g. radius 2, range 30 and distance 16 give (16
        // - 2) / 28 = 0.5.
        float tran = (dis - limitBossCameraParameter.BossRadius) / (limitBossCameraParameter.Range - limitBossCameraParameter.BossRadius);
        
        float calcCameraRelativelyPositionDistance = limitBossCameraParameter.CameraRelativelyStartPositionDistance;
        float calcCameraRelativelyPositionHeight = limitBossCameraParameter.CameraRelativelyStartPositionHeight;
        float calcCameraRelativelyLookAtDistance = limitBossCameraParameter.CameraRelativelyStartLookAtDistance;
        float calcCameraRelativelyLookAtHeight = limitBossCameraParameter.CameraRelativelyStartLookAtHeight;
        float calcCalculateCameraFov = limitBossCameraParameter.CameraStartFov;

        // With a curve, each value goes from Start toward End by the curve sample at (1 - tran) *
        // CurveLenght clamped to 0..1, so the edge of Range samples the curve at 0 and BossRadius
        // samples it at CurveLenght.
        if (limitBossCameraParameter.HasCurve)
        {
            // A value whose Start and End are equal keeps Start and skips the evaluation.
            if (limitBossCameraParameter.CameraRelativelyStartPositionDistance != limitBossCameraParameter.CameraRelativelyEndPositionDistance)
            {
                calcCameraRelativelyPositionDistance = Mathf.Lerp(
                    limitBossCameraParameter.CameraRelativelyStartPositionDistance,
                    limitBossCameraParameter.CameraRelativelyEndPositionDistance,
                    Mathf.Clamp(limitBossCameraParameter.Curve.Evaluate((1.0f - tran) * limitBossCameraParameter.CurveLenght), 0.0f, 1.0f));
            }

            if (limitBossCameraParameter.CameraRelativelyStartPositionHeight != limitBossCameraParameter.CameraRelativelyEndPositionHeight)
            {
                calcCameraRelativelyPositionHeight = Mathf.Lerp(
                    limitBossCameraParameter.CameraRelativelyStartPositionHeight, 
                    limitBossCameraParameter.CameraRelativelyEndPositionHeight,
                    Mathf.Clamp(limitBossCameraParameter.Curve.Evaluate((1.0f - tran) * limitBossCameraParameter.CurveLenght), 0.0f, 1.0f));
            }

            if (limitBossCameraParameter.CameraRelativelyStartLookAtDistance != limitBossCameraParameter.CameraRelativelyEndLookAtDistance)
            {
                calcCameraRelativelyLookAtDistance = Mathf.Lerp(
                    limitBossCameraParameter.CameraRelativelyStartLookAtDistance, 
                    limitBossCameraParameter.CameraRelativelyEndLookAtDistance,
                    Mathf.Clamp(limitBossCameraParameter.Curve.Evaluate((1.0f - tran) * limitBossCameraParameter.CurveLenght), 0.0f, 1.0f));
            }

            if (limitBossCameraParameter.CameraRelativelyStartLookAtHeight != limitBossCameraParameter.CameraRelativelyEndLookAtHeight)
            {
                calcCameraRelativelyLookAtHeight = Mathf.Lerp(
                    limitBossCameraParameter.CameraRelativelyStartLookAtHeight, 
                    limitBossCameraParameter.CameraRelativelyEndLookAtHeight,
                    Mathf.Clamp(limitBossCameraParameter.Curve.Evaluate((1.0f - tran) * limitBossCameraParameter.CurveLenght), 0.0f, 1.0f));
            }

            if (limitBossCameraParameter.CameraStartFov != limitBossCameraParameter.CameraEndFov)
            {
                calcCalculateCameraFov = Mathf.Lerp(
                    limitBossCameraParameter.CameraStartFov, 
                    limitBossCameraParameter.CameraEndFov,
                    Mathf.Clamp(limitBossCameraParameter.Curve.Evaluate((1.0f - tran) * limitBossCameraParameter.CurveLenght), 0.0f, 1.0f));
            }
        }
        else
        {
            // Without a curve the blend is linear: End at BossRadius (tran 0) and Start at the
            // edge of Range (tran 1); e.g. tran 0.5 gives their midpoint.
            if (limitBossCameraParameter.CameraRelativelyStartPositionDistance != limitBossCameraParameter.CameraRelativelyEndPositionDistance)
            {
                calcCameraRelativelyPositionDistance = Mathf.Lerp(
                    limitBossCameraParameter.CameraRelativelyEndPositionDistance, 
                    limitBossCameraParameter.CameraRelativelyStartPositionDistance, 
                    tran);
            }

            if (limitBossCameraParameter.CameraRelativelyStartPositionHeight != limitBossCameraParameter.CameraRelativelyEndPositionHeight)
            {
                calcCameraRelativelyPositionHeight = Mathf.Lerp(
                    limitBossCameraParameter.CameraRelativelyEndPositionHeight, 
                    limitBossCameraParameter.CameraRelativelyStartPositionHeight,
                    tran);
            }

            if (limitBossCameraParameter.CameraRelativelyStartLookAtDistance != limitBossCameraParameter.CameraRelativelyEndLookAtDistance)
            {
                calcCameraRelativelyLookAtDistance = Mathf.Lerp(
                    limitBossCameraParameter.CameraRelativelyEndLookAtDistance, 
                    limitBossCameraParameter.CameraRelativelyStartLookAtDistance, 
                    tran);
            }

            if (limitBossCameraParameter.CameraRelativelyStartLookAtHeight != limitBossCameraParameter.CameraRelativelyEndLookAtHeight)
            {
                calcCameraRelativelyLookAtHeight = Mathf.Lerp(
                    limitBossCameraParameter.CameraRelativelyEndLookAtHeight, 
                    limitBossCameraParameter.CameraRelativelyStartLookAtHeight, 
                    tran);
            }

            if (limitBossCameraParameter.CameraStartFov != limitBossCameraParameter.CameraEndFov)
            {
                calcCalculateCameraFov = Mathf.Lerp(
                    limitBossCameraParameter.CameraEndFov, 
                    limitBossCameraParameter.CameraStartFov,
                    tran);
            }
        }
        
        // The camera sits on the focus side, away from the boss, at the blended distance and
        // height.
        Vector3 calcPosition = manualToBossDir * calcCameraRelativelyPositionDistance;
        calcPosition.y = calcCameraRelativelyPositionHeight;
        
        // The look-at point is offset the other way, toward the boss.
        Vector3 calcLookAt = -manualToBossDir * calcCameraRelativelyLookAtDistance;
        calcLookAt.y = calcCameraRelativelyLookAtHeight;
        
        // The weight is clamp(tran - (1 - F), 0, 1) / F: with F = 0.1 it is 0 up to tran 0.9, so
        // the boss values apply fully, then 0.5 at tran 0.95 and 1 at tran 1, fading back to the
        // base camera at the edge of Range.
        if (_cameraRelativelyBasePosition != calcPosition)
        {
            _cameraRelativelyCalcPosition = Vector3.Lerp(calcPosition, _cameraRelativelyBasePosition, (Mathf.Clamp(tran - (1.0f - limitBossCameraParameter.BossCameraTranFactor), 0, 1)) / limitBossCameraParameter.BossCameraTranFactor);
        }
        
        if (_cameraRelativelyBaseLookAt != calcLookAt)
        {
            _cameraRelativelyCalcLookAt = Vector3.Lerp(calcLookAt, _cameraRelativelyBaseLookAt, (Mathf.Clamp(tran - (1.0f - limitBossCameraParameter.BossCameraTranFactor), 0, 1)) / limitBossCameraParameter.BossCameraTranFactor);
        }
        
        if (_baseFov != calcCalculateCameraFov)
        {
            _calcFov = Mathf.Lerp(calcCalculateCameraFov, _baseFov, (Mathf.Clamp(tran - (1.0f - limitBossCameraParameter.BossCameraTranFactor), 0, 1)) / limitBossCameraParameter.BossCameraTranFactor);
        }
        
        return ret;
    }
    
    /// <summary>
    /// Same nearest-in-range search over active scene parameters; it returns true when one was
    /// found, though CalcCameraParameter ignores that result.
    /// </summary>
    private static bool _CalcSceneCameraParameter(Vector3 _manualPos, Vector3 _cameraRelativelyBasePosition,
        Vector3 _cameraRelativelyBaseLookAt, float _baseFov, ref Vector3 _cameraRelativelyCalcPosition, 
        ref Vector3 _cameraRelativelycalcLookAt, ref float _calcFov)
    {
        _cameraRelativelyCalcPosition = _cameraRelativelyBasePosition;
        _cameraRelativelycalcLookAt = _cameraRelativelyBaseLookAt;
        _calcFov = _baseFov;
        
        bool ret = false;
        
        if (mSceneCameraParameters.Count == 0)
        {
            return ret;
        }
        
        Vector2 manualPos = Vector2.zero;
        manualPos.x = _manualPos.x;
        manualPos.y = _manualPos.z;
        
        Vector2 sceneCameraParameterPos = Vector2.zero;
        float dis = float.MaxValue;
        
        SceneCameraParameterData limitCameraParameter = null;
        for (int i = 0; i < mSceneCameraParameters.Count; i++)
        {
            SceneCameraParameterData cameraParameter = mSceneCameraParameters[i];
            // Parameters in deactivated groups are skipped.
            if (!cameraParameter.IsActived)
            {
                continue;
            }
            sceneCameraParameterPos = cameraParameter.Position;
            float thisDis = Vector2.Distance(manualPos, sceneCameraParameterPos);
            if (thisDis < cameraParameter.Range && thisDis < dis)
            {
                limitCameraParameter = cameraParameter;
                dis = thisDis;
            }
        }
        if (limitCameraParameter == null)
        {
            return ret;
        }
        ret = true;
        
        // tran is 0 at the parameter's position and 1 at its Range.
        float tran = dis / limitCameraParameter.Range;
        
        // With a curve, the blend goes from the base values toward the parameter's values by the
        // curve sample at (1 - tran) * CurveLenght clamped to 0..1.
        if (limitCameraParameter.HasCurve)
        {
            if (_cameraRelativelyBasePosition != limitCameraParameter.CameraRelativelyPosition)
            {
                _cameraRelativelyCalcPosition = Vector3.Lerp(
                    _cameraRelativelyBasePosition, 
                    limitCameraParameter.CameraRelativelyPosition, 
                    Mathf.Clamp(limitCameraParameter.Curve.Evaluate((1.0f - tran) * limitCameraParameter.CurveLenght), 0.0f, 1.0f));
            }
            
            if (_cameraRelativelyBaseLookAt != limitCameraParameter.CameraRelativelyLookAt)
            {
                _cameraRelativelycalcLookAt = Vector3.Lerp(
                    _cameraRelativelyBaseLookAt, 
                    limitCameraParameter.CameraRelativelyLookAt,
                    Mathf.Clamp(limitCameraParameter.Curve.Evaluate((1.0f - tran) * limitCameraParameter.CurveLenght), 0.0f, 1.0f));
            }
            
            if (_baseFov != limitCameraParameter.CameraFov)
            {
                _calcFov = Mathf.Lerp(
                    _baseFov, 
                    limitCameraParameter.CameraFov,
                    Mathf.Clamp(limitCameraParameter.Curve.Evaluate((1.0f - tran) * limitCameraParameter.CurveLenght), 0.0f, 1.0f));
            }
        }
        else
        {
            // Without a curve it is linear: the parameter's values at the centre and the base
            // values at the edge; e.g. tran 0.25 gives three quarters parameter value and one
            // quarter base value.
            if (_cameraRelativelyBasePosition != limitCameraParameter.CameraRelativelyPosition)
            {
                _cameraRelativelyCalcPosition = Vector3.Lerp(limitCameraParameter.CameraRelativelyPosition, _cameraRelativelyBasePosition, tran);
            }
            
            if (_cameraRelativelyBaseLookAt != limitCameraParameter.CameraRelativelyLookAt)
            {
                _cameraRelativelycalcLookAt = Vector3.Lerp(limitCameraParameter.CameraRelativelyLookAt, _cameraRelativelyBaseLookAt, tran);
            }
            
            if (_baseFov != limitCameraParameter.CameraFov)
            {
                _calcFov = Mathf.Lerp(limitCameraParameter.CameraFov, _baseFov, tran);
            }
        }

        return ret;
    }
    
    /// <summary>
    /// Unregistered names are ignored.
    /// </summary>
    private static void _BindBossCameraControlParameter(string _cameraName, ulong _bossID)
    {
        if (string.IsNullOrEmpty(_cameraName))
        {
            return;
        }
        
        if (mBossCameraParameters.ContainsKey(_cameraName))
        {
            BossCameraParameterData cameraParameter = mBossCameraParameters[_cameraName];
            
            // Binding again while already active keeps the entry but resets the unbind timer and
            // the bound boss.
            if (mActivedBossCameraParameters.Contains(cameraParameter))
            {
                cameraParameter.UnbindTime = float.MaxValue;
                cameraParameter.BindBossID = _bossID;
                return;
            }
            
            // Resets UnbindTime so a value left from an earlier unbind cannot make Update drop the
            // new binding at once.
            cameraParameter.UnbindTime = float.MaxValue;
            cameraParameter.BindBossID = _bossID;
            
            mActivedBossCameraParameters.Add(cameraParameter);
        }
    }
    
    /// <summary>
    /// Acts only on active cameras: it records the unbind time and clears the bound boss, leaving
    /// the removal to Update.
    /// </summary>
    private static void _UnbindBossCameraControlParameter(string _cameraName)
    {
        if (string.IsNullOrEmpty(_cameraName))
        {
            return;
        }
        
        if (mBossCameraParameters.ContainsKey(_cameraName))
        {
            BossCameraParameterData cameraParameter = mBossCameraParameters[_cameraName];
            
            if (mActivedBossCameraParameters.Contains(cameraParameter))
            {
                cameraParameter.UnbindTime = Time.time;
                cameraParameter.BindBossID = cCharacterManager.ErrorUniqueCharacterID;
            }
        }
    }

    /// <summary>
    /// Finds the bound character across all groups before its ID is cleared, then removes the entry
    /// at once.
    /// </summary>
    private static void _TerminateBossCameraControlParameter(string _cameraName)
    {
        if (string.IsNullOrEmpty(_cameraName))
        {
            return;
        }
        
        if (mBossCameraParameters.ContainsKey(_cameraName))
        {
            BossCameraParameterData cameraParameter = mBossCameraParameters[_cameraName];

            if (mActivedBossCameraParameters.Contains(cameraParameter))
            {
                iCharacterControllerBaseInterface charaInterface = cCharacterManager.Instance.GetCharacterInAllGroup(cameraParameter.BindBossID);
                
                if (charaInterface != null)
                {
                    charaInterface.TerminateBossCameraParameter();
                }

                cameraParameter.BindBossID = cCharacterManager.ErrorUniqueCharacterID;
                
                mActivedBossCameraParameters.Remove(cameraParameter);
            }
        }
    }

    /// <summary>
    /// Registered cameras are updated whether or not they are active; unknown names are ignored.
    /// </summary>
    private static void _SyncBossPosition(string _cameraName, Vector3 _pos)
    {
        BossCameraParameterData cameraParameter = GetBossCamera(_cameraName);
        if (cameraParameter != null)
        {
            cameraParameter.BossPosition.x = _pos.x;
            cameraParameter.BossPosition.y = _pos.z;
        }
    }

    /// <summary>
    /// The Radius setter clamps the value against this camera's Range.
    /// </summary>
    private static void _SetBossRadius(string _cameraName, float _radius)
    {
        BossCameraParameterData cameraParameter = GetBossCamera(_cameraName);
        if (cameraParameter != null)
        {
            cameraParameter.Radius = _radius;
        }
    }
    #endregion

    #region container logic
    /// <summary>
    /// Returns the cached entry when the name matches the last lookup; otherwise a dictionary hit
    /// is cached and returned, and a miss returns null without touching the cache.
    /// </summary>
    static BossCameraParameterData GetBossCamera(string _bossCameraName)
    {
        if(string.IsNullOrEmpty(_bossCameraName))
        {
            return null;
        }
        if (mLastBossCameraName == _bossCameraName)
        {
            return mLastBossCameraControlParameter;
        }

        if (mBossCameraParameters.ContainsKey(_bossCameraName))
        {
            mLastBossCameraName = _bossCameraName;
            mLastBossCameraControlParameter = mBossCameraParameters[_bossCameraName];
            return mLastBossCameraControlParameter;
        }

        return null;
    }

    /// <summary>
    /// Creates a new GameObject carrying this component when no instance exists yet.
    /// </summary>
    public static CameraControlParameterContainer Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameObject("[CPCCONTAINER]", typeof(CameraControlParameterContainer)).GetComponent<CameraControlParameterContainer>();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// The first component to wake becomes the instance; later ones leave it unchanged.
    /// </summary>
    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
        }
    }

    /// <summary>
    /// Disabling or destroying any of these components wipes every registered parameter, so
    /// registrations must be made again afterwards.
    /// </summary>
    void OnDisable()
    {
        Clean();
        mInstance = null;
    }

    void OnDestroy()
    {
        Clean();
        mInstance = null;
    }

    /// <summary>
    /// Each frame, drops active boss cameras whose unbind happened more than
    /// BossCameraUnbindDelayTimeLenght seconds ago and resets their UnbindTime.
    /// </summary>
    void Update()
    {
        if (mActivedBossCameraParameters.Count > 0)
        {
            for (int i = 0; i < mActivedBossCameraParameters.Count; i++)
            {
                BossCameraParameterData cameraParameter = mActivedBossCameraParameters[i];
                if (cameraParameter.UnbindTime != float.MaxValue && Time.time - cameraParameter.UnbindTime > BossCameraUnbindDelayTimeLenght)
                {
                    mActivedBossCameraParameters.Remove(cameraParameter);
                    cameraParameter.UnbindTime = float.MaxValue;
                }
            }
        }
    }

    /// <summary>
    /// Nulls the curve references on cached entries, then empties all three collections and resets
    /// the lookup cache.
    /// </summary>
    public static void Clean()
    {
        if (mSceneCameraParameters.Count > 0)
        {
            foreach (var p in mSceneCameraParameters)
            {
                p.Curve = null;
            }
            mSceneCameraParameters.Clear();
        }

        if (mBossCameraParameters.Count > 0)
        {
            foreach (var p in mBossCameraParameters)
            {
                p.Value.Curve = null;
            }
            
            mBossCameraParameters.Clear();
        }

        if (mActivedBossCameraParameters.Count > 0)
        {
            mActivedBossCameraParameters.Clear();
        }

        mLastBossCameraName = string.Empty;
        mLastBossCameraControlParameter = null;
    }

    /// <summary>
    /// Has no body; the static collections are created at their declarations.
    /// </summary>
    public static void Init()
    {
    }
    #endregion
}
