/// <summary>
/// Holds only the WNDMODULE enum, which names every screen the window manager can open.
/// </summary>
public // UI can be modulized
class WndModuleDefine
{
    /// <summary>
    /// Members have no explicit values, so each gets its position: WND_None is 0, WND_LOGO 1,
    /// WND_LOGIN 3, WND_CREATEPLAYER 12. Inserting, removing or reordering a member shifts the
    /// integer value of every member after it. Add new screens at the end to keep existing values
    /// unchanged.
    /// </summary>
    public enum WNDMODULE
    {
        /// <summary>
        /// Being first makes this 0, so default(WNDMODULE) and an unassigned field of this type
        /// equal WND_None.
        /// </summary>
        WND_None,
        WND_LOGO,
        WND_TOUCHRESPONSE,
        WND_LOGIN,
        WND_SCENESELECT,
        WND_POOLTEST,
        WND_BATTLEHUD,
        WND_CHALLENGESELLTE,
        WND_DAMAGETEXT,
        WND_MOVIE,
        WND_PRELOADING,
        WND_ROOT,
        WND_CREATEPLAYER,
        WND_STORYOPERA,
        WND_QUESTGUIDE,
        WND_TEST,
        /// <summary>
        /// This is not the last member and many members follow it with higher values. Neither this
        /// member nor any other fixed member gives the number of screens.
        /// </summary>
        WND_UNKNOWN,

        WND_HUD,
        WND_HP,

        WND_ResourceLoad,

        WND_TouchNotice,			//屏幕点击提示

        WND_FightPowerUp,			//战力提升
        WND_FateTip,             //命运碎片弹出面板提示

        /// <summary>
        /// This is a different member from WND_MESSAGETIP further down, because names are
        /// case-sensitive. Each has its own value.
        /// </summary>
        WND_MessageTip,       // 界面弹出消息

        /// <summary>
        /// WND_Battle and WND_SettleAccount carry the same comment but are separate members with
        /// different values.
        /// </summary>
        WND_Battle,	   //战斗结算界面
        WND_SettleAccount, //战斗结算界面

        /// <summary>
        /// This is a separate screen from WND_LOGO, with its own value. It is not an alias.
        /// </summary>
        WND_LOGO2,
        WND_CHAT,									//聊天窗口
        WND_Package,									//背包
        WND_ActivityWelfare,
        WND_Turntable,
        WND_Friend,
        WND_JiangHuMap,
        WND_ExchangeCode,								//激活码兑换码
        WND_REVIVE,									        //复活界面

        WND_ROLEBOARD,								        //角色养成
        WND_COPY,									        //副本界面
        WND_COVER,									        //遮罩
        WND_EFFECT,									        //特效
        WND_COPYBOARD,									    //副本关卡面板
        WND_MATE,									            //伙伴养成界面
        WND_MATEBATTLE,									    //伙伴出战界面
        WND_EQUIP,									        // 打造方式界面
        /// <summary>
        /// This is not the same member as WND_MessageTip above. Picking the wrong spelling opens a
        /// different screen id.
        /// </summary>
        WND_MESSAGETIP,									    //弹出提示界面

        WND_MainMenu,                                       //菜单
        WND_PopNotice,
        WND_SettleTask,

        WND_CAVE,
        WND_SettleCAVE,
        WND_SettleCAVELayer,

        WND_GM,

        WND_ITEMINFO,
        WND_ATTRIBUTEUP,

        WND_ITEM_GATHER_WAY,
        WND_BATTLETARGET,

        WND_STAR_UP,

        WND_WEAPON,

        WND_BOSSAPPEAR,
        WND_PVP,
        WND_PVPREWARD,
        WND_WUDAOHUI,
        WND_WUDAOSTAGE,
        WND_JUDIAN_MAIN,
        WND_JUDIAN_DETAIL,
        WND_CHELUNZHAN,
        WND_CLZRESLUT,
        WND_ROUNDREWORD,
        WND_ROUNDREWORDSTAGE,

        WND_WORLDBOSS,
        WND_WORLDBOSSREWARD,
        WND_RANK,
        WND_CLOCK,

        WND_SPORTSETTLEACCOUNT,
        WND_Trial,

        WND_Waiting,
        WND_PLAYERSET,

        WND_LevelChapter,
        WND_LevelInfo,

        WND_PROMPTBOX,
        WND_ARENASTORE,
        WND_BUYSTOREITEM,
        WND_ARENAFIGHTRECORD,
        WND_MAIN,							//菜单2.0
        WND_ARENAREWARD,					//竞技场排名奖励
        
        WND_LEVEL_REWARD,					//卷轴奖励
        WND_WUDAO_REWARD,					//无道奖励
        WND_GETARENAREWARD,				//查看领取竞技场奖励
        WND_MAIN_BOTTOM,					//主界面底部 菜单栏
        WND_FORMATION,						//组队界面
        WND_FORMATION_POPUP,				//组队弹出菜单
        WND_FORMATION_INVITE,				//组队邀请弹出菜单

