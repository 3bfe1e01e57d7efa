
/// <summary>A one-shot timer node: ViTimerInstance.SetTime(node, seconds, callback) arms it.</summary>
public class ViTimeNode1 : ViTimeNodeInterface
{
	public delegate void Callback(ViTimeNodeInterface node);

	internal Callback _dele;

	internal override void Exec()
	{
		Callback dele = _dele;
		if (dele != null)
			dele(this);
	}
}
