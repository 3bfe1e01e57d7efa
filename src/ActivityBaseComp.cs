/*
 * Common base for activity components: it holds type and subtype IDs, toggles its GameObject
 * through NGUITools, and reports whether it is still usable.
 */
using UnityEngine;

public class ActivityBaseComp : MonoBehaviour {

    [HideInInspector]
    public uint mType;

    [HideInInspector]
    public uint mSubType;

    public virtual bool IsUsable() {
        // Unity's overloaded equality makes this == null true for a destroyed component;
        // activeSelf ignores whether parents are active.
        return !(this == null || gameObject == null || gameObject.activeSelf == false);
    }

    public virtual void Show() {
        NGUITools.SetActive(this.gameObject, true);
    }

    public virtual void Hide() {
        NGUITools.SetActive(this.gameObject, false);
    }
}
