/*
 * Adds nothing to iCharacterControllerBaseInterface but an empty parameterless constructor.
 */
using UnityEngine;

//角色体系的继承结构
// iCharacterController_Picked_Interface：不参与战斗、只能被点选的角色（功能NPC）

public class iCharacterController_Picked_Interface : iCharacterControllerBaseInterface
{
    public iCharacterController_Picked_Interface()
    {
    }
}
