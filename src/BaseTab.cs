/// <summary>
/// Base for selectable tabs. SetData stores any object and then calls the _Bind hook so subclasses
/// can render it. Init and SetSelected are empty overridable hooks, and _ProcessOnSelected forwards
/// an index to OnItemSelected when one is set.
/// </summary>
public class BaseTabData : UnityEngine.Object
{

}

/// <summary>
/// 可以绑定子成员
/// </summary>
public class BaseTab : BaseSubPanelComp
{
	/// <summary>
	/// 选中某个子tab
	/// </summary>
	public UIDelegate.Dele<int> OnItemSelected;

	protected object _data;

	protected object Data
	{
		get { return _data; }
	}

	public virtual void SetSelectedDele(UIDelegate.Dele<int> seletedDele)
	{
		OnItemSelected = seletedDele;
	}

	public override void AddEventListener()
	{
		base.AddEventListener();
	}



	public virtual void Init()
	{

	}

	public virtual void SetSelected(bool bActive)
	{

	}


	public virtual void SetData(object data)
	{
		_data = data;
		_Bind();
	}



	public virtual object GetData()
	{
		return _data;
	}
	protected virtual void _Bind()
	{

	}

	protected virtual void _ProcessOnSelected(int index)
	{
		if (OnItemSelected != null)
		{
			OnItemSelected(index);
		}
	}
}
