/// <summary>
/// Finds where a space sits on the story map: the chapter (StorySpaceStruct) that holds it as a
/// normal or an elite stage.
/// </summary>
public class MapManager
{
	static MapManager _instance;

	public static MapManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new MapManager();
			}
			return _instance;
		}
	}

	// False, with mapData untouched, when no chapter holds the space.
	public bool TryGetMapData(uint spaceID, ref MapDataBase mapData)
	{
		for (int i = 0; i < ViSealedDB<StorySpaceStruct>.Datas.Count; i++)
		{
			StorySpaceStruct chapter = ViSealedDB<StorySpaceStruct>.Datas[i];
			for (int j = 0; j < chapter.m_SpaceList.Length; j++)
			{
				StorySpaceStruct.SpaceNode node = chapter.m_SpaceList[j];
				if (node.m_kSpace.Data.ID == spaceID || node.m_kEliteSpace.Data.ID == spaceID)
				{
					mapData.ChapterID = (uint)chapter.ID;
					return true;
				}
			}
		}
		return false;
	}
}
