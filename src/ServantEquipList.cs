/// <summary>
/// A servant's equipment slots, as many as ReceiveDataServantEquipList.Count.
/// </summary>
public class ServantEquipList
{
	ServantEquip[] _slots;

	public ServantEquipList()
	{
		_slots = new ServantEquip[ReceiveDataServantEquipList.Count];
		for (int i = 0; i < _slots.Length; i++)
		{
			_slots[i] = new ServantEquip();
		}
	}

	public ServantEquip this[int index]
	{
		get { return _slots[index]; }
		set { _slots[index] = value; }
	}
}
