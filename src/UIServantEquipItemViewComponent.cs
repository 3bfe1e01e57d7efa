/*
 * Shows one equipment slot of a servant: an empty-slot background when nothing is equipped, or an
 * item head icon for the equipped piece. equipSlot is set from outside and picks the entry in the
 * servant's equip list. The head icon is created on the first equipped SetData, then reused and
 * refreshed on later calls. init must run first so that the child references exist.
 */
using UnityEngine;

public class UIServantEquipItemViewComponent : MonoBehaviour
{
    /// <summary>
    /// Slot numbers start at 1: slot 1 reads list index 0, so a value of 0 falls outside the list.
    /// </summary>
    public int equipSlot;
    private ServantInPlayerProperty servantInPlayerProperty;
    private ServantEquip receiveDataServantEquip;

    private UISprite UpIcon;
    private GameObject BgItemIcon;
    private UICommonItemHeadComponent headComponent;
    private UILabel TipLabel;

    private GameObject Effect_icon_liuguang;

    public void init()
    {
        UpIcon = transform.Find("UpIcon").GetComponent<UISprite>();
        BgItemIcon = transform.Find("BgItemIcon").gameObject;
        Effect_icon_liuguang = transform.Find("Effect_icon_liuguang").gameObject;
        TipLabel = transform.Find("TipLabel").GetComponent<UILabel>();

        AddEventListener();
    }

    public void SetData(ServantInPlayerProperty property)
    {
        servantInPlayerProperty = property;
        ServantEquipList oldEquipIdList = servantInPlayerProperty.HeroEquipList;

        receiveDataServantEquip = servantInPlayerProperty.HeroEquipList[equipSlot-1];
        
        // An EquipID of 0 means the slot is empty, and only then is the empty background shown.
        BgItemIcon.SetActive(receiveDataServantEquip.EquipID == 0);

        if (receiveDataServantEquip.EquipID != 0)
        {
            // When an item is equipped, the tip label, the up arrow and the flowing effect are all
            // hidden.
            TipLabel.gameObject.SetActive(false);
            UpIcon.gameObject.SetActive(false);
            Effect_icon_liuguang.SetActive(false);
            // With a nonzero EquipID but a TemplateID of 0, the head icon is left as it was.
            if (receiveDataServantEquip.TemplateID != 0)
            {
                var equipStruct =
                ViSealedDB<EquipStruct>.Data(receiveDataServantEquip.TemplateID);
                // The head object is built only once as a child of this slot, reset to unit scale
                // at local origin, and cached. Later calls only reactivate it and pass in the new
                // data.
                if (headComponent == null)
                {
                    var itemObj = UICommonItemHeadComponent.CreateItemGameObject(transform, GameItemType.GAME_ITEM_TYPE_EQUIP,
                                                                                 equipStruct.ID, 0, false, true, receiveDataServantEquip.StarLevel,
                                                                                 receiveDataServantEquip.StrengthLevel);
                    itemObj.SetActive(true);
                    itemObj.transform.localScale = Vector3.one;
                    itemObj.transform.localPosition = Vector3.zero;

                    headComponent = itemObj.transform.GetComponent<UICommonItemHeadComponent>();
                }
                else
                {
                    headComponent.gameObject.SetActive(true);
                    headComponent.SetData(GameItemType.GAME_ITEM_TYPE_EQUIP, equipStruct.ID, true, -1, 0, receiveDataServantEquip.StarLevel,
                                          receiveDataServantEquip.StrengthLevel);
                }
            }
        }
        else
        {
            // An empty slot hides the cached head icon instead of destroying it, so it can be
            // reused when equipment returns.
            if (headComponent != null)
            {
                headComponent.gameObject.SetActive(false);
            }
        }
    }

    public void AddEventListener()
    {
    }

	public uint FightPower()
	{
        return 0;
	}
}
