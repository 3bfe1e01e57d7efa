/*
 * Restarts the UITweener components found on a GameObject. A call made while the cache is empty
 * only collects the object's tweeners; later calls reset each cached tweener to its beginning and
 * re-enable it.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITweenScale
{
    List<UITweener> _mUITweenerList = new List<UITweener>();

    public UITweenScale()
    {
        
    }

    public void InitTweener(GameObject go)
    {
        _InitTweener(go);
    }

    private void _InitTweener(GameObject go)
    {
        // A filled cache is never refreshed, so these calls ignore the go argument.
        if (_mUITweenerList.Count > 0)
        {
            for (int i = 0; i < _mUITweenerList.Count; i++)
            {
                _mUITweenerList[i].ResetToBeginning();

                if (!_mUITweenerList[i].enabled)
                {
                    _mUITweenerList[i].enabled = true;
                }
            }
        }
        else
        {
            UITweener[] uites = go.gameObject.GetComponents<UITweener>();

            if (uites != null && uites.Length > 0)
            {
                for (int i = 0; i < uites.Length; i++)
                {
                    _mUITweenerList.Add(uites[i]);
                }
            }
        }
    }
}
