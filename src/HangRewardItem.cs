/*
 * Win and fail counts, JinBi, XianYu and YuanBao amounts, and a result list created empty.
 */
using System;
using System.Collections.Generic;

public class HangRewardItem
{
    public Int32 FailCount;
    public List<UInt32Property> HangFightResultList = new List<UInt32Property>();
    public Int32 JinBi;
    public Int32 WinCount;
    public Int32 XianYu;
    public Int32 YuanBao;
}
