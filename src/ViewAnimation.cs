/*
 * On Start, logs a line and starts a UIScaleItemBase scale tween on its own object.
 */
using UnityEngine;

public class ViewAnimation : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        HayDebug.Log("I'm come on");
        UIScaleItemBase _uiScaleItemBase = UIScaleItemBase.Get(gameObject);
        _uiScaleItemBase.StartScale(2.0f, 1.0f, 0.2f);
	}
	
	
}
