/*
 * Base for status-bar widgets, with empty virtual Init, SetSelected and SetData hooks; _data is
 * returned by GetData but nothing here assigns it.
 */
using UnityEngine;

public class BaseStatusBar : MonoBehaviour {

    #region Field

    protected object _data;

    
    #endregion

    #region Property

   protected object Data {
       get { return _data;}
    }

    #endregion

    public virtual void Init() {
        
    }

    public virtual void SetSelected( bool bActive) {

    }

    public virtual void SetData(object data) {

    }

    public virtual object GetData() {
        return _data;
    }
}
