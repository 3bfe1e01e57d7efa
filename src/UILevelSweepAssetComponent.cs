/*
 * Shows one sweep asset entry. init caches the Icon sprite and the Label child. SetData stores an
 * item id and count and draws the icon from the item table. updateCount adds to the stored count
 * and redraws the label. For item id 6 the count gets a leading plus sign.
 */
using UnityEngine;

public class UILevelSweepAssetComponent : MonoBehaviour
{
    private int _itemId;

    private UILabel Label;

    private UISprite Icon;

    private int _count;

    public virtual void init()
    {
        Icon = base.transform.Find("Icon").GetComponent<UISprite>();
        Label = base.transform.Find("Label").GetComponent<UILabel>();
    }

    public virtual void SetData(int id, int count)
    {
        _itemId = id;
        _count = count;
        this.initView();
    }

    private void initView()
    {
        string spriteName = string.Empty;
        ItemStruct itemStruct = ViSealedDB<ItemStruct>.Data(_itemId);
        spriteName = itemStruct.m_ItemIcon;
        Icon.spriteName = spriteName;
        if (_itemId == 6)
        {
            Label.text = "+" + _count;
            return;
        }
        Label.text = _count.ToString();
    }

    public void updateCount(int addCount)
    {
        _count += addCount;
        if (_itemId == 6)
        {
            Label.text = "+" + _count;
            return;
        }
        Label.text = _count.ToString();
    }
}
