/*
 * Animates one card that flips into view and then reveals an item. init caches the child objects
 * and resets the card to its back sprite. StartRotate drives a scale from zero to one whose
 * progress also sets the Y rotation and swaps the face sprite. When that scale ends, the card
 * builds the item icon, names the item in its rank colour, fires the caller's callback and shows
 * the settle window's OK button. SetGot marks the card so the card effect turns on when the flip
 * ends.
 */
using UnityEngine;

public class UICardItem : MonoBehaviour
{
    private UIDelegate.Dele _onRotateEnd;
    private UITweenScale _serialTween = new UITweenScale();
    private GameObject itemObj;
    private GameObject Container;
    UILabel itemNameLabel;
    private int _index;
    private UISprite _bgSprite;
    private ItemDataBase _data;
    private bool _isRotate;
    private bool _isGot;
    private int _Count;
    private GameObject Effect_Card;

    public UICardItem()
    {

    }

    /// <summary>
    /// Must run before StartRotate, since the scale callbacks use the objects cached here.
    /// </summary>
    public void init()
    {
        Effect_Card = transform.Find("Effect_Card").gameObject;
        Effect_Card.SetActive(false);
        Container = transform.Find("Container").gameObject;
        itemNameLabel = Container.transform.Find("Label").GetComponent<UILabel>();
        _bgSprite = this.transform.Find("ItemBG").GetComponent<UISprite>();
        _bgSprite.spriteName = "Pai";
        _isRotate = false;
        _isGot = false;
        this.gameObject.transform.localScale = Vector3.one;
    }

    public virtual void SetData(ItemDataBase data,int count=0)
    {
        _data = data;
        _Count = count;
    }

    public void SetRotateEndDele(UIDelegate.Dele endDele)
    {
        _onRotateEnd = endDele;
    }

    public void StartScale()
    {
        HayDebug.LogWarning("StartScale");
        _serialTween.InitTweener(this.gameObject);
    }

    public void SetGot()
    {
        _isGot = true;
    }

    public void StartRotate()
    {
        HayDebug.LogWarning("StartRotate:");
        GameObject gameObject = this.gameObject;
        var uiScale = UIScaleItemWithParamBase.Get(gameObject);
        uiScale.OnParamScaleIng = new UIDelegate.Dele<GameObject, float>(_OnScaleIng);
        uiScale.OnScaleEnd = new UIDelegate.Dele(_OnScaleEnd);
        uiScale.StartScale(Vector3.zero, Vector3.one, 0.5f, 0f);
    }

    /// <summary>
    /// value runs from 0 to 1, giving a Y angle of 180, then 90 at 0.5, then 0. The face sprite is
    /// swapped once past halfway, when the card is edge on, and IsRotate then becomes true.
    /// </summary>
    void _OnScaleIng(GameObject go, float value)
    {
        go.transform.localEulerAngles = new Vector3(0, 180 * (1 - value), 0);

        if (value > 0.5f)
        {
            _bgSprite.spriteName = "PaiZhengMian";
            _isRotate = true;
        }
        else
        {
            _bgSprite.spriteName = "Pai";
        }
    }

    private void _OnScaleEnd()
    {
        if (_isGot)
        {
            this.gameObject.transform.localScale = Vector3.one;
            Effect_Card.SetActive(true);
        }
        else
        {
            this.gameObject.transform.localScale = Vector3.one;
        }
        if (_onRotateEnd != null)
        {
            _onRotateEnd();
        }

        // Destroys the item built by an earlier flip so repeated flips never stack icons.
        if (itemObj != null)
        {
            NGUITools.Destroy(itemObj);
        }
        itemObj = UICommonItemHeadComponent.CreateItemGameObject(Container.transform,
                                    GameItemType.GAME_ITEM_TYPE_ITEM,
                                    _data.ItemTemplate,
                                    _Count,
                                    true, true, 0, 0, -1, false ,false);
        itemObj.SetActive(true);
        itemObj.transform.localScale = new Vector3(1f, 1f, 1f);
        itemObj.transform.localPosition = new Vector3(0f, 18f, 0f);
        ItemStruct item = ViSealedDB<ItemStruct>.Data(_data.ItemTemplate);
        // Wraps the name in the colour string from the item's rank row.
        itemNameLabel.text = string.Format("[{0}]{1}[-]", ViSealedDB<ColorStruct>.Data(item.m_ItemRank).ColorFormatStr, item.Name);
        Container.SetActive(true);
        AllWndInstance.Instance.SportSettleAccountInstance.Comp.ShowOkBtn();
    }
    
    public bool IsRotate
    {
        get { return _isRotate; }
    }

    public void SetIndex(int index)
    {
        _index = index;
    }

    public int GetIndex()
    {
        return _index;
    }
}
