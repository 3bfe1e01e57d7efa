/// <summary>
/// 挂机任务指向的界面（获取途径表的 spaceID 列）
/// </summary>
public enum SpaceID
{
    /// <summary>
    /// Numbers are explicit and run 0 through 17 without gaps, so inserting or reordering members
    /// keeps existing values; a new entry needs an unused number such as 18.
    /// </summary>
    SPACE_MAIN_UI = 0,              //主界面
    SPACE_LEVEL_MENU = 1,           //普通关卡
    SPACE_LEVEL_MENU_ADVANCED = 2,  //精英关卡
    SPACE_MATE_PANEL = 3,           //侠客
    SPACE_HHLT_PANEL = 4,
    SPACE_GJT_PANEL = 5,
    SPACE_WDDY_PANEL = 6,
    SPACE_COOK_PANEL = 7,
    SPACE_SMITH_PANEL = 8,          //铁匠铺
    SPACE_AscensionPanel = 9,
    SPACE_NEISHIKU_PANEL = 10,
    SPACE_EQUIP_SK = 11,
    SPACE_PVP = 12,                 //论剑
    SPACE_ARENA = 13,               //竞技场
    SPACE_DRAW_CARD = 14,           //抽卡
    SPACE_BarRoom_PANEL = 15,
    SPACE_HangPanel = 16,           //挂机
    SPACE_MateHand1 = 17,
}
