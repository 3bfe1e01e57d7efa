/*
 * Shows a click effect where the screen is touched. AddReference sets the effect up only once for
 * all instances through static fields. It takes the effect from the object pool, gives it render
 * queue 10 against the window's UIPanel, parents it under the window root and hides it.
 * RespondTouch moves the effect to the touch point and restarts it. ChangeLevel turns responses
 * off unless the new level is in mResponseEnabledMaps, in which case it re-enables them and
 * reactivates the window root.
 */
using UnityEngine;

public class UITouchResponeseComponent: BaseSubPanelComp
{
    /// <summary>
    /// Static, so a later instance skips the setup, including base.AddReference, and reuses the
    /// first effect object.
    /// </summary>
    private static bool mbInited = false;
    private static GameObject clickeffect = null;

    private static readonly string[] mResponseEnabledMaps = {
                "Scene_001_Zhujiemian006",
    };

    public override void AddReference()
    {
        if (!mbInited)
        {
            mbInited = true;
            base.AddReference();

            clickeffect = GameObjectPoolManager.Instance.GetObject("Effect_dianjipingmu", ResType.T_SkillEffect);
            UIRenderQueue qe = clickeffect.GetComponent<UIRenderQueue>();
            if (qe == null)
            {
                qe = clickeffect.AddComponent<UIRenderQueue>();
            }
            qe.renderQueue = 10;
            qe.RenderRoot = this._GetController().WndRootGameobject.GetComponent<UIPanel>();
            clickeffect.transform.parent = this._GetController().WndRootGameobject.gameObject.transform;
            clickeffect.SetActive(false);
        }
    }

    private bool mHandleTouchResponse = true;

    public void RespondTouch(Vector2 pos)
    {
        if (mHandleTouchResponse)
        {
            // Deactivating before reactivating restarts the effect at the new spot even if it was
            // still playing.
            clickeffect.SetActive(false);
            float z = this._GetController().WndRootGameobject.gameObject.transform.position.z;
            // The touch point is converted to world space through UICamera.currentCamera.
            clickeffect.transform.position = UICamera.currentCamera.ScreenToWorldPoint(new Vector3(pos.x, pos.y, 0));
            clickeffect.SetActive(true);
        }
    }

    public void ChangeLevel(string levelname)
    {
        // Responses default to off for any level whose name is not listed below.
        mHandleTouchResponse = false;
        clickeffect.SetActive(false);

        for( int i = 0; i < mResponseEnabledMaps.Length; ++i )
        {
            if( mResponseEnabledMaps[ i ].Equals( levelname ) )
            {
                mHandleTouchResponse = true;
                _GetController().WndRootGameobject.gameObject.SetActive( true );
                break;
            }
        }
    }
}
