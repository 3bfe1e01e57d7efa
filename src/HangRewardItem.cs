using System;
using System.Collections.Generic;

public class HangRewardItem
{
    public UInt32 FailCount;
    public List<UInt32> HangFightResultList = new List<UInt32>();
    public UInt32 JinBi;
    public UInt32 WinCount;
    public UInt32 XianYu;
    public UInt32 YuanBao;
}
