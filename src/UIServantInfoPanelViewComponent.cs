/*
 * Switches a servant panel between a summary container and a detail container. init finds or adds
 * both containers and wires DetailBtn. SetData forwards the property to both containers, then
 * refreshes which one is visible. isDetailView starts false, so the summary shows first. Each
 * button click flips it through IsDetailView, whose setter refreshes visibility at once.
 */
using UnityEngine;

public class UIServantInfoPanelViewComponent : MonoBehaviour
{
	ServantInPlayerProperty servantInPlayerProperty;
	GameObject DetailBtn;
	UIServantDetailContainerViewComponent detailContainerComponent;
	UIServantInfoContainerViewComponent infoContainerComponent;

	bool isDetailView = false;

	public bool IsDetailView
	{
		get
		{
			return isDetailView;
		}

		set
		{
			isDetailView = value;
			initView();
		}
	}

	public void init()
	{
		GameObject detailContainerObj = transform.Find("DetailContainer").gameObject;
		detailContainerComponent = detailContainerObj.GetComponent<UIServantDetailContainerViewComponent>();

		if (detailContainerComponent == null){
			detailContainerComponent = detailContainerObj.AddComponent<UIServantDetailContainerViewComponent>();
			detailContainerComponent.init();
		}

		GameObject infoContainerObj = transform.Find("InfoContainer").gameObject;
		infoContainerComponent = infoContainerObj.GetComponent<UIServantInfoContainerViewComponent>();

		if (infoContainerComponent == null){
			infoContainerComponent = infoContainerObj.AddComponent<UIServantInfoContainerViewComponent>();
			infoContainerComponent.init();
		}

		DetailBtn = transform.Find("DetailBtn").gameObject;
		AddEventListener();

	}

	public void AddEventListener()
	{
		UIEventListener.Get(DetailBtn).onClick = _DetailBtnOnClick;
	}
	
	
	public void SetData(ServantInPlayerProperty property)
	{
		servantInPlayerProperty = property;
		infoContainerComponent.SetData(servantInPlayerProperty);
		detailContainerComponent.SetData(servantInPlayerProperty);
		initView();


	}

	void initView()
	{

		// The two containers always get opposite visibility, so exactly one of them is shown.
		infoContainerComponent.SetShow(!isDetailView);
		detailContainerComponent.SetShow(isDetailView);

	}

	public void SetShow(bool bShow)
	{
		
		gameObject.SetActive(bShow);

	}

	void _DetailBtnOnClick(GameObject go = null)
	{
		IsDetailView = !isDetailView;

	}




}
