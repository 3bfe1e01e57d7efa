
/// <summary>An entry of a ViReceiveDataDictionary: its Key and its received data (Property).</summary>
public class ViReceiveDataDictionaryNode<TKey, TReceive> where TReceive : ViReceiveDataNode, new()
{
	private TKey _key;
	private TReceive _property;

	public ViReceiveDataDictionaryNode(TKey key, TReceive property)
	{
		_key = key;
		_property = property;
	}

	public TKey Key { get { return _key; } }

	public TReceive Property { get { return _property; } }
}
