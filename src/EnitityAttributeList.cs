using UnityEngine;

/// <summary>
/// A scrolling list of attribute rows (UIAttributeBase) in a drag panel, InitVisibleSize rows at a
/// time. UpdateData rebinds the rows in update mode, where each row plays its change; OnEffectEnd is
/// called once every row bound has finished.
/// </summary>
public class EnitityAttributeList : UIAttributeListTempleteBase<AttrbuiteData>
{
	protected UIDragPanelOptimise _dragPanel;
	int _visibleSize = 5;
	int _pendingEffects = 0;
	bool _updating = false;

	public UIDelegate.Dele OnEffectEnd;

	public override void AddReference()
	{
		base.AddReference();
		Transform panel = transform.Find("Panel");
		if (panel != null)
		{
			_dragPanel = panel.GetComponent<UIDragPanelOptimise>();
		}
	}

	public void InitVisibleSize(int size)
	{
		_visibleSize = size;
	}

	protected override void _Bind()
	{
		base._Bind();
		_updating = false;
		_Begin();
	}

	protected override void _UpdateBind()
	{
		base._UpdateBind();
		_updating = true;
		_pendingEffects = 0;
		_Begin();
		if (_pendingEffects == 0)
		{
			_EffectsEnded();
		}
	}

	void _Begin()
	{
		if (_dragPanel != null)
		{
			_dragPanel.Begin(_data, _OnRefreshItem, _visibleSize, 0);
		}
	}

	void _OnRefreshItem(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
	{
		AttrbuiteData data = (AttrbuiteData)dataElement;
		data.index = index;
		UIAttributeBase item = go.GetComponent<UIAttributeBase>();
		if (item == null)
		{
			return;
		}
		item.IsOnUpdateDele = _IsUpdate;
		if (_updating)
		{
			_pendingEffects++;
			item.OnRefleshEnd = _OnItemEffectEnd;
		}
		item.AddReference();
		item.SetData(data);
	}

	bool _IsUpdate()
	{
		return _updating;
	}

	void _OnItemEffectEnd()
	{
		_pendingEffects--;
		if (_pendingEffects == 0)
		{
			_EffectsEnded();
		}
	}

	void _EffectsEnded()
	{
		_updating = false;
		if (OnEffectEnd != null)
		{
			OnEffectEnd();
		}
	}
}
