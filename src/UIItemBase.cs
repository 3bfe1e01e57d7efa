/*
 * Base item icon: Init hides and clears the Icon sprite, and SetData stores the data, shows the
 * icon through _Bind, and attaches click and press handlers. Init must run first because both
 * later steps use the cached sprite. Subclasses override _Bind to draw more, and the press handler
 * passes the item ID and this transform to an optional ShowItemInfo callback.
 */
using UnityEngine;


public class UIItemBase : MonoBehaviour {
    public UIDelegate.Dele<object> OnIconClick = null;
    public _ShowItemInfo ShowItemInfo = null;
    #region Field 

    protected object _data;

    UISprite _iconSprite;
    #endregion
    public object Data {
        get { return _data; }
    }
    #region Interface
    public virtual void Init() {
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();

        _iconSprite.spriteName = string.Empty;
        _iconSprite.gameObject.SetActive(false);
    }

    public virtual void SetData(object data) {
        _data = data;

        _Bind();

        // Handlers are assigned, not added, so repeated SetData calls leave one handler each.
        _AddEvent();
    }
    #endregion

    protected virtual void _Bind() {

        _iconSprite.gameObject.SetActive(true);

    }

    // convert to item struct
    protected virtual ItemStruct _GetTemplate(object data) {
        return (ItemStruct)data;
    }

    protected virtual string _GetName() {
        return _GetItemStruct().GetName(_GetJobID());
    }


    #region tool

    protected virtual ItemStruct _GetItemStruct() {
        return (ItemStruct)_data;
    }

    /// <summary>
    /// Always 0, so _GetName asks for the name for job 0.
    /// </summary>
    byte _GetJobID() {
        return 0;

    }

    void _AddEvent() {
        UIEventListener.Get(_iconSprite.gameObject).onClick = _IconOnClick;
        UIEventListener.Get(_iconSprite.gameObject).onPress = _IconOnPress;
    }

    void _IconOnPress(GameObject go, bool isPress) {
        if (ShowItemInfo != null) {
            // Casts _data to ItemStruct, so press callbacks only suit item data.
            ShowItemInfo(isPress, ((ItemStruct)_data).ID,transform);
        }
    }

    void _IconOnClick(GameObject go) {
        if (OnIconClick != null) {
            OnIconClick(_data);
        }
    }

    #endregion

    public delegate void _ShowItemInfo(bool isPress,int itemTemplate, Transform trans);
}
