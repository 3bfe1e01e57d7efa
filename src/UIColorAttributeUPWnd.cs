/*
 * Window controller for attribute-change popups. It attaches a UIColorAttributeUpComponent to the
 * Anchors child, plays a UI sound when opened, and offers SetData overloads that forward each kind
 * of change to the component. C# overload resolution picks the overload from the argument types: a
 * master-window state enum with two ints, an operation id with old and new properties, a single
 * servant property, or two designation entries.
 */
using UnityEngine;

public class UIColorAttributeUPWnd : ViewController
{
    private UIColorAttributeUpComponent _comp;

	public UIColorAttributeUPWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName) : base(model, wndName, prefabName)
	{
	}

	public override void Open()
	{
		base.Open();
        // Plays the entry at index 5 of CommonResourceName.UISoundNames after the base open has
        // run.
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[5], 150, 1f);
	}

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIColorAttributeUpComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIColorAttributeUpComponent>();
        }
        AddSubPanel(_comp);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void SetData(ServantInPlayerProperty ServantProperty)
    {
        // Every overload is skipped while _comp is null, so data sent before AddReference has run
        // is dropped.
        if (_comp != null)
        {
            _comp.SetData(ServantProperty);
        }
    }

    /// <summary>
    /// 穿戴，替换装备的属性变化
    /// </summary>
    public void SetData(int opType, EquipProperty equipProperty, EquipProperty oldEquipProperty)
    {
        if (_comp != null)
        {
            _comp.SetData(opType, equipProperty, oldEquipProperty);
        }
    }

    /// <summary>
    /// 悟性提升时属性变化
    /// </summary>
    public void SetData(int opType, ServantInPlayerProperty newServantProperty, ServantInPlayerProperty oldServantProperty)
    {
        if (_comp != null)
        {
            _comp.SetData(opType, newServantProperty, oldServantProperty);
        }
    }
	
	/// <summary>
	/// 装备制造，升级，强化，进化属性变化
	/// </summary>
	public void SetData(UIEquipMasterWnd.EQUIP_MASTER_STATE opType, int newValue, int oldValue)
	{
		if (_comp != null)
		{
			_comp.SetData(opType, newValue, oldValue);
		}
	}
	
    /// <summary>
    /// 心法制造，升级，强化，进化属性变化
    /// </summary>
    public void SetData(UIMentalMasterWnd.MENTAL_MASTER_STATE opType, int newValue, int oldValue)
    {
        if (_comp != null)
        {
            _comp.SetData(opType, newValue, oldValue);
        }
    }

    /// <summary>
    /// Passes the current and next designation entries to the component unchanged.
    /// </summary>
    public void SetData(DesignationStruct currentHonorStruct, DesignationStruct nextHonorStruct)
    {
        if (_comp != null)
        {
            _comp.SetData(currentHonorStruct, nextHonorStruct);
        }
    }
    
}
