/*
 * Describes one step of the guide as a ViSealedData record. A step has a group, a page id, the id
 * of the next page, an event name to wait for, and nine fixed trigger-condition slots. Each
 * condition pairs a GUIDETRIGGERCONDITION kind with a free-form string parameter. The record only
 * holds data, and nothing here evaluates the conditions.
 */
using System;



//功能引导步骤
public class GuidePageStruct : ViSealedData
{
    public int GroupID;
    public ViEnum32<BoolValue> IsCheckPoint; //是否是检查点
    public ViEnum32<GuideTemplateType> PageType; //页面类型
    public int PageID;      //步骤序列
    public int NextID;      //继续下一步骤序列
    public string WaitingEvent; //等待消息
    public int IsAutoNextID; //是否自动下一个页面
    private static UInt32 MAX_CONDITIONS_COUNT = 9;
    public ViStaticArray<GuideTriggerCondition> TriggerConditions = new ViStaticArray<GuideTriggerCondition>(MAX_CONDITIONS_COUNT);

    public class GuideTriggerCondition
    {
        public ViEnum32<GUIDETRIGGERCONDITION> TriggerType;
        public string Parameter;
    }

    /// <summary>
    /// Values are implicit and follow declaration order, from pagepop = 0 up to
    /// longxiaoyunstarlessequal = 25. Inserting or reordering a member therefore changes which
    /// member any stored number refers to.
    /// </summary>
    public enum GUIDETRIGGERCONDITION
    {
        pagepop,     //当前页面弹出
        levelpass,   //通关指定难度的关卡id
        teamlevel,   //对应等级
        pagerecord,  //页面通过记录
        nopagerecord,    //页面未通过记录
        levelunlock,    //关卡对应难度已通过
        achievementclaimed, //成就达到指定等级（使用成就ID，策划需要知道成就id及指定达成等级）
        nolevelpass,    //未通关指定难度的关卡id
        noroleinformation, //当未拥有对应侠客信息
        roleinformlist,     //拥有任意指定侠客
        maxformationnum,    //阵容达到武侠人数
        servantpossessequip,     //任一指定侠客装备栏位任意装备强化拥有等级
        servantexist,     //任意指定侠客加入队伍
        relationlevel,     //侠客关系达到对应等级
        serverevent,    //服务器指令
        teamlevelequal,  //对应等级
        noserantexist,        //任一侠客未加入队伍
        noservantpossessequip,      //任一侠客装备栏位任意装备强化未拥有等级
        currentlevelfailed,         //挑战当前关失败
        longxiaoyunpossessequip,    //龙小羽马甲强化等级
        linshiyinpossessequip,        //林诗音马甲强化等级
        lixunhuanstarlessequal,            //李寻欢星级
        equipagecurrentequipqualitymorethan,    //当前出战装备品质大于阈值
        equipagecurrentequipstarlessthan,    //当前出战装备星级小于阈值
        linlinlinstarlessequal,               //林玲玲星级
        longxiaoyunstarlessequal,             //龙小云星级
    }
}
