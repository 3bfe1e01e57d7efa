/// <summary>
/// 爬塔中已获得的一类加成（同类加成数值累加）
/// </summary>
public class CraftHaveBuffer
{
    public uint BufferType;
    /// <summary>
    /// 加成值，万分比以百分之一为单位（1500 即 15%）
    /// </summary>
    public uint BufferValue;
    public uint ShowBufferID;
}
