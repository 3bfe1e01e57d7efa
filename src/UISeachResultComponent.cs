/*
 * Result list for a friend search. Both SetFriendList overloads rebuild propertyList as
 * FindFriendProperty entries and then call RefreshView; the first overload copies the player ID,
 * level, name, fight power and servant template ID from friend relations. RefreshView hands the
 * list to the drag panel with mMaxTabNum 3, and the panel calls OnRefreshCallBack for each shown
 * item to fill a UIFriendItemComponent.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISeachResultComponent : MonoBehaviour
{
    public UIDragPanelOptimise _dragPanel;
    [SerializeField]
    private GameObject m_closeButton;
    public List<FindFriendProperty> propertyList = new List<FindFriendProperty>();
    private int mMaxTabNum = 3;

    public void Show()
    {
        gameObject.SetActive(true);
        UIEventListener.Get(m_closeButton).onClick = OnClickClose;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetFriendList(List<FriendRelationProperty> klist)
    {
        // Cleared first, so new results replace the old ones instead of appending; an empty input
        // list leaves an empty result.
        propertyList.Clear();

        for (int i = 0; i < klist.Count; i++)
        {
            FriendRelationProperty friend_data = klist[i];
            FindFriendProperty friend_prop = new FindFriendProperty
            {
                PlayerID = friend_data.PlayerID,
                PlayerLevel = friend_data.PlayerLevel,
                PlayerName = friend_data.PlayerName,
                FightPower = friend_data.FightPower,
                ShowHeroID = friend_data.ServantTemplateID
            };

            propertyList.Add(friend_prop);
        }

        RefreshView();
    }

    public void SetFriendList(List<FindFriendProperty> klist)
    {
        propertyList.Clear();

        for (int i = 0; i < klist.Count; i++)
        {
            propertyList.Add(klist[i]);
        }

        RefreshView();
    }

    public void RefreshView()
    {
        _dragPanel.Begin(propertyList, OnRefreshCallBack, mMaxTabNum, 0);
    }

    protected void OnRefreshCallBack(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        FindFriendProperty property = dataElement as FindFriendProperty;
        UIFriendItemComponent itemComp = go.GetComponent<UIFriendItemComponent>();
        // The component is added and init called only for a GameObject that lacks one; later calls
        // reuse it and only set new data.
        if (itemComp == null)
        {
            itemComp = go.AddComponent<UIFriendItemComponent>();
            itemComp.init();
        }
        itemComp.SetSeachData(property);
    }

    public void OnClickClose(GameObject go)
    {
        Hide();
    }
}
