/*
 * Shows a press-and-hold tooltip for an icon. init gives the object a collider and hooks its press
 * event, and SetData stores which item to describe. A press starts a coroutine that, after an
 * optional delay, fills and places a tooltip panel. That panel and its three content components
 * are static, loaded once and shared by every icon, so a tip from one icon replaces another's.
 * Releasing the press or destroying the icon hides the panel and stops the pending coroutine.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;




public class UIItemTipPanelComponent : MonoBehaviour {
	static private   GameObject UIItemInfoTipPanel;
	static private  UIItemInfoTipPanelComponent ItemTipComp;
	static private  UIEquipInfoTipPanelComponent EquipTipComp;
	static private UIServantInfoTipPanelComponent ServantTipComp;

	private int itemTempleteID;
	private GameItemType itemType;
	private int itemCount;
	private int itemId;
	private float delayedPeriod = 0;
	public void init(){
		BoxCollider boxCollider = transform.GetComponent<BoxCollider>();
		
		if(null == boxCollider){
			// A collider added here gets a fixed 90 by 90 size centered on the object; an existing
			// collider is left as it is.
			boxCollider = transform.gameObject.AddComponent<BoxCollider>();
			//必须設定Size
			boxCollider.size = new Vector3(90,90,0);
			boxCollider.center = new Vector3(0,0,0 );
		}
		
		UIEventListener.Get(gameObject).onPress += _onPress;
	}

	public void SetDelayed(float _delayPeriod)
	{
		delayedPeriod = _delayPeriod;
	}
	public bool IsShowingTip
	{
		get
		{
			return UIItemInfoTipPanel && UIItemInfoTipPanel.activeInHierarchy;
		}
	}
	public void SetData(GameItemType itemType, int itemTempleteID, int itemCount, int itemId = 0){
		this.itemTempleteID = itemTempleteID;
		this.itemType = itemType;
		this.itemCount = itemCount;
		this.itemId = itemId;
		// The delay is reset here, so SetDelayed must be called after SetData for a delay to take
		// effect.
		this.delayedPeriod = 0;
	}
	static void CheckInfoTipPanel()
	{
		if(null == UIItemInfoTipPanel)
		{
			UIItemInfoTipPanel = ResourceModule.LoadGameObject("P_UIItemInfoTipPanel", ResType.T_UIWnd);
			UIItemInfoTipPanel.transform.parent = cWndManager.Instance.Root.transform;
			UIItemInfoTipPanel.transform.localScale = new Vector3(1, 1, 1);
			UIItemInfoTipPanel.SetActive(true);
			// The panel is active only while its three content components are looked up, then
			// hidden until a press shows it.
			ItemTipComp = UIItemInfoTipPanel.GetComponentsInChildren<UIItemInfoTipPanelComponent>(true)[0];
			EquipTipComp = UIItemInfoTipPanel.GetComponentsInChildren<UIEquipInfoTipPanelComponent>(true)[0];
			ServantTipComp = UIItemInfoTipPanel.GetComponentsInChildren<UIServantInfoTipPanelComponent>(true)[0];
			UIItemInfoTipPanel.SetActive(false);
		}
	}
	private void _onPress(GameObject go, bool isPress)
	{
		// Presses on any other item type return at once, without starting or hiding a tip.
		if(itemType != GameItemType.GAME_ITEM_TYPE_ITEM && itemType != GameItemType.GAME_ITEM_TYPE_EQUIP && itemType != GameItemType.GAME_ITEM_TYPE_MENTAL && itemType != GameItemType.GAME_ITEM_TYPE_HERO)
		{
			return;
		} 
		if(isPress)
		{
			StartCoroutine("DelayedShowTip");

		}
		else
		{
			if(UIItemInfoTipPanel)
			{
				UIItemInfoTipPanel.SetActive(false);
			}
			
			// The coroutine is started and stopped by name, so a release cancels a tip whose delay
			// has not yet elapsed.
			StopCoroutine("DelayedShowTip");
		}
	}

	private IEnumerator DelayedShowTip()
	{
		if (delayedPeriod > 0)
			yield return new WaitForSeconds(delayedPeriod);

		DoShowTip();
	}

	private void DoShowTip()
	{
		CheckInfoTipPanel();
		Camera cam = NGUITools.FindCameraForLayer(gameObject.layer);
		Vector3 pos = cam.WorldToViewportPoint(gameObject.transform.position);
		EquipTipComp.gameObject.SetActive(false);
		ItemTipComp.gameObject.SetActive(false);
		ServantTipComp.gameObject.SetActive(false);
		// Equipment with EquipSuitID 0 uses the plain item panel; only suited equipment uses the
		// equipment panel.
		if(itemType == GameItemType.GAME_ITEM_TYPE_EQUIP)
		{
			EquipStruct tempEquip =  ViSealedDB<EquipStruct>.Data(itemTempleteID);
			if (tempEquip.EquipSuitID == 0) 
			{
				ItemTipComp.gameObject.SetActive(true);
				ItemTipComp.SetData(itemType, itemTempleteID, itemCount, itemId);
			}
			else
			{
				EquipTipComp.gameObject.SetActive(true);
				EquipTipComp.SetData(itemType, itemTempleteID, itemCount, itemId);
			}
		}
		else if(itemType == GameItemType.GAME_ITEM_TYPE_HERO)
		{
			//选择面板的仆人tips
			ServantTipComp.gameObject.SetActive(true);
			ServantTipComp.SetData(itemType, itemTempleteID, itemCount, itemId);
		}
		else
		{
			ItemTipComp.gameObject.SetActive(true);
			ItemTipComp.SetData(itemType, itemTempleteID, itemCount, itemId);
		}
		ShowTip_Action();
	}

	private void ShowTip_Action()
	{
		Bounds bounds;
		// The equipment panel is measured only when DoShowTip activated it; suitless equipment
		// falls through to the item panel's bounds.
		if(itemType == GameItemType.GAME_ITEM_TYPE_EQUIP && EquipTipComp.gameObject.activeSelf)
		{
			bounds = EquipTipComp.GetComponent<UISprite>().CalculateBounds();
		}
		else if(itemType == GameItemType.GAME_ITEM_TYPE_HERO)
		{
			bounds = ServantTipComp.GetComponent<UISprite>().CalculateBounds();
		}
		else
		{
			bounds = ItemTipComp.GetComponent<UISprite>().CalculateBounds();
		}

		Camera NGUICam = NGUITools.FindCameraForLayer(gameObject.layer);
		Vector3 worldPos = NGUICam.WorldToScreenPoint(transform.position);
		// The icon's screen position as a 0..1 fraction of the screen size.
		Vector2 viewPos = new Vector2 ( worldPos.x / Screen.width, worldPos.y / Screen.height);
		float width = 100;
		float height = 100;

		// Offsets are in the icon's local space and treat the icon as 100 by 100 around its
		// origin, so pos starts at its top-left corner (-50, 50).
		Vector3 pos = new Vector3 (-width * 0.5f, height * 0.5f);

		// In the left half, pos.x becomes 50, the icon's right edge. Otherwise it is -50 minus the
		// tip width, so a 300-wide tip gives -350.
		if (viewPos.x <= 0.5f)
		{
			pos.x += width;
		}
		else
		{
			pos.x -= bounds.size.x;
		}

		// Below 40% of screen height, pos.y becomes 100 plus the tip height. Between 40% and 60%
		// it becomes 50 + (h - 100) / 2, which is 100 for a 200-high tip. Above that it becomes 0.
		if (viewPos.y <= 0.4f)
		{
			pos.y += bounds.size.y + (height * 0.5f);
		}
		else if (viewPos.y <= 0.6f)
		{
			pos.y += (bounds.size.y - height) * 0.5f;
		}
		else
		{
			pos.y -= height * 0.5f;
		}

		// TransformPoint turns the local offset into a world position for the shared panel.
		UIItemInfoTipPanel.transform.position = transform.TransformPoint(pos);
		UIItemInfoTipPanel.SetActive(true);
	}
	/// <summary>
	/// Hides the shared panel even when another icon opened it.
	/// </summary>
	private void OnDestroy()
	{
		if(UIItemInfoTipPanel)
		{
			UIItemInfoTipPanel.SetActive(false);
		}
		StopCoroutine("DelayedShowTip");
	}
}
