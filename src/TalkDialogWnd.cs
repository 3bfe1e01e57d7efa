/*
 * Places speech bubbles in the NGUI scene. On first use, and only when a UI root exists, the
 * instance property builds a GameObject under UICamera/Anchor holding a UIPanel, this component
 * and a pool of five TalkDialog prefabs. Without a UI root it returns null. SetRoleText takes a
 * pooled bubble, resets it under this object and gives it the text, the display time, the target
 * transform and the pool. For WuLin master dialogs it remembers the bubble when the speaker is on
 * screen, and DestroyedCurrentTalk returns that bubble to the pool.
 */
using UnityEngine;

public class TalkDialogWnd : MonoBehaviour {
    public static TalkDialogWnd _instance;
    public static TalkDialogWnd instance
    {
        get
        {
            if (_instance == null)
            {
                if (UIFrameCheck.GetUIRoot() != null)
                {
                    UIRoot uiRoot = UIFrameCheck.GetUIRoot();
                    GameObject go = new GameObject();
                    go.name = "p_TalkDialodWnd";
                    TalkDialogWnd talkWnd = go.AddComponent<TalkDialogWnd>();
                    // init runs before reparenting, so the pooled bubbles become children of this
                    // object while it still sits at the scene root.
                    talkWnd.init();
                    go.AddComponent<UIPanel>().depth = 0;

                    go.transform.parent = uiRoot.transform.Find("UICamera").Find("Anchor");

                    go.transform.localPosition = Vector3.zero;
                    go.transform.localEulerAngles = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
                    _instance = go.GetComponent<TalkDialogWnd>();
                    return go.GetComponent<TalkDialogWnd>();
                }
                else
                {
                    return _instance;
                }
            }
            else
            {
                return _instance;
            }
        }
    }

    private UITalkDialog currentTalkDialog;

	public void init()
	{
		_pool = new ReciclePool ();
		_pool.Init (this.gameObject, "TalkDialog", 5);
	}

    private ReciclePool _pool;
    public void SetRoleText(string text,Vector3 pos,GameObject objs,float DelteTime,iCharacterControllerBaseInterface icharacter,float offset = 50f,bool isWuLinMasterDialog = false)
    {
        GameObject instanceObj = _pool.GetSourse ();
        // GetSourse activates the object, so it is switched off again here while it is set up.
        instanceObj.SetActive (false);
        instanceObj.transform.parent = this.transform;
        instanceObj.transform.localPosition = new Vector3 (0, 0,0);
        instanceObj.transform.localEulerAngles = Vector3.zero;
        instanceObj.transform.localScale = Vector3.one;
        instanceObj.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);

        if (instanceObj.GetComponent<UITalkDialog>() == null)
        {
            instanceObj.AddComponent<UITalkDialog>();
        }
        UITalkDialog dialog = instanceObj.GetComponent<UITalkDialog>(); 
        dialog._parantTrans = objs.transform;
		dialog.timeDelte = DelteTime;
        if (dialog.pool == null)
        {
            dialog.pool = _pool;
        }
        dialog.SetData(icharacter.ID, text, offset);

        if (isWuLinMasterDialog)
        {
            // Visibility is tested at the character's root position, not at the bubble.
            bool isVisable = IsVisibleByMainCamera(icharacter.Root.transform.position);
            if (isVisable)
            {
                currentTalkDialog = dialog;
            }
        }
    }

    bool IsVisibleByMainCamera(Vector3 pos)
    {
        Camera MainCamera = cMainCameraManager.MainCamera;
        if (!MainCamera)
        {
            return false;
        }

        Vector3 spos = MainCamera.WorldToScreenPoint(pos);
        // A point counts as visible up to 50 pixels outside each screen edge, at a camera depth of
        // at most 36. On a 1920 by 1080 screen, for example, x may run from -50 to 1970.
        bool isVisiable = spos.x >= -50f && spos.x <= MainCamera.pixelWidth + 50f && spos.y >= -50f && spos.y <= MainCamera.pixelHeight + 50f && spos.z<=36;

        return isVisiable;
    }

    /// <summary>
    /// Only the bubble remembered by SetRoleText is returned, and only if it has a pool reference.
    /// currentTalkDialog still points at it afterwards.
    /// </summary>
    public void DestroyedCurrentTalk()
    {
        if (currentTalkDialog != null)
        {
            if (currentTalkDialog.pool != null)
            {
                _pool.Destroyed(currentTalkDialog.gameObject);
            }
        }
    }
}
