using UnityEngine;

//角色体系的继承结构
// iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface：由 Mecanim 动画驱动、可移动、能攻击也能被攻击的角色（玩家、伙伴与会移动的怪物）

public class iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface : iCharacterController_Attackable_Damaged_Interface
{
    /// <summary>
    /// 待机（未出战）的友方角色被放到的位置：远离场景，不可见也不会被选中
    /// </summary>
    public static readonly Vector3 FriendSYBYPosition = new Vector3(0f, -1000f, 0f);

    public iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface()
    {
    }

    // The controller FSM's states (AIEventEnter* actions) tell the character's AI which state it is in, as
    // the function NPC's AI_Enter_SKILL does.
    public override void AI_Enter_STBY()
    {
        if (null != AI)
        {
            AI.AI_Enter_STBY();
        }
    }

    public override void AI_Enter_SKILL()
    {
        if (null != AI)
        {
            AI.AI_Enter_SKILL();
        }
    }

    public override void AI_Enter_MOVE()
    {
        if (null != AI)
        {
            AI.AI_Enter_MOVE();
        }
    }

    public override void AI_Enter_EXCEPTION()
    {
        if (null != AI)
        {
            AI.AI_Enter_EXCEPTION();
        }
    }
}
