/*
 * A hero head cell in a selectable list. SetData finds the child objects, stores the id and
 * rebuilds the head from the local player's servant data, passing its rank, star and level to a
 * newly created common head item. SetHeroStar and SetColorStruct only rebuild the head for the
 * given id. A click reports this cell to SeleteHeroItem, and _SetXuanzhongState toggles its
 * highlight.
 */
using UnityEngine;
using System = global::System;

public class HeroHeadItem : MonoBehaviour {

    public delegate void _SeleteHeroItem(HeroHeadItem item);

    private UISprite _elmentSprite;
    private GameObject _xuanzhongSprite;
    private GameObject _pointObject;

    public _SeleteHeroItem SeleteHeroItem;
    private ulong _id;
    private GameObject HeadContainer;

    private UICommonItemHeadComponent headComponent;

    private void _InIt()
    {
        _pointObject = transform.Find("Point").gameObject;
        UIEventListener.Get(gameObject).onClick = _IconOnClick;
        _elmentSprite = transform.Find("Elment").GetComponent<UISprite>();
        _xuanzhongSprite = transform.Find("XuanZhong").gameObject;
        HeadContainer = transform.Find("HeadContainer").gameObject;
    }

    public void SetData(ulong id)
    {
        // References are looked up again on every SetData, and the click handler is assigned
        // rather than added, so it is never doubled.
        _InIt();
        _id = id;
        initRoleHead(id);
    }

    private void initRoleHead(ulong id)
    {
        ServantInPlayerProperty ssInfo = LocalPlayerControler.Instance.GetServantProperty(id);
        HeroStruct kInfo = ViSealedDB<HeroStruct>.Data(ssInfo.TemplateID);
        //初始化头像
        int count = HeadContainer.transform.childCount;
        // Children are destroyed from the last index down, so removing one does not shift the ones
        // still to visit. With 3 children, it visits 2, 1, 0.
        for (int i = count - 1; i > -1; i--)
        {
            GameObject child = HeadContainer.transform.GetChild(i).gameObject;
            NGUITools.Destroy(child);
        }
        GameObject headItem = UICommonItemHeadComponent.CreateItemGameObject(null);
        // After reparenting, scale and position are reset so the head sits at the container's
        // origin at its own size.
        headItem.transform.parent = HeadContainer.transform;
        headItem.transform.localScale = Vector3.one;
        headItem.transform.localPosition = Vector3.zero;
        headComponent = headItem.transform.GetComponent<UICommonItemHeadComponent>();
        headComponent.SetData(global::GameItemType.GAME_ITEM_TYPE_HERO, (int)id, true, ssInfo.HeroRank, 1, ssInfo.HeroStar, ssInfo.HeroLevel,false,false,0);
    }
    public void SetPointState()
    {}

    public void SetHeroStar(ulong id)
    {
        initRoleHead(id);
    }

    public void SetColorStruct(ulong id)
    {
        initRoleHead(id);
    }

    public void _SetXuanzhongState(bool state)
    {
        _xuanzhongSprite.SetActive(state);
    }

    private void _IconOnClick(GameObject go)
    {
        if (SeleteHeroItem != null)
        {
            SeleteHeroItem(this);
        }
    }

    public ulong GetId()
    {
        return _id;
    }
}