        WND_ChatSet,						//聊天设置
        WND_ROLESKILL,						//角色技能界面
        WND_BUYEXPPANEL,					//购买经验
        WND_DrawCard,						//抽卡界面
        WND_DrawCard_Reward,				//抽卡界面(抽取奖励)
        WND_DrawCard_Store,				//抽卡商店
        WND_FAERY_ACTIVE,					//精灵初次激活
        WND_CardInfo,						//卡牌详细信息

		WND_HEROBASICINFO,					//上阵武将弹出界面
        WND_MailWnd,                        //邮件界面
        WND_SELETEARTIFACTVIEW,					//神兵选择
        WND_ALERT,
        WND_FightFor,                       //潜入

        WND_ARTIFACTUPGRAD,                 //神兵强化子窗口

        WND_LEVEL_SWEEP,                    //扫荡界面

        WND_SelectRivalWND,                 //挑战之前选择比拼对象
        WND_ARTIFACTSTRENGTH,               //神兵生祭界面
        WND_ARTIFACTATTRIBUTEUP,            //神兵强化成功界面
        WND_ARTIFACTSTRENGTHSUCCESS,        //神兵的属性加成界面
        WND_TIP_NOTICE,                     //提示界面
        WND_ACTIVITY,						//活动界面

        WND_ACTIVITY_DIFFICULTY,            //活动关卡难度界面 实现切换
        WND_ACTIVITY_ONE,                   //活动挑战界面 门派遗产
        WND_ACTIVITY_TWO,                   //活动挑战界面 古墓谜团
        WND_ACTIVITY_REWARD,                //活动奖励相关界面
        WND_ACTIVITY_BATTLE,                //活动战斗调用界面
        WND_BATTLE_RESULT,                  //活动战斗结果界面
        WND_DIALOG,                         //对话界面
        WND_ARENABESTRANK,                  //竞技场最好排名领取奖励界面
        WND_ARTIFACTMAGIC,               //神兵化神界面
        WND_ArtifactInfo,	   //神兵相关信息

        WND_TOWER,                          //楼层界面
        WND_TOWER_ENTRANCE,                 //爬塔主界面
        WND_TOWER_INFO,                     //爬塔一层详细信息
        WND_TOWER_BUFF,                     //选择BUFF界面
        WND_TOWER_BATTLE,                   //爬塔战斗界面
        WND_TOWER_BUFF_EFFECT,              //BUFF特效
        WND_TOWER_NPC_TALK,                 //爬塔NPCBUFF对话
        WND_TOWER_BATTLE_START_TIP,

        WND_BattleSpaceProcess,             //秘境战场进度
        WND_TEAM_LEVEL_UP,                  //队伍升级界面
        WND_MONSTERS_TIP,					//不互斥怪物出现提示表现
        WND_GUAJIVIEW,						//挂机界面
        WND_BOX_OPEN_SHOW,					//宝箱类奖励展示
        WND_RULE_VIEW,						//玩法规则界面
        WND_TASKS_VIEW,						//任务查看界面
		WND_ACHIEVENOTIFY_VIEW,				//成就消息提示界面

        WND_SHOWTEXT,                   // 跳转文本
        WND_CREATEROLENAME,             // 角色起名
        WND_ROLEFATE,                   // 英雄命运
        WND_MINDPOWERPACKAGE,           // 心法背包
        WND_MINDPOWERSTRENGTH,          // 心法强化
        WND_BOOSTIPINFO,                //数值加成信息

        WND_SERVANT,                    //侍从
        WND_SERVANTVIEW,                //侍从总界面
        WND_SERVANT_LEVEL_UP,           //侍从升级
        WND_SERVANT_MAGIC,              //侍从法术
        WND_SERVANT_TIP,                //侍从法术小贴士

        // 侍从装备
        WND_SERVANT_EQUIP_RECOMMEND,    //侍从装备一键穿戴
        WND_SERVANT_EQUIP_MAIN,         //侍从装备
        WND_SERVANT_EQUIP_CHOOSE,       //侍从可以穿戴的装备

        WND_EQUIP_EXTEND_WND,           //装备升階界面
        WND_TIE_JIANG_PU,               //铁匠铺界面
        WND_EQUIP_DECOMPOSE_CHOOSE,     //装备分解界面
        WND_TITLE,                      //称号系统界面
        WND_HONOR,                      //荣誉系统界面
        WND_EQUIP_MASTER,                //专属英雄界面
        WND_PUZZLE,                //魔方界面


        //最上层特殊窗口
        WND_ITEM_TRACK_WND,		//物品追踪界面
        /// <summary>
        /// The grouping comment above only labels these members. Their values still follow on from
        /// the previous member in declaration order.
        /// </summary>
        WND_WAITING_RESPONSE,	//通讯等待
        WND_WAITING_RECONNECT,	//才连接窗口

		//江湖相关控件
		WND_JIANGHU_NPC,			//江湖NPC入口
		WND_JIANGHU_DATI,			//江湖答题活动

