/*
 * Window controller for the hang screen. AddReference finds the GuaJiViewComponent on the
 * "Anchors" child, or adds one, and registers it as a sub-panel. SetData and StarGuaJi are
 * forwarded only while that component exists. The BoosDrop methods spawn drop item IDs 10010,
 * 10050 and 10040 at one fixed position. PlayAbSorbText floats a "100" text at a random x.
 */
using System;
using UnityEngine;

public class GuaJiViewWnd : ViewController
{
	GuaJiViewComponent _comp;
	public GuaJiViewWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
		: base(model, wndName, prefabName)
	{

	}

	public GuaJiViewComponent Comp{
		get{
			return _comp;
		}
	}

	public override void Open ()
	{	
		base.Open();
	}

	public override void AddReference()
	{
		_comp = WndRootGameobject.transform.Find("Anchors").GetComponent<GuaJiViewComponent>();
		// Adding the component when it is absent lets the prefab work with or without it attached.
		if (_comp == null)
		{
			_comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<GuaJiViewComponent>();
		}
		AddSubPanel(_comp);
	}

	public void SetData(HangRewardItem item)
	{
        // Calls arriving before AddReference has run are dropped.
        if (_comp!=null)
        {
			_comp.SetData(item);
		}
	}

	public void StarGuaJi(uint HangId)
    {
        if (_comp!=null)
        {
			_comp.StarGuaJi(HangId);
		}
    }

	public void BoosDropGold()
    {
		// The component is only checked as a gate; the drop is created through
		// DropItemObjectManager, not the component.
		if (_comp != null)
		{
			DropItemObjectManager.Instance.CreateDropItem(10010, new Vector3(-0.03f, 0.26f, -0.14f), 0.5f);
		}
    }

	public void BoosDropYuanBao()
	{
        if (_comp!=null)
        {
			DropItemObjectManager.Instance.CreateDropItem(10050, new Vector3(-0.03f, 0.26f, -0.14f), 0.5f);
		}
	}

	public void BoosDropXianYu()
	{
		if (_comp != null)
		{
			DropItemObjectManager.Instance.CreateDropItem(10040, new Vector3(-0.03f, 0.26f, -0.14f), 0.5f);
		}
	}

	public void PlayAbSorbText()
    {
		// x is drawn by Random.RandomRange from the two given bounds; y and z are fixed.
		float PointX = UnityEngine.Random.RandomRange(0.71f, -0.12f);
		DamageTextWnd.Instance.PlayTextEffect(DamageTextWnd.FontStyle.WHITE,new Vector3(PointX, 2.35f,-0.6f), "100");
	}
}
