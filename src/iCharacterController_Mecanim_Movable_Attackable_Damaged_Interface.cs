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
}
