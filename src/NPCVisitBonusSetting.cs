/*
 * Row type for the NpcBirthBonus table, read as a list through m_HayUtilTable.
 */
using System.Collections.Generic;

public class NPCVisitBonusSetting
{
	public string mNPC;
	public string mItem;
	public int mCount;
	public int mTime;
}
public partial class file_script_data
{

	public List<NPCVisitBonusSetting> getNPCVisitBonusList()
	{
		return m_HayUtilTable.GetTableList<NPCVisitBonusSetting>("NpcBirthBonus");
	}
}