        //心法相关控件 2016.2.22
        WND_RALATIONSHIP,           //心法主界面
        WND_MENTAL,                 //心法界面
        WND_MENTALMSG,              //心法属性界面
        WND_MENTALSTRONG,           //心法强化界面
        WND_MENTALSAPE,             //心法极限强化
        WND_MENTALCOMBAIN,          //羁绊界面
        WND_MENTALRESONA,           //共鸣界面
        WND_MENTALSWITCH,           //切换界面
        WND_MENTALMASTER,           //精通界面
        WND_FUNCTION_NOTIFY,        //功能解锁
        WND_RALATIONMSG,            //关系属性界面
        WND_RALATIONCHALENGE,       //心法酒馆挑战



        WND_PublicNotice,			//跑马灯
        WND_MONTHSIGNIN,			//普通签到
        WND_ServiceNotice,          //运营公告    

        WND_GuidePageCommonTalk,      //通用指引图
        WND_GuidePageHookButton,      //框选关键按钮
        WND_GuidePageSwipe,           //滑动手势套路指引
        WND_GuidePageLetter,          //34玩法指引图

        WND_7DaySIGNIN,             //七日签到活动

        WND_FirstCharge,              //首充界面

        WND_SKILLTEXT,               //技能特殊点
        WND_HEROCHOOSE,               //选择英雄界面
        WND_BOSSINFO,                //BOSS信息界面
        WND_RIVALINFO,				//竞技场对手面板
        WND_RALATIONLEVELUPTIPS,     //功能解锁  新心法开启
        WND_InviteAIDWND,            //求助/邀请点击
        WND_InviteFriendWND,         //邀请面板
        WND_FriendDetailWND,         //好友信息

        WND_SEVENDAYS_ACTIVITY,       //开服七日活动
        WND_JIANGHULOBBY_MAIN,        //江湖邀约界面
        WND_ROLEHEAD_WND,			//玩家信息界面

        WND_ONLINE_REWARD,            //在线领取
        WND_NPCTAlK_WND,              //NPC和主角对话框
        WND_APPLANET_WND,             //系统行星界面
        WND_APPLANET_BUY_WND,         //系统行星升级界面
        WND_NOTIFICATION_WND,         //弹幕界面

        WND_VIP_WND,                      //VIP  界面
        WND_RECHARGE_WND,             //付费wnd

        WND_LETTER_WND,           //古墓谜团
        WND_WAYPOINT_WND,               //路径点终点界面
        WND_SELECTION_BUY_WND,      //选购界面

        WND_SPLASH_WND,
        WND_CHANLLENGE_BUY_WND,      //挑战界面
        WND_GIFT_SELECT_WND,      // 礼包
        WND_SERVANT_EXTEND_WND,		//侍从升階
        WND_SERVANT_EXTEND_CHOOSE_WND,		//侍从升階 选择界面
        WND_SERVANT_EXTEND_RESULT_WND,		//侍从升階 结果界面

        WND_ACCOUNT_INFO,           //账户信息界面

        WND_PROMOTION_AD,           //推广广告
        WND_ROUNGFIGHTSCORE_WND,    //战斗评分
        WND_LUATYPE_WND,            //存储类型

        WND_WULINRANK,
        WND_UNION,
        WND_UNION_CASINO,            //公会赌场
        WND_UNION_TECH,              //公会技能
        WND_UNION_SHOP,              //公会商店
        WND_UNION_COPY,              //公会副本
        WND_UNION_COPY_COMPLETE,      //公会副本关卡结束
        WND_REDPACKET,
        WND_REDPACKET_REWARD,
        WND_NEWSYSTEMGUIDANCE,//开启新系统弹出功能展示界面

        WND_COLLECTHERO,    //英雄收集页面

        WND_VIPTIP,         //vip提示界面
        WND_WXShARE,        //微信分享界面
        WND_ENCOURAGE_REWARD,  // 鼓励奖励
        WND_LOGIN_COMPENSATE, //登陆补偿界面

        WND_TIME_LIMIT_LEVEL_GIFT,

        WND_ACTIVITY_DISCOUNT_STORE, //折扣商店
        WND_ACCUMULATE_CHARGE, // 累计充值
        WND_ACTIVITY_FESTIVAL, // 运营活动——节日送礼
        WND_CORNUCOPIA,//聚宝盆
        /// <summary>
        /// This is currently the last member. New screens go after it so that no earlier value
        /// changes.
        /// </summary>
        WND_CORNUCOPIA_RANK,//聚宝盆排行榜
    }

    /// <summary>
    /// The battle kinds that callers compare with a space's FightSpaceType; each is the SpaceType
    /// of that battle: tower battles are CRAFT_SPACE, friend battles the STORE_SPACE stories the
    /// friendship records stars for, devil (heart-demon) battles the ROB_SPACE fights that settle
    /// as CHALLENGE_MENTAL.
    /// </summary>
    public enum BattleStateEnum
    {
        ENUM_BATTLE_TOWER = SpaceType.CRAFT_SPACE,
        ENUM_BATTLE_FRIEND = SpaceType.STORE_SPACE,
        ENUM_BATTLE_DEVIL = SpaceType.ROB_SPACE,
    }
}
