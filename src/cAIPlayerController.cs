using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 由AI控制的玩家角色；本地玩家（cPlayerController）在此基础上加入手动控制
/// </summary>
public class cAIPlayerController : iCharacterController_Player_Basic
{
    /// <summary>
    /// 寻路得到的移动路径（重复使用，计算前需清空）
    /// </summary>
    protected List<Vector3> mMovePath = new List<Vector3>();

    public override CharacterConfigDefine.CharacterCategory Cate
    {
        get
        {
            return CharacterConfigDefine.CharacterCategory.CATE_PLAYER;
        }
    }

    public override ResType CharacterResType
    {
        get
        {
            return ResType.T_Player;
        }
    }
}
