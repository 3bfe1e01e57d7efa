/// <summary>
/// What a servant's worn equipment adds up to, for the weapon and suit effects: the magic star rank
/// and the suit rank all slots have reached (0 while a slot is empty).
/// </summary>
public static class PropertyExtend
{
	// The lowest star level among the worn pieces.
	public static int ConverMagicStarRank(this ServantInPlayerProperty property)
	{
		if (property == null || property.HeroEquipList == null)
		{
			return 0;
		}
		int rank = int.MaxValue;
		for (int i = 0; i < ReceiveDataServantEquipList.Count; i++)
		{
			ServantEquip equip = property.HeroEquipList[i];
			if (equip == null || equip.EquipID == 0)
			{
				return 0;
			}
			if (equip.StarLevel < rank)
			{
				rank = equip.StarLevel;
			}
		}
		return rank == int.MaxValue ? 0 : rank;
	}

	// The lowest equipment rank (EquipStruct.EquipRankValue) among the worn pieces.
	public static int GetSuiteRank(this ServantInPlayerProperty property)
	{
		if (property == null || property.HeroEquipList == null)
		{
			return 0;
		}
		int rank = int.MaxValue;
		for (int i = 0; i < ReceiveDataServantEquipList.Count; i++)
		{
			ServantEquip equip = property.HeroEquipList[i];
			if (equip == null || equip.EquipID == 0)
			{
				return 0;
			}
			ReceiveDataEquipProperty equipProperty = AllWndInstance.Instance.UIServantWndInstance.GetEquipPropertyById((uint)equip.EquipID);
			if (equipProperty == null)
			{
				return 0;
			}
			int value = ViSealedDB<EquipStruct>.Data(equipProperty.TemplateID.Value).EquipRankValue;
			if (value < rank)
			{
				rank = value;
			}
		}
		return rank == int.MaxValue ? 0 : rank;
	}

	public static int GetSuiteRank(this ReceiveDataServantInPlayerProperty property)
	{
		return property == null ? 0 : GetSuiteRank((ServantInPlayerProperty)property);
	}
}
