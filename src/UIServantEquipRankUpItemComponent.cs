/*
 * Shows one slot of a servant-equipment rank-up panel. A list of received item nodes is drawn as a
 * single item head, using the first node's item and the list's size as the stack count. A click
 * reports the slot's index back to the owning panel. init must run before SetData, because it
 * finds the container and stores the panel and index that later calls use.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIServantEquipRankUpItemComponent : MonoBehaviour {

    private int index;
    public List<ViReceiveDataNode> rankUpEquips;

    private GameObject ItemHeadContainer;
    private UICommonItemHeadComponent ItemHeadComponent;

    private UIServantEquipRankUpPanelComponent EquipRankUpPanelComponent;

     public void init(UIServantEquipRankUpPanelComponent EquipRankUpPanelComponent, int index)
    {
        this.index = index;
        this.EquipRankUpPanelComponent = EquipRankUpPanelComponent;
        ItemHeadContainer = transform.Find("ItemHeadContainer").gameObject;
        AddEventListener();
    }

    public void SetData(List<ViReceiveDataNode> levelUpEquips)
    {
        this.rankUpEquips = levelUpEquips;
        initView();
    }
    
      /// <summary>
      /// Drops the data and hides the head but keeps its object, so a later initView can reuse it.
      /// </summary>
      public void ClearData()
    {
        rankUpEquips = null;
        if(ItemHeadComponent != null)
        {
            ItemHeadComponent.gameObject.SetActive(false);
        }
    }

      public void AddEventListener()
    {
        UIEventListener.Get(gameObject).onClick = _OnItemClick;
    }

    public void RemoveEventListener()
    {

        removePropertyListener();
    }


    private void addPropertyListener()
    {
    }

    private void removePropertyListener()
    {
    }

    /// <summary>
    /// Only the first node decides the item type and template, while the node count becomes the
    /// stack count; for example, three nodes show one head with a count of 3. The head is created
    /// once under the container, reused afterwards, and hidden when the list is null or empty.
    /// </summary>
    public void initView()
    {

        if (rankUpEquips != null && rankUpEquips.Count > 0)
        {
            int stackCount = rankUpEquips.Count;
            ViReceiveDataNode receive = rankUpEquips[0];
            int templateID = (int)AllWndInstance.Instance.UIServantEquipMainInstance.ItemTemplateID(receive);
            GameItemType gameItemType = AllWndInstance.Instance.UIServantEquipMainInstance.ItemItemType(receive);
            if(ItemHeadComponent == null)
            {
                // Scale and position are reset so the new head sits at the container's origin at
                // its normal size.
                GameObject headObject = UICommonItemHeadComponent.CreateItemGameObject(ItemHeadContainer.transform);
                headObject.SetActive(true) ;
                headObject.transform.localScale = Vector3.one ;
                headObject.transform.localPosition = Vector3.zero;
                ItemHeadComponent = headObject.transform.GetComponent<UICommonItemHeadComponent>();
                ItemHeadComponent.SetData(gameItemType, templateID, true, -1, stackCount, 0, 0, false, false, 0);
            }
            else
            {
                ItemHeadComponent.gameObject.SetActive(true);
                ItemHeadComponent.SetData(gameItemType, templateID, true, -1, stackCount, 0, 0, false, false, 0);
            }
        }
        else if (ItemHeadComponent != null)
        {
            ItemHeadComponent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Passes on the index given to init, so the panel can tell which slot was tapped.
    /// </summary>
    private void _OnItemClick(GameObject go )
    {
        EquipRankUpPanelComponent.AddItemOnClick(index);
    }

    /// <summary>
    /// Copies the head's icon texture as a new child of this slot, then iTween moves it to destPos
    /// and shrinks it to a quarter scale over the same period. The copy is returned to the caller
    /// and not destroyed here.
    /// </summary>
    public GameObject TweenMoveTo(Vector3 destPos, float period)
    {
        GameObject flyIconObject = ItemHeadComponent.GetComponent<UICommonItemHeadComponent>().m_IconTexture.gameObject;

        GameObject newTexture = NGUITools.AddChild( gameObject,flyIconObject);   

        iTween.MoveTo(newTexture, destPos, period);

        iTween.ScaleTo(newTexture, Vector3.one * 0.25f, period);

        return newTexture;
    }
}
