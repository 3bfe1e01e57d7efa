/// <summary>
/// The cooldown of one skill of one owner, and the public wait that every skill using the public
/// CD shares. Two items are equal when owner and skill are. Times are in seconds.
/// </summary>
public class SKillCDItem
{
    public ulong ID;
    public uint SkillID;

    private float _cd;
    private float _cdLeft;
    private float _waitLeft;

    public void Init(ulong id, uint skillID, float cd)
    {
        ID = id;
        SkillID = skillID;
        _cd = cd;
        _cdLeft = 0;
        _waitLeft = 0;
    }

    public void Start(ulong id, float cd)
    {
        _cd = cd;
        _cdLeft = cd;
    }

    /// <summary>Restarts the cooldown with the CD the item was set up with.</summary>
    public void Start()
    {
        _cdLeft = _cd;
    }

    public bool IsCDIng()
    {
        return _cdLeft > 0;
    }

    public bool IsWaiting()
    {
        return _waitLeft > 0;
    }

    /// <summary>
    /// Puts the item into the public wait; publicCD is in hundredths of a second, like the table CD.
    /// </summary>
    public void Wait(ulong id, uint skillID, uint publicCD)
    {
        _waitLeft = publicCD / 100f;
    }

    public void EndWait(ulong id, float waitLeft)
    {
        _waitLeft = waitLeft;
    }

    public void ExecDeltaTime(float time)
    {
        _cdLeft = _cdLeft > time ? _cdLeft - time : 0;
        _waitLeft = _waitLeft > time ? _waitLeft - time : 0;
    }

    public override bool Equals(object obj)
    {
        SKillCDItem other = obj as SKillCDItem;
        return other != null && other.ID == ID && other.SkillID == SkillID;
    }

    public override int GetHashCode()
    {
        return ID.GetHashCode() ^ SkillID.GetHashCode();
    }

    public static bool operator ==(SKillCDItem a, SKillCDItem b)
    {
        return object.Equals(a, b);
    }

    public static bool operator !=(SKillCDItem a, SKillCDItem b)
    {
        return !object.Equals(a, b);
    }
}
