/*
 * A clickable fate entry. Init finds its labels, two background sprites and the head container,
 * and wires the click. The click hands this item and its stored FateItemInfo to iconOnClick if one
 * is attached. Init must run before SetItemBgSpriteName.
 */
using UnityEngine;
using System = global::System;


public class FateItemBase : MonoBehaviour {


    private UILabel _fateDecLabel;
    private UILabel _fateNameLabel;
    private GameObject HeadContainer;

    private FateItemInfo _fateItemInfo;

    private UISprite _itemBgSprite;
    private UISprite _itemBgDiSprite;

    public IconOnClick iconOnClick;

    /// <summary>
    /// Listeners receive the clicked item along with its fate info, so one handler can serve a
    /// whole list.
    /// </summary>
    public delegate void IconOnClick(FateItemBase item,FateItemInfo fateItemInfo);

    public void Init()
    {
        HeadContainer = transform.Find("HeadContainer").gameObject;
        _fateNameLabel = transform.Find("Text/NameLabel").GetComponent<UILabel>();
        _fateDecLabel = transform.Find("Text/DecLabel").GetComponent<UILabel>();
        _itemBgSprite = transform.Find("Back/ItemBG").GetComponent<UISprite>();
        _itemBgDiSprite = transform.Find("Back/DiBan").GetComponent<UISprite>();
        UIEventListener.Get(gameObject).onClick = _IconOnClick;
        
    }

    private void _IconOnClick(GameObject go)
    {
        if (iconOnClick != null)
        {
            iconOnClick(this,_fateItemInfo);
        }
    }

    public void SetItemBgSpriteName(string spriteName,string diName)
    {
        _itemBgSprite.spriteName = spriteName;
        _itemBgDiSprite.spriteName = diName;
    }
}
