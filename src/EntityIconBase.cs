/// <summary>
/// Base of the icons that show one entity (a role, a servant): the data is bound by SetData and
/// drawn by the subclass in _Bind.
/// </summary>
public class EntityIconBase : UIAttributeTemplete<object>
{
	protected object _GetData()
	{
		return _data;
	}
}
