/// <summary>
/// Declares, as static readonly fields, a graph of AI decision node parameters in which each node
/// names its next node for each outcome; AIAlgorithm is the same object as ThinkRoot. From
/// ThinkRoot, control passes through checks for battlefield type, character type, AI type, field,
/// safe zone, special event, taunt, manual target, protection and return-back, reaching
/// PlayerSwitchBlock, which picks PlayerBlock1 or FriendBlock1. Skip and failure exits fall through
/// PlayerBlock1, FriendBlock1–5, EnemyBlock1–5, AIDispositionBlock and then the empty command.
/// Static fields initialize in textual order, so a node may reference only fields declared above
/// it, because a forward reference would read null.
/// </summary>
public class AIDecisionAlgorithmDesc
{
    #region 预先定义的模块
    /// <summary>
    /// 预设空指令
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_Empty
        PreDefineBlock_Command_Empty = new AIDecisionNodeConstructionParameter_Command_Empty()
    {
        GlobalShareNode = true,
    };

    /// <summary>
    /// 预设移动指令
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_Move
        PreDefineBlock_Command_Move = new AIDecisionNodeConstructionParameter_Command_Move()
    {
        GlobalShareNode = true,
    };

    /// <summary>
    /// 预设转身指令
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_RotateTo
        PreDefineBlock_Command_RotateTo = new AIDecisionNodeConstructionParameter_Command_RotateTo()
        {
            GlobalShareNode = true,
        };

    /// <summary>
    /// 对敌人释放本地技能指令
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_SkillLocal
        PreDefineBlock_Command_SkillLocal = new AIDecisionNodeConstructionParameter_Command_SkillLocal()
    {
        GlobalShareNode = true,
    };

    /// <summary>
    /// 执行技能（技能目标为位置）指令
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_SkillToPosition
        PreDefineBlock_Command_SkillToPosition = new AIDecisionNodeConstructionParameter_Command_SkillToPosition()
    {
        GlobalShareNode = true,
    };

    /// <summary>
    /// 执行技能（技能目标为角色）指令
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_SkillToCharacter
        PreDefineBlock_Command_SkillToCharacter = new AIDecisionNodeConstructionParameter_Command_SkillToCharacter()
    {
        GlobalShareNode = true,
    };
    
    /// <summary>
    /// 直接同步位置
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_Command_DirectSyncPosition
        PreDefineBlock_Command_DirectSyncPosition = new AIDecisionNodeConstructionParameter_Command_DirectSyncPosition()
    {
        GlobalShareNode = true,
    };

    /// <summary>
    /// 主城好友跟随需求块
    /// 玩家权限块
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_MainCityFriendBlock
        PreDefineBlock_MainCityFriendBlock = new AIDecisionNodeConstructionParameter_MainCityFriendBlock()
    {
        GlobalShareNode = true,

        NextNodeMove = PreDefineBlock_Command_Move,
        
        NextNodeSTBY = PreDefineBlock_Command_Empty,
    };

    /// <summary>
    /// AI躲闪处理单元
    /// 玩家权限块
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_AIDodgeProcess
        PreDefineBlock_AIDodgeProcess = new AIDecisionNodeConstructionParameter_AIDodgeProcess()
    {
        GlobalShareNode = true,

        NextNode_MoveAction = PreDefineBlock_Command_Move,
    };

    /// <summary>
    /// AI定点视野
    /// [DescAIDisposition]
    /// 玩家权限块
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_AIDispositionProcess
        PreDefineBlock_AIDispositionProcess = new AIDecisionNodeConstructionParameter_AIDispositionProcess()
    {
        GlobalShareNode = true,

        NextNode_MoveAction = PreDefineBlock_Command_Move,
    };
    #endregion

    #region 玩家决策组装体
    /// <summary>
    /// [DescAIDisposition]
    /// [DescFriendRelationToAct]
    /// [DescDispositionRelationToAct]
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase AIDispositionBlock
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_AIDispostion()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = PreDefineBlock_Command_Empty,

