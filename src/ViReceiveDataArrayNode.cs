
/// <summary>An element of a ViReceiveDataArray: Property is the element's received data.</summary>
public class ViReceiveDataArrayNode<TReceive> where TReceive : ViReceiveDataNode, new()
{
	private TReceive _property;

	public ViReceiveDataArrayNode(TReceive property)
	{
		_property = property;
	}

	public TReceive Property { get { return _property; } }
}
