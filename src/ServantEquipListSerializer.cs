/// <summary>Writes and reads the ReceiveDataServantEquipList.Count slots of a ServantEquipList in order.</summary>
public static class ServantEquipListSerializer
{
	public static void Append(ViOStream OS, ServantEquipList value)
	{
		// No count is written: exactly ReceiveDataServantEquipList.Count slots go out, so reader
		// and writer must agree on that number.
		for (int i = 0; i < ReceiveDataServantEquipList.Count; ++i)
			ServantEquipSerializer.Append(OS, value[i]);
	}

	public static bool Read(ViIStream IS, out ServantEquipList value)
	{
		value = new ServantEquipList();
		for (int i = 0; i < ReceiveDataServantEquipList.Count; ++i)
		{
			ServantEquip item;
			if (!ServantEquipSerializer.Read(IS, out item))
				return false;
			// A failed slot stops the read, and the slots before it keep their values.
			value[i] = item;
		}
		return true;
	}
}
