/*
 * Indexes the NPC task rows from ViSealedDB<NPCTaskStruct> twice: once by task ID and once by the
 * ID of each row's NPC. Lookups go through TryGetByType and TryGetByNPC, and as with the other
 * table managers, Init() must run before either lookup finds anything.
 */
using System.Collections.Generic;

/// <summary>
/// 任务管理类
/// </summary>
public class NPCTaskDicManager
{
    private static NPCTaskDicManager _instance;
    private Dictionary<int, NPCTaskStruct> _dic = new Dictionary<int, NPCTaskStruct>();
    private Dictionary<int, NPCTaskStruct> _npcdic = new Dictionary<int, NPCTaskStruct>();

    private NPCTaskDicManager()
    {
        if (_instance != null)
            return;
        _instance = this;
    }

    public static NPCTaskDicManager Instance()
    {
        if (_instance == null)
            new NPCTaskDicManager();
        return _instance;
    }

    public void Init()
    {
        _dic.Clear();
        for (int i = 0; i < ViSealedDB<NPCTaskStruct>.Datas.Count; i++)
        {
            int type = ViSealedDB<NPCTaskStruct>.Datas[i].NPCTaskID.Value;
            int npcID = ViSealedDB<NPCTaskStruct>.Datas[i].NPC.Data.ID;
            _dic[type] = ViSealedDB<NPCTaskStruct>.Datas[i];
            // When several tasks name the same NPC, the NPC index keeps only the last one read.
            _npcdic[npcID] = ViSealedDB<NPCTaskStruct>.Datas[i];
        }
    }

    public bool TryGetByType(int type, ref NPCTaskStruct data)
    {
        if (_dic.ContainsKey(type))
        {
            data = _dic[type];
            return true;
        }
        return false;
    }

    public bool TryGetByNPC(int npcID, ref NPCTaskStruct data)
    {
        if (_npcdic.ContainsKey(npcID))
        {
            data = _npcdic[npcID];
            return true;
        }
        return false;
    }
}
