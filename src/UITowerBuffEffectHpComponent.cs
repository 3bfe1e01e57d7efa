/*
 * Animates a child progress bar from one fill value to another over half a second, with iTween
 * calling onProgressUpdate to write each tweened value.
 */
using UnityEngine;

public class UITowerBuffEffectHpComponent : MonoBehaviour
{
    private UIProgressBar expProgressBar;

    public virtual void init()
    {
        this.expProgressBar = transform.Find("ExpContainer").GetComponent<UIProgressBar>();
    }

    /// <summary>
    /// init must run first. fromProgress is applied at once, so the bar starts there before the
    /// tween's first update.
    /// </summary>
    public virtual void SetData(float fromProgress, float toProgress)
    {
        expProgressBar.gameObject.SetActive(true);

        expProgressBar.value = fromProgress;
        iTween.ValueTo(gameObject, iTween.Hash("from", fromProgress, "to", toProgress, "time", 0.5f, "easetype", iTween.EaseType.easeInCirc, "onupdatetarget", gameObject, "onupdate", "onProgressUpdate", "ignoretimescale", false));
    }

    void onProgressUpdate(float value)
    {
        expProgressBar.value = value;
    }
}