            NextNode_ExecAlgorithmBlock = PreDefineBlock_AIDispositionProcess,
        };

    /// <summary>
    /// 玩家权限块，第5梯队
    /// “职业权限块 5”
    /// “石将权限块 4”
    /// “普通敌人 AI 第 25 号权限块”
    /// “boss 使命技权限块 3”
    /// “boss A 阶段权限块 2”
    /// “boss B 阶段权限块 1”
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase EnemyBlock5
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock5()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = AIDispositionBlock,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock5()
            {
                GlobalShareNode = true,

                NextNode_SkipBlock = AIDispositionBlock,

                NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,

                NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,

                NextNode_ExecSkillTargetFilter = new AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock5()
                {
                    GlobalShareNode = true,

                    NextNode_SkipBlock = PreDefineBlock_Command_Empty,

                    NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock5()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock5()
                        {
                            GlobalShareNode = true,

                            NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,

                            NextNode_SkillExecConditionIsFalse = AIDispositionBlock,

                            NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock5()
                            {
                                GlobalShareNode = true,

                                NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                                NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                                NextNode_MoveCommand = PreDefineBlock_Command_Move,

                                NextNode_SkillExecError = AIDispositionBlock,

                                NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                            }
                        },

                        NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock5()
                        {
                            GlobalShareNode = true,

                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                            NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                            NextNode_MoveCommand = PreDefineBlock_Command_Move,

                            NextNode_SkillExecError = AIDispositionBlock,

                            NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                        }
                    },

                    NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock5()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                        NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                        NextNode_MoveCommand = PreDefineBlock_Command_Move,

                        NextNode_SkillExecError = AIDispositionBlock,

                        NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                    }
                }
            }
        };

    /// <summary>
    /// 玩家权限块，第4梯队
    /// “职业权限块 4”
    /// “石将权限块 3”
    /// “普通敌人 AI 第 24 号权限块”
    /// “boss 使命技权限块 2”
    /// “boss A 阶段权限块 1”
    /// “boss B 阶段权限块 2”
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase EnemyBlock4
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock4()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = EnemyBlock5,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock4()
            {
                GlobalShareNode = true,

                NextNode_SkipBlock = EnemyBlock5,

                NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,

                NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,

                NextNode_ExecSkillTargetFilter = new AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock4()
                {
                    GlobalShareNode = true,

                    NextNode_SkipBlock = EnemyBlock5,

                    NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock4()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock4()
                        {
                            GlobalShareNode = true,

                            NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,

                            NextNode_SkillExecConditionIsFalse = EnemyBlock5,

                            NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock4()
                            {
                                GlobalShareNode = true,

                                NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                                NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                                NextNode_MoveCommand = PreDefineBlock_Command_Move,

                                NextNode_SkillExecError = EnemyBlock5,

                                NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                            }
                        },

                        NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock4()
                        {
                            GlobalShareNode = true,

                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                            NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                            NextNode_MoveCommand = PreDefineBlock_Command_Move,

                            NextNode_SkillExecError = EnemyBlock5,

                            NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                        }
                    },

                    NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock4()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                        NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                        NextNode_MoveCommand = PreDefineBlock_Command_Move,

                        NextNode_SkillExecError = EnemyBlock5,

                        NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                    }
                }
            }
        };

    /// <summary>
    /// 玩家权限块，第3梯队
    /// “职业权限块 3”
    /// “石将权限块 2”
    /// “普通敌人 AI 第 23 号权限块”
    /// ”boss A 阶段权限块 2“
    /// ”boss B 阶段权限块 3“
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase EnemyBlock3
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock3()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = EnemyBlock4,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock3()
            {
                GlobalShareNode = true,

                NextNode_SkipBlock = EnemyBlock4,

                NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,

                NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,

                NextNode_ExecSkillTargetFilter = new AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock3()
                {
                    GlobalShareNode = true,

                    NextNode_SkipBlock = EnemyBlock4,

                    NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock3()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock3()
                        {
                            GlobalShareNode = true,

                            NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,

                            NextNode_SkillExecConditionIsFalse = EnemyBlock4,

                            NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock3()
                            {
                                GlobalShareNode = true,

                                NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                                NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                                NextNode_MoveCommand = PreDefineBlock_Command_Move,

                                NextNode_SkillExecError = EnemyBlock4,

                                NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                            }
                        },

                        NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock3()
                        {
                            GlobalShareNode = true,

                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                            NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                            NextNode_MoveCommand = PreDefineBlock_Command_Move,

                            NextNode_SkillExecError = EnemyBlock4,

                            NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                        }
                    },

                    NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock3()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                        NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                        NextNode_MoveCommand = PreDefineBlock_Command_Move,

                        NextNode_SkillExecError = EnemyBlock4,

                        NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                    }
                }
            }
        };

    /// <summary>
    /// 玩家权限块，第2梯队
    /// “职业权限块 2”
    /// “石将权限块 1”
    /// “普通敌人 AI 第 22 号权限块”
    /// ”boss A 阶段权限块 3“
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase EnemyBlock2
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock2()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = EnemyBlock3,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock2()
            {
                GlobalShareNode = true,

                NextNode_SkipBlock = EnemyBlock3,

                NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,

                NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,

                NextNode_ExecSkillTargetFilter = new AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock2()
                {
                    GlobalShareNode = true,

                    NextNode_SkipBlock = EnemyBlock3,

                    NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock2()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock2()
                        {
                            GlobalShareNode = true,

                            NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,

                            NextNode_SkillExecConditionIsFalse = EnemyBlock3,

                            NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock2()
                            {
                                GlobalShareNode = true,

                                NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                                NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                                NextNode_MoveCommand = PreDefineBlock_Command_Move,

                                NextNode_SkillExecError = EnemyBlock3,

                                NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                            }
                        },

                        NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock2()
                        {
                            GlobalShareNode = true,

                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                            NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                            NextNode_MoveCommand = PreDefineBlock_Command_Move,

                            NextNode_SkillExecError = EnemyBlock3,

                            NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                        }
                    },

                    NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock2()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                        NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                        NextNode_MoveCommand = PreDefineBlock_Command_Move,

                        NextNode_SkillExecError = EnemyBlock3,

                        NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                    }
                }
            }
        };

    /// <summary>
    /// 玩家权限块，第1梯队
    /// ”职业权限块 1“
    /// ”石将权限块 0“
    /// ”普通敌人 AI 第 21 号权限块“
    /// ”boss 使命技权限块 1“
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase EnemyBlock1
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_EnemyBlock1()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = EnemyBlock2,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SkillConfirmation_EnemyBlock1()
            {
                GlobalShareNode = true,

                NextNode_SkipBlock = EnemyBlock2,

                NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,

                NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,

                NextNode_ExecSkillTargetFilter = new AIDecisionNodeConstructionParameter_EnforcementEnemyTargetConfirmation_EnemyBlock1()
                {
                    GlobalShareNode = true,

                    NextNode_SkipBlock = EnemyBlock2,

                    NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_PreEnemyTargetConfirmation_EnemyBlock1()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_TargetFilter_EnemyBlock1()
                        {
                            GlobalShareNode = true,

                            NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,

                            NextNode_SkillExecConditionIsFalse = EnemyBlock2,

                            NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock1()
                            {
                                GlobalShareNode = true,

                                NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                                NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                                NextNode_MoveCommand = PreDefineBlock_Command_Move,

                                NextNode_SkillExecError = EnemyBlock2,

                                NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                            }
                        },

                        NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock1()
                        {
                            GlobalShareNode = true,

                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                            NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                            NextNode_MoveCommand = PreDefineBlock_Command_Move,

                            NextNode_SkillExecError = EnemyBlock2,

                            NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                        }
                    },

                    NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_EnemyBlock1()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                        NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                        NextNode_MoveCommand = PreDefineBlock_Command_Move,

                        NextNode_SkillExecError = EnemyBlock2,

                        NextNode_ExecAIDisposition = PreDefineBlock_AIDispositionProcess,
                    }
                }
            }
        };

    /// <summary>
    /// 玩家权限块，第5梯队
    /// “职业权限块 5”
    /// ”石将权限块 4“
    /// ”普通敌人 AI 第 15 号权限块“
    /// ”boss 使命技权限块 5“
    /// ”boss A 阶段权限块 6“
    /// ”boss B 阶段权限块 5“
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase FriendBlock5
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock5()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = EnemyBlock1,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock5()
            {
                GlobalShareNode = true,

                NextNode_SkipBlock = EnemyBlock1,

                NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,

                NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,

                NextNode_ExecSkillTargetFilter = new AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock5()
                {
                    GlobalShareNode = true,

                    NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock5()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                        NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                        NextNode_MoveCommand = PreDefineBlock_Command_Move,

                        NextNode_SkillExecError = EnemyBlock1,

                        NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                    },

                    NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock5()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillExecConditionIsFalse = EnemyBlock1,
                        NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,

                        NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock5()
                        {
                            GlobalShareNode = true,

                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                            NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                            NextNode_MoveCommand = PreDefineBlock_Command_Move,

                            NextNode_SkillExecError = EnemyBlock1,

                            NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                        }
                    }
                }
            }
        };

    /// <summary>
    /// 玩家权限块，第4梯队
    /// “职业权限块 4”
    /// ”石将权限块 3“
    /// ”普通敌人 AI 第 14 号权限块“
    /// ”boss 使命技权限块 4“
    /// ”boss A 阶段权限块 5“
    /// ”boss B 阶段权限块 4“
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase FriendBlock4
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock4()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = FriendBlock5,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock4()
            {
                GlobalShareNode = true,

                NextNode_SkipBlock = FriendBlock5,

                NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,

                NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,

                NextNode_ExecSkillTargetFilter = new AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock4()
                {
                    GlobalShareNode = true,

                    NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock4()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                        NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                        NextNode_MoveCommand = PreDefineBlock_Command_Move,

                        NextNode_SkillExecError = FriendBlock5,

                        NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                    },

                    NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock4()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillExecConditionIsFalse = FriendBlock5,
                        NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,

                        NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock4()
                        {
                            GlobalShareNode = true,

                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                            NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                            NextNode_MoveCommand = PreDefineBlock_Command_Move,

                            NextNode_SkillExecError = FriendBlock5,

                            NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                        }
                    }
                }
            }
        };

    /// <summary>
    /// 玩家权限块，第3梯队
    /// “职业权限块 3”
    /// ”石将权限块 2“
    /// ”普通敌人 AI 第 13 号权限块“
    /// ”boss A 阶段权限块 3“
    /// ”boss B 阶段权限块 3“
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase FriendBlock3
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock3()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = FriendBlock4,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock3()
            {
                GlobalShareNode = true,

                NextNode_SkipBlock = FriendBlock4,

                NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,

                NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,

                NextNode_ExecSkillTargetFilter = new AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock3()
                {
                    GlobalShareNode = true,

                    NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock3()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                        NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                        NextNode_MoveCommand = PreDefineBlock_Command_Move,

                        NextNode_SkillExecError = FriendBlock4,

                        NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                    },

                    NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock3()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillExecConditionIsFalse = FriendBlock4,
                        NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,

                        NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock3()
                        {
                            GlobalShareNode = true,

                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                            NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                            NextNode_MoveCommand = PreDefineBlock_Command_Move,

                            NextNode_SkillExecError = FriendBlock4,

                            NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                        }
                    }
                }
            },
        };

    /// <summary>
    /// 玩家权限块，第2梯队
    /// “职业权限块 2”
    /// ”石将权限块 1“
    /// ”普通敌人 AI 第 12 号权限块“
    /// ”boss A 阶段权限块 4“
    /// ”boss B 阶段权限块 2“
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase FriendBlock2
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock2()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = FriendBlock3,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock2()
            {
                GlobalShareNode = true,

                NextNode_SkipBlock = FriendBlock3,

                NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,

                NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,

                NextNode_ExecSkillTargetFilter = new AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock2()
                {
                    GlobalShareNode = true,

                    NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock2()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                        NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                        NextNode_MoveCommand = PreDefineBlock_Command_Move,

                        NextNode_SkillExecError = FriendBlock3,

                        NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                    },

                    NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock2()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillExecConditionIsFalse = FriendBlock3,
                        NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,

                        NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock2()
                        {
                            GlobalShareNode = true,

                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                            NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                            NextNode_MoveCommand = PreDefineBlock_Command_Move,

                            NextNode_SkillExecError = FriendBlock3,

                            NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                        }
                    }
                }
            },
        };

    /// <summary>
    /// 玩家权限块，第1梯队
    /// “职业权限块 1”
    /// ”石将权限块 0“
    /// ”普通敌人 AI 第 11 号权限块“
    /// “boss A 阶段权限块 3”
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase FriendBlock1
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_FriendBlock1()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = FriendBlock2,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SkillConfirmation_FriendBlock1()
            {
                GlobalShareNode = true,

                NextNode_SkipBlock = FriendBlock2,

                NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,

                NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,

                NextNode_ExecSkillTargetFilter = new AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_FriendBlock1()
                {
                    GlobalShareNode = true,

                    NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock1()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                        NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                        NextNode_MoveCommand = PreDefineBlock_Command_Move,

                        NextNode_SkillExecError = FriendBlock2,

                        NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                    },

                    NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_TargetFilter_FriendBlock1()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillExecConditionIsFalse = FriendBlock2,
                        NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,

                        NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_FriendBlock1()
                        {
                            GlobalShareNode = true,

                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                            NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                            NextNode_MoveCommand = PreDefineBlock_Command_Move,

                            NextNode_SkillExecError = FriendBlock2,

                            NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                        }
                    }
                }
            },
        };

    /// <summary>
    /// 玩家权限块
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase PlayerBlock1
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_PlayerBlock1()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = FriendBlock1,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SkillConfirmation_PlayerBlock1()
            {
                GlobalShareNode = true,

                NextNode_SkipBlock = FriendBlock1,

                NextNode_DirectExecSelfSkill = PreDefineBlock_Command_SkillToCharacter,

                NextNode_DirectExecLocalSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ExecDodge = PreDefineBlock_AIDodgeProcess,

                NextNode_ExecSkillTargetFilter = new AIDecisionNodeConstructionParameter_PreFriendTargetConfirmation_PlayerBlock1()
                {
                    GlobalShareNode = true,

                    NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_PlayerBlock1()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                        NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                        NextNode_MoveCommand = PreDefineBlock_Command_Move,

                        NextNode_SkillExecError = FriendBlock1,

                        NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                    },

                    NextNode_SkillExecConditionIsFalse = new AIDecisionNodeConstructionParameter_TargetFilter_PlayerBlock1()
                    {
                        GlobalShareNode = true,

                        NextNode_SkillExecConditionIsFalse = FriendBlock1,
                        NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,

                        NextNode_SkillExecConditionIsTrue = new AIDecisionNodeConstructionParameter_SkillExecModule_PlayerBlock1()
                        {
                            GlobalShareNode = true,

                            NextNode_SkillCommand_Character = PreDefineBlock_Command_SkillToCharacter,

                            NextNode_SkillCommand_Local = PreDefineBlock_Command_SkillLocal,

                            NextNode_MoveCommand = PreDefineBlock_Command_Move,

                            NextNode_SkillExecError = FriendBlock1,

                            NextNode_ExecAIDisposition = PreDefineBlock_Command_Empty,
                        }
                    }
                }
            }
        };
    #endregion


    #region 一级权限分支
    /// <summary>
    /// 角色存在特定状态则优先执行逻辑操作
    /// 玩家NPC是否跟随
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase PlayerSwitchBlock
        = new AIDecisionNodeConstructionParameter_PlayerSwitchProcess()
    {
        GlobalShareNode = true,

        NextNode_SkillExecConditionIsTrue = PlayerBlock1,    //玩家AI系统

        NextNode_SkillExecConditionIsFalse = FriendBlock1,    //好友AI系统
    };

    /// <summary>
    /// 角色跑回主角身边逻辑
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase AIReturnBackBlock
        = new AIDecisionNodeConstructionParameter_ReturnBackProcess()
    {
        GlobalShareNode = true,

        NextNode_ContinueFollowStep = PlayerSwitchBlock,

        NextNode_ReturnBackByMove = PreDefineBlock_Command_Move,

        NextNode_ReturnBackByDirectSyncPosition = PreDefineBlock_Command_DirectSyncPosition,

        NextNode_STBY = PreDefineBlock_Command_Empty,

        NextNode_DirectExecSkillLocal = PreDefineBlock_Command_SkillLocal,
    };

    /// <summary>
    /// 受保护的NPC朋友，并即将死亡进行保护
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase ProtectionBlock
        = new AIDecisionNodeConstructionParameter_ProtectionLogicProcess()
    {
        GlobalShareNode = true,

        NextNode_SkillExecConditionIsTrue = PlayerSwitchBlock,

        NextNode_SkillExecConditionIsFalse = AIReturnBackBlock,
    };

    /// <summary>
    /// 手动点中角色后，AI改为攻击目标
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase ManualTargetBlock
        = new AIDecisionNodeConstructionParameter_ManualTargetProcess()
    {
        GlobalShareNode = true,

        NextNode_SkillExecConditionIsTrue = PlayerSwitchBlock,

        NextNode_SkillExecConditionIsFalse = ProtectionBlock,
    };

    /// <summary>
    /// 检测角色是否被嘲讽
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase SneerBlock
        = new AIDecisionNodeConstructionParameter_SneerLogicProcess()
    {
        GlobalShareNode = true,
        
        NextNode_SkillExecConditionIsTrue = EnemyBlock5, //只有怪物才会被嘲讽

        NextNode_SkillExecConditionIsFalse = ManualTargetBlock,
    };

    /// <summary>
    /// 如果是特殊技能，执行特殊的逻辑
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase SpecialEventBlock
        = new AIDecisionNodeConstructionParameter_AlgorithmBlockSwitch_SpecialEvent()
        {
            GlobalShareNode = true,

            NextNode_SkipAlgorithmBlock = SneerBlock,

            NextNode_ExecAlgorithmBlock = new AIDecisionNodeConstructionParameter_SpecialEventProcess()
            {
                GlobalShareNode = true,

                NextNode_ExecSpecialEventSkill = PreDefineBlock_Command_SkillLocal,

                NextNode_ContinueFollowStep = SneerBlock,
            }
        };

    /// <summary>
    /// 安全区
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_SafeMoveProcess
        SafeMoveProcess = new AIDecisionNodeConstructionParameter_SafeMoveProcess()
        {
            GlobalShareNode = true,

            NextNode_SafeMove = PreDefineBlock_Command_Move,
            
            NextNode_ExecAI = SpecialEventBlock,

            NextNode_DirectSTBY = PreDefineBlock_Command_Empty,
        };

    /// <summary>
    /// 视野控制处理模块
    /// [DescNotManualFieldProtocol]
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameter_ManualFieldProcess
        ManualFieldProcess = new AIDecisionNodeConstructionParameter_ManualFieldProcess()
    {
        GlobalShareNode = true,

        NextNode_ExecAI = SafeMoveProcess,

        NextNode_DirectSTBY = PreDefineBlock_Command_Empty,
    };

    /// <summary>
    /// AI类型切换
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase AITypeSwitch
    = new AIDecisionNodeConstructionParameter_AIType_Switch()
    {
        GlobalShareNode = true,

        NextNode_NormalNPCType = ManualFieldProcess,
    };

    /// <summary>
    /// 角色类型切换
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase SwithCharacterType
    = new AIDecisionNodeConstructionParameter_SwitchCharacterType()
    {
        GlobalShareNode = true,

        NextNode_SkillExecConditionIsTrue = PreDefineBlock_Command_SkillLocal,  //神兵AI

        NextNode_SkillExecConditionIsFalse = AITypeSwitch,

        NextNode_SkillExecEmpty = PreDefineBlock_Command_Empty,
    };

    /// <summary>
    /// 主城系统远程控制玩家跟随逻辑
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase MainCityRemoteSlavePlayerBlock
        = new AIDecisionNodeConstructionParameter_MainCityRemoteSlavePlayerBlock()
        {
            GlobalShareNode = true,

            NextNodeMove = PreDefineBlock_Command_Move,

            NextNodeSTBY = PreDefineBlock_Command_Empty,
        };

    /// <summary>
    /// 判断战场类型
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase MainStateSwitch
    = new AIDecisionNodeConstructionParameter_MainStateSwitch()
    {
        GlobalShareNode = true,

        NextNodeCity = PreDefineBlock_Command_Empty,      //主城

        NextNodeChallenge = SwithCharacterType,   //挑战副本、匹配副本

        NextNodeJiangHuLobby = MainCityRemoteSlavePlayerBlock,   //江湖大厅
    };

    /// <summary>
    /// AI流程执行起点
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase ThinkRoot
        = new AIDecisionNodeConstructionParameter_Start()
    {
        GlobalShareNode = true,

        NextNode = MainStateSwitch,
    };

    /// <summary>
    /// 逻辑起点
    /// </summary>
    public static readonly AIDecisionNodeConstructionParameterBase AIAlgorithm = ThinkRoot;
    #endregion
}
