/*
 * Drives the visual side of a skill on a pooled show object: it plays an animator state on the
 * bound character, finds dummy attachment points and spawns effects from DynamicEffectManager.
 * Effects not kept alive are tracked by id so ShutDown can discard them at once. A timer coroutine
 * started on each enable, or replaced through RegisterAutoStopTimeDelay, hands the object back to
 * SkillShowModuleManager when it runs out.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class SkillShowController : MonoBehaviour
{
    /// <summary>
    /// Seconds an enabled controller lives before it is handed back, unless
    /// RegisterAutoStopTimeDelay replaces the timer.
    /// </summary>
    public static readonly float AutoTimeDelayDiscardDefault = 10f;

    [SerializeField]
    public PlayMakerFSM Controller;

    [NonSerialized]
    [UnityEngine.HideInInspector]
    public GameObject BindCharacter;

    /// <summary>
    /// Active ids of effects played without keepAlive.
    /// </summary>
    List<uint> BindEffectObjectList = new List<uint>();

    #region 播放动作
    public void PlayAction(string _ActionSlotName)
    {
        if(string.IsNullOrEmpty(_ActionSlotName))
        {
            return;
        }
        if(BindCharacter == null)
        {
            return;
        }
        Animator tempAnimator = BindCharacter.GetComponent<Animator>();
        if (tempAnimator == null)
        {
            return;
        }
        // Starts the named state on the base layer at the configured start time.
        tempAnimator.Play(_ActionSlotName, MecanimaControlParameter.MecanimaLayer_BaseIndicator, MecanimaControlParameter.MecanimaState_ActionStartTime);
    }

    /// <summary>
    /// Falls back step by step: this object's position with no name or character, the character's
    /// position without a dummy table, and otherwise the first dummy with the given key and a live
    /// object.
    /// </summary>
    public Vector3 GetDummyPosition(string _dummyName)
    {
        Vector3 retPosition = this.gameObject.transform.position;
        if (string.IsNullOrEmpty(_dummyName))
        {
            return retPosition;
        }
        if (BindCharacter == null)
        {
            return retPosition;
        }
        retPosition = BindCharacter.transform.position;
        CharacterConfigDataDesc temp = this.BindCharacter.GetComponent<CharacterConfigDataDesc>();
        if (temp == null)
        {
            return retPosition;
        }
        if (temp.DummyObjects == null)
        {
            return retPosition;
        }
        if (temp.DummyObjects.Length == 0)
        {
            return retPosition;
        }
        for (int i = 0; i < temp.DummyObjects.Length; i++)
        {
            // A matching key whose object is missing does not end the search, so a later entry
            // with the same key can still be used.
            if (temp.DummyObjects[i].key == _dummyName)
            {
                if (temp.DummyObjects[i].DummyObject != null)
                {
                    retPosition = temp.DummyObjects[i].DummyObject.transform.position;
                    break;
                }
            }
        }
        return retPosition;
    }
    #endregion

    #region 特效播放及管理
    public void PlayEffectOnceAtPosition(Vector3 _effectPos, string _effectName, float _effectTimeLenght, bool keepAlive, float _scaleFactor)
    {
        // A zero or negative scale becomes 1; below, a zero or negative duration likewise becomes
        // 1 second.
        if(_scaleFactor <= 0.0f)
        {
            _scaleFactor = 1.0f;
        }

        EffectInstanceController tempController = DynamicEffectManager.Instance.GetObject(_effectName, SkillShowModuleManager.SkillEffectObjectType);
        // With no effect of this name available, nothing plays and nothing is tracked.
        if (tempController == null)
        {
            return;
        }
        tempController.gameObject.transform.position = _effectPos;
        tempController.transform.localScale = Vector3.one * _scaleFactor;
        tempController.gameObject.SetActive(true);
        
        _effectTimeLenght = (_effectTimeLenght <= 0.0f) ? 1.0f : _effectTimeLenght;

        uint effectActiveID = tempController.PlayEffectOnce(_effectTimeLenght);
        // Kept-alive effects are not recorded, so ShutDown leaves them to end by themselves.
        if (!keepAlive)
        {
            BindEffectObjectList.Add(effectActiveID);
        }
    }
    #endregion

    #region 销毁
    public void RegisterAutoStopTimeDelay(float _delayTime)
    {
        // This clamp allows 0.5, but TimeDelayDiscardProcess clamps again to at least 1, so 0.7
        // ends up as 1 second.
        _delayTime = Mathf.Clamp(_delayTime, 0.5f, 30.0f);

        // Stopping all coroutines cancels the default timer from OnEnable so only the new delay
        // applies.
        StopAllCoroutines();
        StartCoroutine(TimeDelayDiscardProcess(_delayTime));
    }

    public void ShutDown()
    {
        // Stops the pending discard timer before releasing the tracked effects.
        StopAllCoroutines();

        if (BindEffectObjectList.Count > 0)
        {
            for (int i = 0; i < BindEffectObjectList.Count; i ++)
            {
                DynamicEffectManager.Instance.DiscardImmediately(BindEffectObjectList[i]);
            }
        }
        
        BindCharacter = null;
    }
    #endregion

    #region 生命周期控制
    void OnEnable()
    {
        // Each enable restarts the default timer, so a reused object is released after about 10
        // seconds unless told otherwise.
        StartCoroutine(TimeDelayDiscardProcess(AutoTimeDelayDiscardDefault));
    }
    #endregion

    IEnumerator TimeDelayDiscardProcess(float _discardTime)
    {
        _discardTime = Mathf.Clamp(_discardTime, 1f, 30.0f);
        yield return new WaitForSeconds(_discardTime);

        // Hands the whole game object back to the module manager.
        SkillShowModuleManager.Instance.DiscardController(this.gameObject);
    }
}
