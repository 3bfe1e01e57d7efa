using UnityEngine;

/// <summary>
/// Talk bubble over a character: shows the text on "Label", follows _parantTrans (the
/// character's object) on screen, offset upwards, and after timeDelte seconds goes back to its
/// pool (or hides when it has none).
/// </summary>
public class UITalkDialog : MonoBehaviour
{
    public Transform _parantTrans;
    public float timeDelte = 3f;
    public ReciclePool pool;

    private ulong _characterID;
    private float _offset;
    private float _leftTime;

    public ulong CharacterID
    {
        get { return _characterID; }
    }

    public void SetData(ulong characterID, string text, float offset)
    {
        _characterID = characterID;
        _offset = offset;
        _leftTime = timeDelte;
        Transform label = transform.Find("Label");
        if (label != null)
        {
            label.GetComponent<UILabel>().text = text;
        }
        gameObject.SetActive(true);
        _FollowTarget();
    }

    void LateUpdate()
    {
        _leftTime -= Time.deltaTime;
        if (_leftTime <= 0f || _parantTrans == null)
        {
            _Finish();
            return;
        }
        _FollowTarget();
    }

    /// <summary>
    /// Puts the bubble where the target shows on screen, _offset UI units higher.
    /// </summary>
    private void _FollowTarget()
    {
        Camera mainCamera = cMainCameraManager.MainCamera;
        GameObject uiCameraObj = cWndManager.Instance.UICameraObject;
        if (_parantTrans == null || mainCamera == null || uiCameraObj == null)
        {
            return;
        }
        Camera uiCamera = uiCameraObj.GetComponent<Camera>();
        if (uiCamera == null)
        {
            return;
        }
        Vector3 screen = mainCamera.WorldToScreenPoint(_parantTrans.position);
        screen.z = 0f;
        transform.position = uiCamera.ScreenToWorldPoint(screen);
        Vector3 local = transform.localPosition;
        transform.localPosition = new Vector3(local.x, local.y + _offset, 0f);
    }

    private void _Finish()
    {
        if (pool != null)
        {
            pool.Destroyed(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
