/*
 * Holds the settings for one animation step: its name, whether it plays once or cross-fades, its
 * timing, and a cross-fade duration and start point that their setters keep in range.
 */
using UnityEngine;
public class ActionSequenceUnit
{
    public string ActionName = string.Empty;
    public string FullActionName = string.Empty;
    public bool OnceMode = true;
    public float AnimationStartTime;
    public float AdditionParameter = float.MinValue;
    public bool StopToIdleMode = true;
    public bool CrossMode;
    public float AnimationLenghtRemaind = cCharacterManager.ErrorCharacterAnimationLenght;
    public float AnimationSourceLenght = float.MinValue;
    private float _CrossDuration = 0.1f;
    private float _CrossDestStartTime = 0.1f;

    public float CrossDuration
    {
        get { return _CrossDuration; }
        // Out-of-range values are clamped, so 1.5 is stored as 0.99 and 0 as 0.01.
        set { _CrossDuration = Mathf.Clamp(value, 0.01f, 0.99f); }
    }
    public float CrossDestStartTime
    {
        get { return _CrossDestStartTime; }
        set { _CrossDestStartTime = Mathf.Clamp(value, 0.01f, 0.99f); }
    }

    public ActionSequenceUnit()
    {
        CrossMode = false;
    }
}
