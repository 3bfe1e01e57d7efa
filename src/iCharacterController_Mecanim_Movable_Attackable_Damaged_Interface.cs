using UnityEngine;

//角色体系的继承结构
// iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface：由 Mecanim 动画驱动、可移动、能攻击也能被攻击的角色（玩家、伙伴与会移动的怪物）

public class iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface : iCharacterController_Attackable_Damaged_Interface
{
    public iCharacterController_Mecanim_Movable_Attackable_Damaged_Interface()
    {
    }
}
