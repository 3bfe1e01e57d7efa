/// <summary>
/// A resource count on a result screen that runs up to its target: the number is shown in the
/// "Label" child as it changes.
/// </summary>
public class ResourceDampComponent : UIDampBase
{
	UILabel _numLabel;

	public override void AddReference()
	{
		base.AddReference();
		UnityEngine.Transform label = transform.Find("Label");
		if (label != null)
		{
			_numLabel = label.GetComponent<UILabel>();
		}
	}

	protected override void _BindData()
	{
		base._BindData();
		if (_numLabel != null)
		{
			_SetLabeText(_numLabel, _currentValue.ToString());
		}
	}
}
