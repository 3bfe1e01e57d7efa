/********************************************************************
	生成日期:	7:12:2013
	文件名称:	ResourceItemInfo.h
	描    述:	资源地图加载
 *********************************************************************/

using System;


/// <summary>
/// Values rise with priority, LOW 0 to HEIGHT 2, so a plain numeric comparison ranks HEIGHT above
/// LOW.
/// </summary>
public enum ResourceRequestPriority
{
    LOW = 0,        //低优先级
    MIDDLE,         //中优先级
    HEIGHT,         //高优先级
}




/// <summary>
/// A struct, so assignment copies every field; its default has id and the ints at 0, scale at 0f
/// and resName, icon and modelName null.
/// </summary>
public struct ResourceItemStruct
{
    public UInt64 id;                               //内部自动生成的，封包解包无效
    public int resId;
    public int type;
    public int floor;
    public int level;                               //用来区分不同外观的
    public int levelUpNeedCaveLv;
    public int levelUpNeedItem;
    public int maxHp;
    public int nextMaxHp;
    public int getCd;
    public int relateId;
    public String resName;
    public String icon;
    public String modelName;
    public float scale;
    public UInt32 itemId;
    public UInt32 itemCount;
    public int itemHourCnt;
    public int itemNextHourCnt; 
};
