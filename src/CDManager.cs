

#region CDItem
/******************************************************
 * CD等待队列的管理器
*******************************************************/
public class CDManager : ViDoubleLink3<SKillCDItem>
{
    /// <summary>
    /// Created lazily by Instance, so all skill cooldown items live in this one list.
    /// </summary>
    private static CDManager _Instance;

    public static CDManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new CDManager();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// Probe with a zero third argument; it only serves to find the stored item through GetItem.
    /// </summary>
    public void ExecSuccess(ulong id, uint skillID)
    {
        SKillCDItem data = new SKillCDItem();
        data.Init(id, skillID, 0);
        ExecSuccess(data);
    }

    /// <summary>
    /// Starts the matching stored item; an item not already in the list is ignored, not added.
    /// </summary>
    public void ExecSuccess(SKillCDItem data)
    {
        SKillCDItem resultData = new SKillCDItem();
        if (GetItem(data, ref resultData))
        {
            resultData.Start();

        }
    }

    /// <summary>
    /// True as soon as any item of this owner reports waiting, whichever skill it belongs to.
    /// </summary>
    public bool IsWaiting(ulong id)
    {
        ViDoubleLinkNode3<SKillCDItem> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data.ID == id && node.Data.IsWaiting())
            {
                return true;
            }
            Next(ref node);
        }
        return false;
        
    }

    /// <summary>
    /// Owner, skill and cooling state must all match on the same item.
    /// </summary>
    public bool IsCDIng(ulong id, uint skillID)
    {
        ViDoubleLinkNode3<SKillCDItem> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data.ID == id && node.Data.SkillID == skillID && node.Data.IsCDIng())
            {
                return true;
            }
            Next(ref node);
        }
        return false;
        
    }

    /// <summary>
    /// Skills that need no cooldown, and skills never registered for this owner, are ignored. A
    /// skill without the public cooldown starts only its own cooldown; otherwise _StartCD also puts
    /// every public-cooldown item into a wait.
    /// </summary>
    public void ExecWait(ulong id, uint skillID)
    {
        //不需要等待
        if (!SkillDAL.Instance.IsNeedCD(skillID))
        {
            return;
        }

        if (!IsExists(id, skillID))
        {
            return;
        }

        if (!SkillDAL.Instance.IsNeedPublicCD(skillID))
        {
            _StartCDFast(id, skillID);
            return;
        }
        

        _StartCD(id, skillID);
    }

    /// <summary>
    /// Cooldown from the spell table is divided by 100 before use, so a CD of 150 becomes 1.5.
    /// GetItem writes the stored item back into node, so Start runs on the list's item and not on
    /// the probe.
    /// </summary>
    private void _StartCDFast(ulong id, uint skillID)
    {
        SpellStruct3 data = ViSealedDB<SpellStruct3>.GetData(skillID);
        SKillCDItem node = new SKillCDItem();
        node.Init(id, skillID, data.CD / 100f);

        if (GetItem(node, ref node))
        {
            node.Start(id, data.CD / 100f);
        }
    }

    /// <summary>
    /// Every item whose skill uses the public cooldown is told to wait, with no filter on owner ID,
    /// so items of other owners receive the call too.
    /// </summary>
    private void _StartCD(ulong id, uint skillID)
    {
        SkillCDManager.Instance.StartSkill(id, skillID);
        ViDoubleLinkNode3<SKillCDItem> node = GetHead();
        while (!IsEnd(node))
        {
            if (SkillDAL.Instance.IsNeedPublicCD(node.Data.SkillID))
            {
                node.Data.Wait(id, skillID, (uint)ConstValue.VALUE_SkillPublicCD.Value);
            }
            Next(ref node);
        }
    }

    public bool IsExists(ulong id, uint skillID)
    {
        SKillCDItem data = new SKillCDItem();
        data.Init(id, skillID, ConstValue.VALUE_SkillPublicCD.Value);
        return Has(data);
    }

    /// <summary>
    /// Ends waiting on every item of this owner, passing 0.
    /// </summary>
    public void EndWait(ulong id)
    {
        ViDoubleLinkNode3<SKillCDItem> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data.ID == id)
            {
                node.Data.EndWait(id, 0);
            }
            Next(ref node);
        }
    }

    /// <summary>
    /// Advances every item by the same elapsed time.
    /// </summary>
    public void ExecDeltaTime(float time)
    {
        ViDoubleLinkNode3<SKillCDItem> node = GetHead();
        while (!IsEnd(node))
        {

            node.Data.ExecDeltaTime(time);
            Next(ref node);
        }
    }

    public void Add(SKillCDItem data)
    {
        if (Has(data))
        {
            return;
        }
        else
        {
            PushBack(data);
        }
    }

    /// <summary>
    /// First item == data wins; on false resultData keeps its input value.
    /// </summary>
    public bool GetItem(SKillCDItem data, ref SKillCDItem resultData)
    {
        ViDoubleLinkNode3<SKillCDItem> node = GetHead();
        while (!IsEnd(node))
        {
            if (node.Data == data)
            {
                resultData = node.Data;
                return true;
            }
            Next(ref node);
        }

        return false;
    }
}
#endregion
