/*
 * Pops a reward icon in after a delay. init records the current scale. SetData hides the object at
 * zero scale and starts a coroutine that waits _effectTime times the index, jumps to 1.5 times the
 * recorded scale and tweens back to it. init must run before SetData, or the tween targets
 * Vector3.one.
 */
using System.Collections;
using UnityEngine;

public class UILevelSweepItemComponent : MonoBehaviour
{
    private int _idx;
    private float _delayTime;

    private Vector3 initialScale = Vector3.one;

    private float _effectTime = 0.15f;

    public virtual void init()
    {
        initialScale = base.gameObject.transform.localScale;
    }

    private IEnumerator ShowAnimator()
    {
        yield return new WaitForSeconds(_delayTime);
        this.gameObject.transform.localScale = initialScale * 1.5f;
        iTween.ScaleTo(this.gameObject, iTween.Hash("scale", this.initialScale, "time", _effectTime, "easetype", iTween.EaseType.easeInCirc, "islocal", true, "oncompletetarget", this.gameObject, "oncomplete", "onCompleteEffect"));
        yield return null;
    }

    protected virtual void onCompleteEffect()
    {
    }

    public virtual void SetData(int idx)
    {
        _idx = idx;
        _delayTime = _effectTime * _idx;
        this.gameObject.transform.localScale = new Vector3(0f, 0f, 0f);
        StartCoroutine(ShowAnimator());
    }
}
