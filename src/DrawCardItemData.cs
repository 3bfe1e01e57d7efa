/*
 * Plain fields for one lottery. DrawCardDAL._GetData fills ID, DropType, Item, MultipleCost, Name
 * and both notes from a LotteryStruct row.
 */
using UnityEngine;

public class DrawCardItemData
{
    public int ID;
    public string Name;
    public string Note;
    public int State;
    public int DropType;
    public int FreeNum;
    public int FreeTime;
    public int Cost;
    public int MultipleNum;
    public int MultipleCost;
    public int WelfareNum;
    public int Item;
    public string Note2;
}
