/*
 * Lays out the servant window and routes one servant's data to its sub panels. AddReference finds
 * the back button, the info, equipment, head list, model and header panels, and the title label.
 * It adds and initialises each component only when the prefab lacks it. SetData hands the whole
 * list to the head list and selects one entry. SetProperty pushes the chosen servant to the
 * header, model, equipment and info panels and writes the title name.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIServantWndViewComponent : BaseWinPanel
{

    GameObject BackBtn;
    UIServantHeadListViewComponent servantListPanelComponent;
    UIServantInfoPanelViewComponent servantInfoPanelComponent;
    UIServantShowViewComponent servantShowComponent;
    UIServantEquipPanelViewComponent servantEquipPanelComponent;
    UIServantPanelViewComponent servantPanelComponent;

    UILabel NameLabel;

	public List<ServantInPlayerProperty> propertyList;


    public UIServantWndViewComponent()
    {

    }

	public override void Show()
	{
		base.Show();

	}

	public override void Hide()
	{
		base.Hide();

	}

    public override void AddReference()
    {
        base.AddReference();


        BackBtn = anchorTopLeftObj.transform.Find("BackBtn").gameObject;
        GameObject ServantInfoPanelObj = anchorTopRightObj.transform.Find("ServantInfoPanel").gameObject;
        servantInfoPanelComponent = ServantInfoPanelObj.GetComponent<UIServantInfoPanelViewComponent>();
        if (servantInfoPanelComponent == null)
        {
            servantInfoPanelComponent = ServantInfoPanelObj.AddComponent<UIServantInfoPanelViewComponent>();
            servantInfoPanelComponent.init();

        }

    
        GameObject ServantEquipPanelObj = transform.Find("AnchorCenter/ServantEquipPanel").gameObject;
        servantEquipPanelComponent = ServantEquipPanelObj.GetComponent<UIServantEquipPanelViewComponent>();
        if (servantEquipPanelComponent == null)
        {
            servantEquipPanelComponent = ServantEquipPanelObj.AddComponent<UIServantEquipPanelViewComponent>();
            servantEquipPanelComponent.init();
        }

        GameObject ServantListPanelObj = anchorBottomLeftObj.transform.Find("ServantListPanel").gameObject;
        servantListPanelComponent = ServantListPanelObj.GetComponent<UIServantHeadListViewComponent>();
        if (servantListPanelComponent == null)
        {
            servantListPanelComponent = ServantListPanelObj.AddComponent<UIServantHeadListViewComponent>();
            servantListPanelComponent.init();
        }



        //人物立绘
        servantShowComponent = transform.Find("AnchorCenter/ServantShowContainer").GetComponent<UIServantShowViewComponent>();
        if (servantShowComponent == null)
        {
            servantShowComponent = transform.Find("AnchorCenter/ServantShowContainer").gameObject.AddComponent<UIServantShowViewComponent>();
            servantShowComponent.init();
        }

        servantPanelComponent = transform.Find("AnchorCenter/ServantInfoContainer").GetComponent<UIServantPanelViewComponent>();
        if (servantPanelComponent == null)
        {
            servantPanelComponent = transform.Find("AnchorCenter/ServantInfoContainer").gameObject.AddComponent<UIServantPanelViewComponent>();
            servantPanelComponent.init();
        }



        NameLabel = transform.Find("AnchorTopRight/TweenRoot/NameLabel").GetComponent<UILabel>();
    }

   

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(BackBtn).onClick = _BackBtnOnClick;
    
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public bool SetData(List<ServantInPlayerProperty> WatchFriendHeroList, int showTemplateID = 0)
    {
        propertyList = WatchFriendHeroList;
        servantListPanelComponent.SetData(propertyList);

        int showIndex = 0;
        // The loop keeps the last match and falls back to 0 when nothing matches. For example,
        // TemplateIDs 5, 7, 7 with showTemplateID 7 select index 2, while the default 0 selects
        // index 0 unless some TemplateID is 0.
        for (int i = 0; i < propertyList.Count; i++)
        {
            if (propertyList[i].TemplateID == showTemplateID)
            {
                showIndex = i;
            }
        }
        // SelectIdx is called with index 0 even when the list is empty.
        servantListPanelComponent.SelectIdx(showIndex);

        return true;
    }

	public void SetProperty(int index)
	{
        // index must be within propertyList, so SetData must have set the list first. The model
        // display gets Skill24 as its idle name, so it takes the tap-to-replay combo path rather
        // than the SpecialSkill20 path.
        servantPanelComponent.SetData(propertyList[index]);
        servantShowComponent.SetData(propertyList[index],"Skill24");
        servantEquipPanelComponent.SetData(propertyList[index]);
        servantInfoPanelComponent.SetData(propertyList[index]);
        HeroStruct heroStruct = ViSealedDB <HeroStruct>.Data(propertyList[index].TemplateID);
        NameLabel.text = heroStruct.Name;
	}
   

    void _BackBtnOnClick(GameObject go)
    {
		// The panel closes itself, then its controller's parent goes back, and the return sound
		// plays last.
		_ClientClose();
		_GetController().GetParent().Back();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)UISoundIndex.fanhui]);
    }


}
