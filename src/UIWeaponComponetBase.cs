/*
 * Base for weapon sub-panels: SetItem stores the weapon index and calls _Bind, and
 * _GetWeaponStruct resolves the record from _id and that index.
 */
using UnityEngine;

public class UIWeaponComponetBase : UIRoleBoardLeftBase
{
	protected int _selectedIndex;

	public virtual void SetItem(int id)
	{
		_selectedIndex = id;
		_Bind();
	}

	public virtual void UpdateData()
	{

	}

	protected virtual void _Bind()
	{

	}

	protected virtual ArtiFactStruct _GetWeaponStruct()
	{
		return LocalPlayerControler.Instance.GetWeaponStruct(_id, _selectedIndex);
	}
}
